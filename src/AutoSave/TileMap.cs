/*
 * Holds an editable tile map: four or more layers of per-cell tile records, a grid of map events,
 * and a GameMap message that carries the map's size and other saved settings. Edits go through
 * SetTile, SetEvent and Resize, which change the in-memory grids and mark the map as changed.
 * SaveToFile first builds a packed tile sheet, which also writes sheet indices into every cell,
 * then renders a preview image, and only then flattens the grids back into GameMap with ToData. It
 * then writes that GameMap as protobuf compressed with zlib. LoadFromFile and LoadData reverse
 * that flattening, and listeners are notified when a map is loaded, saved or has an event changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameData;
using Actions;
using Localization;
using Creator.Components;

using System.Media;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using Microsoft.Win32;
using System.Xml.Serialization;
using Ionic.Zlib;
using ProtoBuf;
using MapEvent = GameData.MapEvent;

namespace AutoSave
{
    public class TileMap : Dialogs.ChangeTracker
    {
        /// <summary>
        /// Event grid indexed [x, y]; a null cell has no event.
        /// </summary>
        private MapEvent[,] eventCells = null;
        public int Id = 0;
        private bool folder = false;
        public const int LayerCount = 4;
        /// <summary>
        /// Each layer is indexed [x, y]. In each cell, Top holds the tile id, Width the source id,
        /// Right the tile-sheet index, Bottom the frame count and Height the placement order.
        /// </summary>
        private Dialogs.Bounds[][,] layers = new Dialogs.Bounds[4][,];
        public readonly Dialogs.UndoHistory2 helper = new Dialogs.UndoHistory2();
        public GameMap data;
        /// <summary>
        /// Grows by one with each SetTile call and is stored in the cell's Height, so later
        /// placements carry larger numbers.
        /// </summary>
        private int tileOrder = 0;
        /// <summary>
        /// Width and height are read from data each time, so they change only when data is replaced
        /// or its fields are set.
        /// </summary>
        public int width => data.width;
        public int height => data.height;
        public bool isFolder
        {
            get
            {
                return folder;
            }
            set
            {
                folder = value;
            }
        }
        public Dialogs.Bounds[][,] tiles => layers;
        public MapEvent[,] events => eventCells;
        public Tileset tileSet
        {
            get
            {
                // With no loaded project there is nothing to look the tileset up in, so callers
                // must handle null.
                if (Project.instance == null)
                {
                    return null;
                }
                return Project.instance.GetTileset(data.tilesetID);
            }
        }
        public TileMap(int id, int mapWidth = 32, int mapHeight = 32)
        {
            data = new GameMap()
            {
                width = mapWidth,
                height = mapHeight
            };
            Id = id;
            // Every layer starts with default cell values; only layer 0 is then filled with a base
            // tile (source 1, tile 337) so a new map is not empty.
            for (int i = 0; i < 4; i++)
            {
                layers[i] = new Dialogs.Bounds[mapWidth, mapHeight];
            }
            for (int j = 0; j < mapHeight; j++)
            {
                for (int k = 0; k < mapWidth; k++)
                {
                    layers[0][k, j].Width = 1;
                    layers[0][k, j].Top = 337;
                }
            }
            eventCells = new MapEvent[mapWidth, mapHeight];
        }
        /// <summary>
        /// Runs the sizing constructor first so eventCells exists at the source's size, then
        /// replaces data and layers with deep copies so edits to the copy never reach the source.
        /// </summary>
        public TileMap(TileMap source) : this(source.Id, source.width, source.height)
        {
            data = Helpers.DeepCloneMessage(source.data);
            layers = Helpers.DeepCopy(source.layers);
            for (int j = 0; j < height; j++)
            {
                for (int k = 0; k < width; k++)
                {
                    // Only non-null events are cloned; other cells keep the null left by the
                    // chained constructor.
                    if (source.eventCells[k, j] != null)
                    {
                        eventCells[k, j] = Helpers.DeepCloneMessage(source.eventCells[k, j]);
                    }
                }
            }
        }
        /// <summary>
        /// Scans rows top to bottom and left to right, so events come back in that order.
        /// </summary>
        public List<MapEvent> GetEvents()
        {
            List<MapEvent> result = new List<MapEvent>();
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    if (eventCells[j, i] != null)
                    {
                        result.Add(eventCells[j, i]);
                    }
                }
            }
            return result;
        }
        public List<NameData<string>> GetEventNames()
        {
            List<NameData<string>> result = new List<NameData<string>>();
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    if (eventCells[j, i] != null)
                    {
                        // The display name is the event name followed by a formatted string that
                        // gets the cell's x and y, so events with the same name can still be told
                        // apart; the event id is the value.
                        result.Add(new NameData<string>(eventCells[j, i].name + string.Format(StringTable.rhb(), j, i), eventCells[j, i].id, Array.Empty<string>()));
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Any read, decompress or parse failure is swallowed and leaves map null, so LoadData then
        /// returns false and the current map stays as it was.
        /// </summary>
        public bool LoadFromFile(string path)
        {
            GameMap map = null;
            try
            {
                byte[] array = File.ReadAllBytes(path);
                array = Helpers.Decompress(array);
                MemoryStream serializationStream = new MemoryStream(array);
                map = ProtoBuf.Serializer.Deserialize<GameMap>(serializationStream);
            }
            catch (Exception)
            {
            }
            return LoadData(map);
        }
        public bool LoadData(GameMap map)
        {
            if (map == null)
            {
                return false;
            }
            // At least four layers are always allocated, even when the file holds fewer, so code
            // that indexes layers 0 to 3 keeps working.
            layers = new Dialogs.Bounds[Math.Max(4, map.layers.Count)][,];
            for (int i = 0; i < map.layers.Count; i++)
            {
                layers[i] = new Dialogs.Bounds[map.width, map.height];
                MapLayer layer = map.layers[i];
                for (int j = 0; j < map.height; j++)
                {
                    for (int k = 0; k < map.width; k++)
                    {
                        // Tiles are stored flat, row after row: on a 20-wide map the cell at x=3,
                        // y=2 is entry 2*20+3 = 43.
                        GameMapTile tile = layer.tiles[(j * map.width) + k];
                        // Only tile and source ids are read back; sheet index and frame count stay
                        // at their defaults until the next tile-sheet export.
                        layers[i][k, j].Top = (int)tile.tileID;
                        layers[i][k, j].Width = (int)tile.sourceID;
                    }
                }
            }
            for (int l = map.layers.Count; l < 4; l++)
            {
                layers[l] = new Dialogs.Bounds[map.width, map.height];
            }
            eventCells = new MapEvent[map.width, map.height];
            // Events are matched to cells by list position in the same row order, and entries
            // beyond width*height are ignored.
            for (int m = 0; m < Math.Min(map.width * map.height, map.events.Count); m++)
            {
                MapEvent mapEvent = map.events[m];
                // Entries without pages leave their cell null, which is how the placeholders
                // written by ToData for empty cells are dropped again.
                if (mapEvent.pages.Count > 0)
                {
                    eventCells[m % map.width, m / map.width] = mapEvent;
                }
            }
            // data is replaced only after the grids are built, so width and height keep the old
            // values while the loops above run.
            data = map;
            Dialogs.EditorState.NotifyListeners(Core.PacketId.MapLoaded, this);
            return true;
        }
        /// <summary>
        /// Works on a deep clone of data, so data is left as it is; SaveToFile assigns the result
        /// back itself.
        /// </summary>
        public GameMap ToData()
        {
            GameMap map = Helpers.DeepCloneMessage(data);
            map.layers.Clear();
            for (int i = 0; i < layers.Length; i++)
            {
                MapLayer layer = new MapLayer();
                for (int j = 0; j < height; j++)
                {
                    for (int k = 0; k < width; k++)
                    {
                        Dialogs.Bounds cell = layers[i][k, j];
                        GameMapTile item = new GameMapTile()
                        {
                            sourceID = (uint)cell.Width,
                            tileID = (uint)cell.Top,
                            aioTileID = (uint)cell.Right,
                            aioAniCount = (uint)cell.Bottom
                        };
                        layer.tiles.Add(item);
                    }
                }
                map.layers.Add(layer);
            }
            map.events.Clear();
            for (int l = 0; l < height; l++)
            {
                for (int m = 0; m < width; m++)
                {
                    MapEvent mapEvent = eventCells[m, l];
                    if (mapEvent != null)
                    {
                        map.events.Add(mapEvent);
                    }
                    else
                    {
                        // A blank event stands in for each empty cell so the list has exactly
                        // width*height entries and each entry's position still matches its cell.
                        map.events.Add(new MapEvent());
                    }
                }
            }
            return map;
        }
        public void SaveToFile(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Must run before ToData below, because it fills in each cell's sheet index and frame
            // count that ToData then saves.
            ExportTileSheet(path);
            ExportImage(Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + StringTable.rqk()));
            data = ToData();
            MemoryStream memoryStream = new MemoryStream();
            ProtoBuf.Serializer.Serialize(memoryStream, data);
            // GetBuffer can return a buffer longer than the data written, so the stream's Length
            // is passed to limit what gets compressed.
            byte[] bytes = Helpers.Compress(memoryStream.GetBuffer(), (int)memoryStream.Length, Ionic.Zlib.CompressionLevel.BestCompression);
            File.WriteAllBytes(path, bytes);
            memoryStream.Dispose();
            Dialogs.EditorState.NotifyListeners(Core.PacketId.MapSaved, this);
            // Clears the changed state only after the file is written and listeners have been
            // told.
            ResetChangedFlag();
        }
        /// <summary>
        /// Writes the same compressed format as SaveToFile but skips the images, leaves data
        /// unchanged, sends no notification and keeps the changed flag as it is.
        /// </summary>
        public void ExportData(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            GameMap map = ToData();
            MemoryStream memoryStream = new MemoryStream();
            ProtoBuf.Serializer.Serialize(memoryStream, map);
            byte[] bytes = Helpers.Compress(memoryStream.GetBuffer(), (int)memoryStream.Length, Ionic.Zlib.CompressionLevel.BestCompression);
            File.WriteAllBytes(path, bytes);
            memoryStream.Dispose();
        }
        public void ExportTileSheet(string path)
        {
            // The sheet is a 1024x2048 canvas of 32-pixel slots, 32 slots per row; it is cropped
            // to the part actually used before it is saved.
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1024, 2048);
            int x = 0;
            int y = 0;
            int maxX = 0;
            int maxY = 0;
            // Sheet indices start at 1, so 0 in a cell's Right means it has no entry on the sheet.
            int nextIndex = 1;
            // Both dictionaries are keyed by source id, a separator and tile id, so each distinct
            // tile is drawn only once, however many cells use it.
            Dictionary<string, int> indexByKey = new Dictionary<string, int>();
            Dictionary<string, int> countByKey = new Dictionary<string, int>();
            Tileset tileset = tileSet;
            if (tileset == null)
            {
                return;
            }
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                for (int i = 0; i < layers.Length; i++)
                {
                    Dialogs.Bounds[,] array = layers[i];
                    for (int j = 0; j < height; j++)
                    {
                        for (int k = 0; k < width; k++)
                        {
                            // cell is a copy of the record, so it keeps the original values while
                            // the lines below reset Right and Bottom in the array.
                            Dialogs.Bounds cell = array[k, j];
                            array[k, j].Right = 0;
                            array[k, j].Bottom = 1;
                            if (cell.Top != 0)
                            {
                                string str = cell.Width.ToString() + StringTable.mto();
                                string text = str + cell.Top.ToString();
                                // A tile already drawn reuses its first index and frame count; the
                                // out argument writes straight into the cell.
                                if (indexByKey.TryGetValue(text, out array[k, j].Right))
                                {
                                    countByKey.TryGetValue(text, out array[k, j].Bottom);
                                }
                                else
                                {
                                    KeyValuePair<System.Drawing.Image, Rectangle>? keyValuePair = Dialogs.DataLookupExtensions.GetTileRegion(tileset, cell.Top);
                                    if (keyValuePair != null)
                                    {
                                        // Plain tiles take one slot, while tiles with an autotile
                                        // resource take one slot per animation frame, placed one
                                        // after another.
                                        int frameCount = 1;
                                        int tileMode = GridMath.RowOf(cell.Top);
                                        ImageAsset asset = Dialogs.DataLookupExtensions.GetAutotileResource(tileset, tileMode);
                                        if (asset != null)
                                        {
                                            frameCount = asset.autotileCount;
                                        }
                                        for (int l = 0; l < frameCount; l++)
                                        {
                                            System.Drawing.Rectangle srcRect = keyValuePair.Value.Value;
                                            // Frames sit two per row in the source image, 256
                                            // pixels apart across and 192 down: frame 3 is taken
                                            // from 256 right and 192 below frame 0.
                                            srcRect.X += l % 2 * 256;
                                            srcRect.Y += l / 2 * 192;
                                            graphics.DrawImage(keyValuePair.Value.Key, new Rectangle(x, y, 32, 32), srcRect, System.Drawing.GraphicsUnit.Pixel);
                                            // The cell records only the index of frame 0; the
                                            // frames that follow are found by counting on from it,
                                            // so a 3-frame tile first seen gets index 1 and the
                                            // next new tile gets index 4.
                                            if (l == 0)
                                            {
                                                indexByKey[text] = nextIndex;
                                                countByKey[text] = frameCount;
                                                array[k, j].Right = nextIndex;
                                                array[k, j].Bottom = frameCount;
                                            }
                                            x += 32;
                                            // After 32 slots the position wraps to the start of
                                            // the next 32-pixel row.
                                            if (x >= 1024)
                                            {
                                                x = 0;
                                                y += 32;
                                            }
                                            nextIndex++;
                                            maxX = Math.Max(x, maxX);
                                            maxY = Math.Max(y, maxY);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // maxX and maxY are taken after the position moves on, and 32 more is added so the
            // last slot is kept in the crop.
            System.Drawing.Image image = (System.Drawing.Image)Dialogs.EditorState.CropBitmap(bitmap, new Rectangle(0, 0, maxX + 32, maxY + 32));
            image.Save(Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + StringTable.oek()), System.Drawing.Imaging.ImageFormat.Png);
            bitmap.Dispose();
            image.Dispose();
        }
        /// <summary>
        /// The factor scale/32 draws each 32-pixel tile at scale pixels, so with the default of 4 a
        /// 32x32 map gives a 128x128 image.
        /// </summary>
        public void ExportImage(string path, int scale = 4)
        {
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width * scale, height * scale, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                MapPanel.RenderMapToBitmap(bitmap, this, (float)scale / 32f, 0, 0, -1, -1, false, false);
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
        /// <summary>
        /// Indexes the layer before UpdateAutoTile checks bounds, so x and y must already lie
        /// inside the map.
        /// </summary>
        public void SetTile(int layer, int x, int y, int tileId)
        {
            layers[layer][x, y].Top = tileId;
            layers[layer][x, y].Height = tileOrder++;
            UpdateAutoTile(layer, x, y, 0);
            MarkChanged();
        }
        /// <summary>
        /// Works out a cell's autotile shape from its eight neighbours, then reworks those
        /// neighbours once; depth stops the recursion after that one ring.
        /// </summary>
        public void UpdateAutoTile(int layer, int x, int y, int depth = 0)
        {
            if (x < 0 || y < 0 || x >= width || y >= height)
            {
                return;
            }
            Dialogs.Bounds cell = layers[layer][x, y];
            // The row groups the 48 shape variants of one autotile; neighbours in the same row
            // count as matching.
            int row = GridMath.RowOf(cell.Top);
            if (cell.Top > 0 && GridMath.IsValidId(cell.Top))
            {
                // Each matching neighbour sets one bit: left 128, up 64, right 32, down 16,
                // up-left 8, up-right 4, down-right 2, down-left 1. Cells past the map edge count
                // as matching, so a tile in a corner still looks joined at the border.
                int b = ((x <= 0 || GridMath.RowOf(layers[layer][x - 1, y].Top) == row) ? 128 : 0) + ((y <= 0 || GridMath.RowOf(layers[layer][x, y - 1].Top) == row) ? 64 : 0) + ((x >= width - 1 || GridMath.RowOf(layers[layer][x + 1, y].Top) == row) ? 32 : 0) + ((y >= height - 1 || GridMath.RowOf(layers[layer][x, y + 1].Top) == row) ? 16 : 0) + ((x <= 0 || y <= 0 || GridMath.RowOf(layers[layer][x - 1, y - 1].Top) == row) ? 8 : 0) + ((x >= width - 1 || y <= 0 || GridMath.RowOf(layers[layer][x + 1, y - 1].Top) == row) ? 4 : 0) + ((x >= width - 1 || y >= height - 1 || GridMath.RowOf(layers[layer][x + 1, y + 1].Top) == row) ? 2 : 0) + ((x <= 0 || y >= height - 1 || GridMath.RowOf(layers[layer][x - 1, y + 1].Top) == row) ? 1 : 0);
                b = Dialogs.AutoTile.AutoTileIndices[b];
                // The lookup gives a variant from 0 to 47 within the row; for row 2 and variant 5
                // the new id is 1 + 48 + 5 = 54.
                layers[layer][x, y].Top = 1 + (row - 1) * 48 + b;
            }
            // The centre cell is written before its neighbours are reworked, so they see its new
            // id when they build their own masks.
            if (depth >= 1)
            {
                return;
            }
            if (x > 0)
            {
                UpdateAutoTile(layer, x - 1, y, depth + 1);
            }
            if (x < width - 1)
            {
                UpdateAutoTile(layer, x + 1, y, depth + 1);
            }
            if (y > 0)
            {
                UpdateAutoTile(layer, x, y - 1, depth + 1);
            }
            if (y < height - 1)
            {
                UpdateAutoTile(layer, x, y + 1, depth + 1);
            }
            if (x > 0 && y > 0)
            {
                UpdateAutoTile(layer, x - 1, y - 1, depth + 1);
            }
            if (x < width - 1 && y > 0)
            {
                UpdateAutoTile(layer, x + 1, y - 1, depth + 1);
            }
            if (x < width - 1 && y < height - 1)
            {
                UpdateAutoTile(layer, x + 1, y + 1, depth + 1);
            }
            if (x > 0 && y < height - 1)
            {
                UpdateAutoTile(layer, x - 1, y + 1, depth + 1);
            }
        }
        public void SetEvent(int x, int y, MapEvent mapEvent, bool notify = true)
        {
            // If another event already uses this id, the incoming event gets a fresh id so that
            // ids stay unique across the map. Placing null just clears the cell.
            if (mapEvent != null)
            {
                MapEvent existing = FindEvent(mapEvent.id);
                if (existing != null && existing != mapEvent)
                {
                    mapEvent.id = Project.GenerateId();
                }
            }
            eventCells[x, y] = mapEvent;
            MarkChanged();
            if (notify)
            {
                // notify can be false so callers that change many cells can avoid sending one
                // message for each.
                Dialogs.EditorState.NotifyListeners(Core.PacketId.MapEventChanged, new System.Drawing.Point(x, y));
            }
        }
        public bool Resize(int newWidth, int newHeight)
        {
            if (width == newWidth && height == newHeight)
            {
                return true;
            }
            // Each side must be between 1 and 512; a size outside that range changes nothing and
            // returns false.
            if (newWidth <= 0 || newWidth > 512 || newHeight <= 0 || newHeight > 512)
            {
                return false;
            }
            Dialogs.Bounds[][,] array = new Dialogs.Bounds[layers.Length][,];
            MapEvent[,] array2 = new MapEvent[newWidth, newHeight];
            for (int i = 0; i < layers.Length; i++)
            {
                array[i] = new Dialogs.Bounds[newWidth, newHeight];
                // In the new layer 0, cells outside the old area start with the same base tile as
                // a new map, while copied cells overwrite it.
                if (i == 0)
                {
                    for (int j = 0; j < newHeight; j++)
                    {
                        for (int k = 0; k < newWidth; k++)
                        {
                            array[0][k, j].Width = 1;
                            array[0][k, j].Top = 337;
                        }
                    }
                }
                for (int l = 0; l < newHeight; l++)
                {
                    for (int m = 0; m < newWidth; m++)
                    {
                        // width and height still return the old size here, because data is updated
                        // only at the end; cells beyond the new size are dropped.
                        if (m < width && l < height)
                        {
                            array[i][m, l] = tiles[i][m, l];
                        }
                    }
                }
            }
            for (int n = 0; n < newHeight; n++)
            {
                for (int num = 0; num < newWidth; num++)
                {
                    if (num < width && n < height)
                    {
                        array2[num, n] = events[num, n];
                    }
                }
            }
            layers = array;
            eventCells = array2;
            // The new size is set last, after the grids are swapped, so width and height agree
            // with the new arrays from here on.
            data.width = newWidth;
            data.height = newHeight;
            return true;
        }
        /// <summary>
        /// Scans in row order and returns the first match; a null or empty id is never looked up.
        /// </summary>
        public MapEvent FindEvent(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    if (events[j, i] != null && events[j, i].id == id)
                    {
                        return events[j, i];
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Clears only the first cell whose event has this id and reports whether one was found.
        /// </summary>
        public bool RemoveEvent(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return false;
            }
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    if (events[j, i] != null && events[j, i].id == id)
                    {
                        events[j, i] = null;
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Empty ids and one reserved id get fixed text from the string table; an id with no event
        /// on this map gives null, not an empty string.
        /// </summary>
        public string GetEventName(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return StringTable.nbn();
            }
            if (id == StringTable.GetString229())
            {
                return StringTable.rql();
            }
            MapEvent mapEvent = FindEvent(id);
            if (mapEvent == null)
            {
                return null;
            }
            return mapEvent.name;
        }
    }
}
