/*
 * Loads one map from an encrypted, compressed protobuf file and builds lookup grids from it:
 * events with at least one page, plus a blocked flag and a tag for every tile, taken from the
 * layers and the tileset's movable and tag tables. For dpad type 2 it also groups blocked tiles
 * into horizontal regions for FindRegion. Unload drops events and layers but keeps the blocked and
 * tag grids, so the tile queries still work afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GameData;
using Localization;
using log4net;
using ProtoBuf;

namespace Core
{
	public class TileMap
	{
		private static readonly ILog log = LogManager.GetLogger(StringTable.GetString34(), MethodBase.GetCurrentMethod().DeclaringType);
		public int MapId;
		private Game.GameInstance game;
		public GameMap MapData;
		private MapEvent[,] eventGrid;
		private Tileset currentTileSet;
		private bool[,] blocked;
		private uint[,] tags;

		public MapEvent[,] events
		{
			get{ return eventGrid; }
			private set	{ eventGrid = value; }
		}
		public Tileset tileSet
		{
			get{ return currentTileSet; }
			private set	{ currentTileSet = value; }
		}
		public readonly List<TileRegion> Regions = new List<TileRegion>( );

		public TileMap( Game.GameInstance gameInstance, int mapId )
		{
			game = gameInstance;
			MapId = mapId;
		}

		public bool Load( GameProject project, string path )
		{
			try
			{
				using( MemoryStream stream = new MemoryStream( Helpers.Decompress( EncryptedFileReader.ReadDecrypted( path ) ) ) )
				{
					MapData = Serializer.Deserialize<GameMap>( stream );
				}
			}
			catch( Exception ex )
			{
				log.Warn( StringTable.muy( ), ex );
			}

			if( MapData == null )
				return false;

			// Events are stored row-major: with width 10, list index 23 lands on column 3, row 2.
			// Entries without pages leave their cell null.
			events = new MapEvent[MapData.width, MapData.height];

			for( int index = 0; index < MapData.events.Count; ++index )
			{
				MapEvent mapEvent = MapData.events[index];

				if( mapEvent.pages.Count > 0 )
					events[index% MapData.width, index / MapData.width] = mapEvent;
			}

			tileSet = Helpers.GetAtOrDefault( project.tilesets, MapData.tilesetID, null as Tileset );
			if( tileSet == null )
				return false;
			blocked = new bool[MapData.width, MapData.height];
			tags = new uint[MapData.width, MapData.height];

			for( int y = 0; y < MapData.height; ++y )
			{
				for( int x = 0; x < MapData.width; ++x )
				{
					blocked[x, y] = false;
				}
			}

			List<bool> movables = tileSet.movables;
			for( int layerIndex = 0; layerIndex < MapData.layers.Count; ++layerIndex )
			{
				MapLayer layer = MapData.layers[layerIndex];

				for( int y = 0; y < MapData.height; ++y )
				{
					for( int x = 0; x < MapData.width; ++x )
					{
						GameMapTile tile = layer.tiles[y* MapData.width + x];

						// Layers are applied in order, so a later layer's nonzero tag replaces an
						// earlier one, while a zero tag never clears a cell.
						uint tag = Helpers.GetAtOrDefault( tileSet.Tag, GridMath.ToSlot( (int)tile.tileID ), 0u );
						if( tag != 0u )
							tags[x, y] = tag;

						// A slot past the end of the movables list counts as movable. One
						// non-movable tile on any layer blocks the cell.
						if( Helpers.GetAtOrDefault( movables, GridMath.ToSlot( (int)tile.tileID ), true ) )
							continue;

						blocked[x, y] = true;
	
					}
				}
			}

			if( game.data.dpadType == 2 )
			{
				for( int y = 0; y < MapData.height; ++y )
				{
					for( int x = 0; x < MapData.width; ++x )
					{
						if( IsBlocked( x, y ) )
						{
							// If row 2 has columns 3 to 5 blocked, this adds a region at (3, 2)
							// with width 3. x is then set to 5, so the loop resumes at column 6.
							int end = x + 1;

							for( ; ( end < MapData.width ) && IsBlocked( end, y ); ++end ) { }

							Regions.Add( new TileRegion( x, y, end - x, 1 ) );
							x = end - 1;

						}
					}
				}

				// This full-width region lies one row below the map. IsBlocked treats that row as
				// blocked, so a downward search always finds a region.
				Regions.Add( new TileRegion( 0, MapData.height, MapData.width, 1 ) );
			}

			return true;
		}

		public void Unload( )
		{
			events = null;
			MapData.layers.Clear( );
		}

		/// <summary>
		/// Walks down the column until it reaches a blocked tile, including row == height, and
		/// returns the region that holds it. Returns null if the start row is below height or no
		/// region matches.
		/// </summary>
		public TileRegion FindRegion( int column, int row )
		{
			int cursorX = column;
			int cursorY = row;

			while( cursorY <= MapData.height )
			{
				if( IsBlocked( cursorX, cursorY ) )
				{
					return Regions.FirstOrDefault( delegate( TileRegion region )
					 {
						 return region.Contains( cursorX, cursorY );
					 } );
				}

				++cursorY;
			}

			return null;
		}

		/// <summary>
		/// The caller passes the row negated, as in world space where y decreases downward.
		/// </summary>
		public TileRegion FindRegionFlipped( int column, int row )
		{
			row *= -1;
			return FindRegion( column, row );
		}

		public bool IsBlocked( int x, int y )
		{
			if( x < 0 || y < 0 || x >= MapData.width || y >= MapData.height )
				return true;

			return blocked[x, y];
		}

		public uint GetTag( int x, int y )
		{
			if( x < 0 || y < 0 || x >= MapData.width || y >= MapData.height )
				return 0u;

			return tags[x, y];
		}

		public bool IsBlockedFlipped( int x, int y )
		{
			y *= -1;
			if( x < 0 || y < 0 || x >= MapData.width || y >= MapData.height )
				return true;

			return blocked[x, y];
		}
	}
}
