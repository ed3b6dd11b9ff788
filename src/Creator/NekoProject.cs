/*
 * Holds an open editor project: the serialized TGameProject in `data`, a dictionary of resources
 * keyed by id, and the maps opened so far keyed by int id. The static `instance` setter claims a
 * named mutex built from the project path, disposes the previous project and then broadcasts the
 * selection. Load decompresses and parses Game.neko, rebuilds the resource dictionary, renumbers
 * maps that still carry string ids, saves at once and pads the data lists through Init. Save
 * writes the data and every loaded map back, and a parallel pair of methods stores and restores
 * recovery copies under the user's AppData folder. NekoExtensions resolves list indices, names,
 * tileset images and tile rectangles, and its image lookups go through the static instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Commons;
using ProtoBuf;
using Creator.Properties;
using network;
using Ionic.Zlib;

namespace Creator
{
    /// <summary>
    /// The serialized state lives in `data`, while resources and opened maps are held beside it and
    /// are only folded back into files by Save.
    /// </summary>
    class NekoProject : NekoSavableEntity
    {
		/// <summary>
		/// Named mutex held for as long as a project is the current instance; its name is derived
		/// from the project path.
		/// </summary>
		private static Mutex _instanceMutex = null;

		private static NekoProject _instance = null;
		public static NekoProject instance {
			get
			{
				return _instance;
			}
			set
			{

				// Assigning the current project again returns here, so its own mutex is not
				// released and reclaimed.
				if (_instance == value)
					return;

				try
				{
					// The old mutex is released before a new one is claimed, so that reselecting a
					// project at the same path can claim the same name again.
					if (_instanceMutex != null)
						_instanceMutex.Dispose();
				}
				catch (Exception) { }

				_instanceMutex = null;


				if (value != null)
				{
					try
					{
						// Hashing the full path lets relative and absolute spellings of one folder
						// map to one mutex name.
						var id = Utility.MD5(Path.GetFullPath(value.path));
						bool createdNew;
						// The mutex is requested as initially owned; createdNew is false when a
						// mutex with this name already exists, for example one held by another
						// editor process.
						_instanceMutex = new Mutex(true, id, out createdNew);

						// Throwing here sends a duplicate through the same cleanup and warning
						// path as any failure to create the mutex.
						if (!createdNew)
							throw new Exception();
					}
					catch (Exception) {

						try
						{
							if (_instanceMutex != null)
								_instanceMutex.Dispose();
						}
						catch (Exception) { }
						_instanceMutex = null;

						// After the warning the setter returns, so `_instance` keeps its previous
						// value and no event is sent.
						MessageBox.Show("This project is already loaded!", Strings.Alert, MessageBoxButtons.OK, MessageBoxIcon.Warning);

						return;
					}
				}

				// The outgoing project releases its resources before the new one takes its place.
				_instance?.Dispose();

				_instance = value;
				// The value is sent even when it is null, which is how listeners learn that no
				// project is open.
				App.SendEvent(NekoEventType.PROJECT_SELECTED, value);
			}
		}

		public string name { get { return data.name; } set { data.name = value; } }
		public List<TGameMapStub> maps { get { return data.maps; } }

		/// <summary>
		/// Resources are not kept in `data` while editing; Save copies them into `data.resources`
		/// just before serializing.
		/// </summary>
		public TGameProject data = new TGameProject();
		public string path;
		public IDictionary<string, NekoResource> resources = new Dictionary<string, NekoResource>();

		/// <summary>
		/// Only maps in this dictionary are written by Save and checked by `changed`; temporary
		/// opens never land here.
		/// </summary>
		public IDictionary<int, NekoMap> loadedMaps = new Dictionary<int, NekoMap>();
		/// <summary>
		/// Produces a fresh GUID string, used as the project id.
		/// </summary>
		public static string GenID()
		{
			return Guid.NewGuid().ToString();
		}
		public static readonly string[] ResourceFolders = new string[] { "Tilesets", "Animations", "Pictures", "Characters", "Spines", "Icons", "Windowskins", "BGM", "BGS", "SE" ,"ME" };
		private NekoMap _selectedMap;

		public NekoMap selectedMap
		{
			get { return _selectedMap; }
			// MAP_SELECTED is raised on every assignment, even when the same map is set again.
			set
			{
				_selectedMap = value;
				App.SendEvent(NekoEventType.MAP_SELECTED, value);
			}
		}

		public NekoProject()
		{
		}

		/// <summary>
		/// Only the resources are disposed and cleared; loaded maps and `data` are left as they
		/// are.
		/// </summary>
		public void Dispose()
		{
			foreach (var item in this.resources.Values)
			{
				item.Dispose();
			}
			this.resources.Clear();
		}

		/// <summary>
		/// Each list that is empty is given a minimum size through Utility.ResizeAndFillNew; lists
		/// that already hold entries are left unchanged.
		/// </summary>
		void Init()
		{
			/* Resize arrays so they have a minimum size */
			if (data.characters.Count == 0) Utility.ResizeAndFillNew(data.characters, 1);
			if (data.items.Count == 0) Utility.ResizeAndFillNew(data.items, 1);
			if (data.tilesets.Count == 0) Utility.ResizeAndFillNew(data.tilesets, 1);
			if (data.animations.Count == 0) Utility.ResizeAndFillNew(data.animations, 1);
			if (data.jobs.Count == 0) Utility.ResizeAndFillNew(data.jobs, 1);
			if (data.skills.Count == 0) Utility.ResizeAndFillNew(data.skills, 1);
			if (data.commonEvents.Count == 0) Utility.ResizeAndFillNew(data.commonEvents, 1);
			// The three variable lists start with 200 slots, the other lists with one.
			if (data.variables.Count == 0) Utility.ResizeAndFillNew(data.variables, 200);
			if (data.fieldVariables.Count == 0) Utility.ResizeAndFillNew(data.fieldVariables, 200);
			if (data.worldVariables.Count == 0) Utility.ResizeAndFillNew(data.worldVariables, 200);
			if (data.monsters.Count == 0) Utility.ResizeAndFillNew(data.monsters, 1);
			if (data.buffs.Count == 0) Utility.ResizeAndFillNew(data.buffs, 1);
			if (data.collection.Count == 0) Utility.ResizeAndFillNew(data.collection, 1);

			// Duplicate map ids are removed only after padding, so every load and every new
			// project ends up with a map tree whose ids are unique.
			DeleteMapDuplicates();
		}

		public void Create(string path, string name)
		{
			Directory.CreateDirectory(path);

			data.id = GenID();
			data.name = name;
			data.version = Utility.GetVersionInt();
			data.useNewStatSystem = true;
			this.path = path;

			// Init must run first, because the preset code below writes to characters[0] and
			// tilesets[0], which would not exist in empty lists.
			Init();

			try
			{
				// Sample assets are read from a SampleGame folder next to the executable.
				String serializationPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
					"SampleGame");

				// Copy preset graphics

				foreach (var item in new string[] { "Characters", "Tilesets", "Icons" })
				{
					// A missing folder makes GetFiles throw, and a missing preset file makes `.id`
					// fail on a null lookup; both end the preset block early, but project creation
					// still goes on below.
					foreach (var file in Directory.GetFiles(Path.Combine(serializationPath, item)))
					{
						if (file.EndsWith(".png"))
						{
							AddCopyResource(item, Path.GetFullPath(file));
						}
					}
				}

				/*Character*/
				data.characters[0].name = "Mina";
				// GetResourceByName compares file names without regard to case, so
				// "character_1.png" would also match.
				data.characters[0].imageID = GetResourceByName("Characters", "Character_1.png").id;

				/* Tileset */
				data.tilesets[0].name = "Town";

				data.tilesets[0].imageID = GetResourceByName("Tilesets", "Map_06.png").id;

				data.tilesets[0].autoTile1ID = GetResourceByName("Tilesets", "Map_AutoTile_01.png").id;
				data.tilesets[0].autoTile2ID = GetResourceByName("Tilesets", "Map_AutoTile_02.png").id;
				data.tilesets[0].autoTile3ID = GetResourceByName("Tilesets", "Map_AutoTile_03.png").id;
				data.tilesets[0].autoTile4ID = GetResourceByName("Tilesets", "Map_AutoTile_04.png").id;
				data.tilesets[0].autoTile5ID = GetResourceByName("Tilesets", "Map_AutoTile_05.png").id;
				data.tilesets[0].autoTile6ID = GetResourceByName("Tilesets", "Map_AutoTile_06.png").id;
				data.tilesets[0].autoTile7ID = GetResourceByName("Tilesets", "Map_AutoTile_07.png").id;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
			}

			// An id of -1 asks AddMap to generate one, which gives 1 in a new project.
			var map1 = AddMap(null, -1, "Map_1");
			// With createIFNotExists the empty 32x32 map is written to disk and kept in
			// loadedMaps; marking it changed lets the Save below write it again.
			OpenMap(map1.id, true).MarkAsChanged();
			data.startMapID = map1.id;
			data.startMapTileX = 0;
			data.startMapTileY = 0;

			instance = this;

			App.SendEvent(NekoEventType.MAP_LIST_CHANGED, null);
			// Save without an argument also builds any missing minimaps.
			Save();
		}

		public TGameTileset GetTileset(int id)
		{
			return Utility.GetSafe(data.tilesets, id, null);
		}

		public bool Load(string path)
		{
			TGameProject data;
			try
			{
				// Game.neko is stored compressed, so it is decompressed in memory before
				// NekoProjectLoader parses it.
				using (var ms = new MemoryStream(Utility.Decompress(File.ReadAllBytes(Path.Combine(path, "Game.neko")))))
				{
					data = Commons.Server.NekoProjectLoader.Load(ms);
				}
			}
			catch (Exception)
			{
				// Any read or parse error returns false before this object's fields are touched.
				return false;
			}

			if (string.IsNullOrEmpty(data.id))
			{
				data.id = GenID();
			}

			// A file saved by a newer editor needs confirmation; Cancel returns false with the
			// current state unchanged.
			if (data.editorVersion > Utility.GetVersionInt())
			{
				if (MessageBox.Show(Strings.Alert_ProjectLowVersion, Strings.Alert, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
					return false;
			}

			this.data = data;
			this.path = path;
			// The resource dictionary is rebuilt from the stored resource records and replaces any
			// earlier contents.
			this.resources.Clear();

			foreach (var pr in data.resources)
			{
				var resource = new NekoResource(pr);
				this.resources[resource.id] = resource;
			}

			// Old ids are upgraded first because DeleteFoldersData builds its file names from
			// `map.id`.
			UpgradeOldMapID();
			DeleteFoldersData(maps);

			// Passing the path skips minimap creation. The upgraded file is written here, before
			// Init pads the lists.
			Save(path);
			Init();
			App.SendEvent(NekoEventType.PROJECT_LOADED, this);
			return true;
		}

		/// <summary>
		/// Reads the project again from its current path through Load.
		/// </summary>
		public bool Reload()
		{
			return Load(path);
		}

		/// <summary>
		/// Walks the whole map tree. Each stub that has an oldID and an id of 0 gets the highest id
		/// in the tree plus one, and its files are renamed to match.
		/// </summary>
		void UpgradeOldMapID(List<TGameMapStub> children = null)
		{
			if (children == null)
				children = this.data.maps;

			foreach (var map in children)
			{
				if (!string.IsNullOrEmpty(map.oldID) && map.id == 0)
				{
					// generate new ID
					map.id = this.GenMapID() + 1;

					// copy old map file if it exists
					try
					{
						// Copy then delete acts as a rename; when the old file is missing the
						// catch skips it.
						File.Copy(Path.Combine(this.path, "Maps/" + map.oldID + ".bytes"), Path.Combine(this.path, "Maps/" + map.id + ".bytes"));
						File.Delete(Path.Combine(this.path, "Maps/" + map.oldID + ".bytes"));
					}
					catch (Exception e)
					{
					}

					// copy old minimap if it exists
					try
					{
						File.Copy(Path.Combine(this.path, "Maps/" + map.oldID + ".png"), Path.Combine(this.path, "Maps/" + map.id + ".png"));
						File.Delete(Path.Combine(this.path, "Maps/" + map.oldID + ".png"));
					}
					catch (Exception e)
					{
					}

					// Clearing oldID keeps the map from being upgraded again on the next load.
					map.oldID = null;
				}

				UpgradeOldMapID(map.children);
			}
		}

		/// <summary>
		/// For folder entries, deletes any map file and minimap stored under their id and then
		/// descends into their children; children of non-folder maps are not visited.
		/// </summary>
		void DeleteFoldersData(List<TGameMapStub> gameMapStubs)
		{
			if (gameMapStubs == null)
				return;

			foreach (TGameMapStub mapData in gameMapStubs)
			{
				if (mapData.isFolder)
				{
					File.Delete(Path.Combine(path, string.Format("Maps/{0}_m.png", mapData.id)));
					File.Delete(Path.Combine(path, string.Format("Maps/{0}.bytes", mapData.id)));
					DeleteFoldersData(mapData.children);
				}
			}
		}

		/// <summary>
		/// Asks the resource to delete itself and drops it from the dictionary; an unknown id only
		/// reaches the Remove call.
		/// </summary>
		public void RemoveResource(string id)
		{
			if (string.IsNullOrEmpty(id))
				return;

			NekoResource resource;
			resources.TryGetValue(id, out resource);
			resource?.Delete();
			resources.Remove(id);
		}

		public void Save(string path = null)
		{
			// A given path becomes the project's path from now on.
			if (path != null)
				this.path = path;

			// This stamp is what Load compares against the running editor version.
			data.editorVersion = Utility.GetVersionInt();
			// initTime is set only on the first save and then kept.
			if (data.initTime == 0)
				data.initTime = (int)Utility.ToSeconds(DateTime.Now);

			// Rebuilding the list from the dictionary means resources removed since the last save
			// drop out of the file.
			data.resources.Clear();
			foreach (var res in resources.Values)
			{
				data.resources.Add(res.data);
			}

			if (!Directory.Exists(this.path))
				Directory.CreateDirectory(this.path);

			using (var ms = new MemoryStream())
			{
				Serializer.Serialize(ms, data);
				// GetBuffer returns the stream's internal buffer, which can be longer than the
				// data, so ms.Length limits what gets compressed.
				File.WriteAllBytes(Path.Combine(this.path, "Game.neko"), Utility.Compress(ms.GetBuffer(), (int)ms.Length, CompressionLevel.BestCompression));
			}

			App.SendEvent(NekoEventType.PROJECT_SAVED, this);

			foreach (var map in loadedMaps)
			{
				// Each loaded map is written to Maps/<id>.bytes, whether or not it changed.
				map.Value.Save(Path.Combine(this.path, "Maps/" + map.Key + ".bytes"));
			}

			// This tests the parameter, not the field, so minimaps are built only by a plain
			// Save().
			if (path == null)
				CheckCreateMinimap();

			base.Save();
		}

		// For recovery
		public void SaveRecoveryFile()
		{
			string recoverFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				"Nekoland Recovery Files\\" + Path.GetFileName(path));
			string fileName = "Game.rfneko";
			TGameProject rfData = Utility.Clone<TGameProject>(data);

			rfData.editorVersion = Utility.GetVersionInt();

			rfData.resources.Clear();
			foreach (var res in resources.Values)
			{
				rfData.resources.Add(res.data);
			}

			if (!Directory.Exists(recoverFolderPath))
				Directory.CreateDirectory(recoverFolderPath);
			using (var ms = new MemoryStream())
			{
				Serializer.Serialize(ms, rfData);
				File.WriteAllBytes(Path.Combine(recoverFolderPath, fileName), Utility.Compress(ms.GetBuffer(), (int)ms.Length, CompressionLevel.BestCompression));
			}

			foreach (var map in loadedMaps)
			{
				// Map recovery copies go to a Maps subfolder that mirrors the project layout.
				map.Value.SaveRecovery(Path.Combine(recoverFolderPath, string.Format("Maps/{0}.bytes", map.Key)));
			}

			App.SendEvent(NekoEventType.PROJECT_RECOVERY_FILE_SAVED, this);
		}


		/// <summary>
		/// For every stub in the tree that has no &lt;id&gt;_m.png, opens the map temporarily, so
		/// it is not cached, and writes its minimap, passing 4 to SaveMiniMap.
		/// </summary>
		void CheckCreateMinimap(List<TGameMapStub> children = null)
		{
			if (children == null)
				children = this.data.maps;

			foreach (var map in children)
			{
				var minimapPath = Path.Combine(this.path, "Maps/" + map.id + "_m.png");

				if (!File.Exists(minimapPath))
				{
					var m = OpenMap(map.id, false, true);

					if (m != null)
						m.SaveMiniMap(minimapPath, 4);
				}

				CheckCreateMinimap(map.children);
			}
		}
		/// <summary>
		/// After a Yes at the prompt showing the recovery file's time, copies the recovered
		/// Game.neko and map files over the project, deletes the recovery folder and clears the
		/// current instance.
		/// </summary>
		public void RecoverFromFile()
		{

			String recoverFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				"Nekoland Recovery Files\\" + Path.GetFileName(path));
			String fileName = "Game.rfneko";
			String filePath = Path.Combine(recoverFolderPath, fileName);
			String filesPath = Path.Combine(recoverFolderPath, "Maps");

			if (Directory.Exists(recoverFolderPath) && File.Exists(filePath))
			{
				var fileInfo = new FileInfo(filePath);
				var recoveryTime = fileInfo.LastWriteTime;

				if (MessageBox.Show(Strings.RecoveryCheck + recoveryTime.ToString(),
							  Strings.Alert, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
				{
					return;
				}

				// Overwrites Game.neko; the recovery file is deleted right after, so it cannot be
				// applied twice.
				File.Copy(filePath, Path.Combine(this.path, "Game.neko"), true);
				File.Delete(filePath);

				// start recovery
				String[] files = Directory.Exists(filesPath) ? Directory.GetFiles(filesPath) : new String[0];

				String projectMapsPath = Path.Combine(this.path, "Maps");
				foreach (var file in files)
				{
					String fname = Path.GetFileName(file);
					String destFile = Path.Combine(projectMapsPath, fname);
					File.Copy(file, destFile, true);
				}

				// clean up RF folder
				Directory.Delete(recoverFolderPath, true);
				MessageBox.Show(Strings.RecoveryComplete,
							  Strings.Alert);
				// Setting null disposes this project and frees its mutex, so the recovered files
				// take effect when the project is opened again.
				instance = null; // need to reload the project

			}
			else
				MessageBox.Show(Strings.RecoveryFileNotFound,
							  Strings.Alert, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Depth-first pass where the first stub with a given id wins. A later duplicate is removed
		/// together with its subtree, and that subtree is not visited. Example: roots A(1) with
		/// child B(2), then C(2): C is removed.
		/// </summary>
		void DeleteMapDuplicates(List<TGameMapStub> lst = null, HashSet<int> ids = null)
		{
			if (lst == null)
				lst = maps;

			if (ids == null)
				ids = new HashSet<int>();

			// Iterating over a copy lets entries be removed from `lst` during the loop.
			foreach (var map in lst.ToArray())
			{
				if (ids.Contains(map.id))
				{
					lst.Remove(map);
				}
				else
				{
					ids.Add(map.id);
					DeleteMapDuplicates(map.children, ids);
				}
			}
		}

		/// <summary>
		/// Depth-first search of the whole tree; returns the first stub with the id, or null.
		/// </summary>
		public TGameMapStub GetMap(int id, List<TGameMapStub> lst = null)
		{
			if (lst == null)
				lst = maps;

			// Slower, but doesn't bother about where it is
			foreach (var item in lst)
			{
				if (item.id == id)
					return item;
				if (item.children != null)
				{
					var tmp = GetMap(id, item.children);
					if (tmp != null)
						return tmp;
				}
			}
			return null;
		}

		public TGameCharacter GetCharacter(int id)
		{
			return Utility.GetSafe(data.characters, id, null);
		}

		public TGameMonster GetMonster(int id)
		{
			return Utility.GetSafe(data.monsters, id, null);
		}

		public NekoResource GetResource(string id)
		{
			if (string.IsNullOrEmpty(id))
				return null;

			NekoResource resource;
			resources.TryGetValue(id, out resource);
			return resource;
		}
		/// <summary>
		/// The folder must match exactly, while the file name is compared without regard to case.
		/// </summary>
		public NekoResource GetResourceByName(string folderName, string fileName)
		{
			return resources.Values.FirstOrDefault(x => x.data.folder == folderName && x.data.name.ToLower() == fileName.ToLower());
		}
		/// <summary>
		/// Unknown, null and empty ids all come out as "(None)".
		/// </summary>
		public string GetResourceName(string id)
		{
			var res = GetResource(id);

			if (res == null)
				return "(None)";

			return res.data.name;
		}
		public Image GetResourceImage(string id)
		{
			var res = GetResource(id);

			if (res == null)
				return null;

			return res.image;
		}

		/// <summary>
		/// Returns a cached map first. Otherwise it loads the map only if the id appears in the
		/// stub tree, and returns null when it does not. Temporary maps are returned without being
		/// cached.
		/// </summary>
		public NekoMap OpenMap(int id, bool createIFNotExists = false, bool temporary = false)
		{
			NekoMap map;
			if (loadedMaps.TryGetValue(id, out map))
				return map;


			if (GetMap(id) != null)
			{
				map = new NekoMap(id, 32, 32);
				if (map.Load(Path.Combine(path, "Maps/" + id.ToString() + ".bytes")))
				{
					if (!temporary)
						loadedMaps[id] = map;
					return map;
				}
				else if (createIFNotExists)
				{
					// A fresh instance replaces the one whose Load failed, so no partial state
					// carries over.
					map = new NekoMap(id, 32, 32);
					map.Save(Path.Combine(path, "Maps/" + id.ToString() + ".bytes"));

					if (!temporary)
						loadedMaps[id] = map;
					return map;
				}
				else if (map.isFolder)
				{
					return map; // In the map editor, it will show a dialog to convert!
				}
				else
				{
					return null;
				}
			}

			return map;
		}

		/// <summary>
		/// Returns the highest id in the tree, or 0 when it is empty; callers add 1. Example: roots
		/// 1 and 3 with a child 7 give 7, so the next map gets 8.
		/// </summary>
		public int GenMapID(List<TGameMapStub> children = null)
		{
			if (children == null)
				children = maps;

			int id = 0;

			foreach (var map in children)
			{
				id = Math.Max(id, map.id);
				id = Math.Max(id, GenMapID(map.children));
			}

			return id;
		}

		public TGameMapStub AddMap(TGameMapStub parent, int id, string name)
		{
			var map = new TGameMapStub
			{
				id = id < 0 ? GenMapID() + 1 : id,
				name = name,
			};

			if (parent != null)
				parent.children.Add(map);
			else
				maps.Add(map);


			MarkAsChanged();
			App.SendEvent(NekoEventType.MAP_LIST_CHANGED, this);
			return map;
		}

		/// <summary>
		/// Same as AddMap, except that the entry is flagged as a folder.
		/// </summary>
		public TGameMapStub AddFolder(TGameMapStub parent, int id, string name)
		{
			var map = new TGameMapStub
			{
				id = id < 0 ? GenMapID() + 1 : id,
				name = name,
				isFolder = true
			};

			if (parent != null)
				parent.children.Add(map);
			else
				maps.Add(map);


			MarkAsChanged();
			App.SendEvent(NekoEventType.MAP_LIST_CHANGED, this);
			return map;
		}

		/// <summary>
		/// Keeps the map's own id and caches it, so the next Save writes its file.
		/// </summary>
		public TGameMapStub AddMap(TGameMapStub parent, NekoMap map)
		{
			var data = AddMap(parent, map.id, map.data.name);

			loadedMaps[map.id] = map;

			return data;
		}

		/// <summary>
		/// Swaps two entries only when both are at the root or both share a parent (compared by
		/// id). Example: A at index 0 and B at index 2 end up with B at 0 and A at 2.
		/// </summary>
		public bool ChangeMapIndex(TGameMapStub mapA, TGameMapStub mapB)
		{
			TGameMapStub parentA, parentB;
			var hasParentA = TryGetParentMap(mapA, out parentA);
			var hasParentB = TryGetParentMap(mapB, out parentB);

			// One map at the root and the other inside a folder cannot be swapped.
			if (hasParentA != hasParentB)
				return false;
			else if (!hasParentA && !hasParentB)
			{
				var idxA = maps.IndexOf(mapA);
				var idxB = maps.IndexOf(mapB);
				maps[idxB] = mapA;
				maps[idxA] = mapB;
				MarkAsChanged();
				return true;
			}
			else // Has parents
			{
				if (parentA.id == parentB.id) // if they're from the same folder
				{
					var idxA = parentA.children.IndexOf(mapA);
					var idxB = parentB.children.IndexOf(mapB);
					parentB.children[idxB] = mapA;
					parentA.children[idxA] = mapB;
					MarkAsChanged();
					return true;
				}
				else
					return false;
			}

		}

		/// <summary>
		/// Finds the entry whose children list contains `map`, searching depth-first from the root.
		/// </summary>
		public bool TryGetParentMap(TGameMapStub map, out TGameMapStub parent)
		{
			if (this.SearchParent(maps, map, out parent) && parent.children.Contains(map))
				return true;

			parent = null;
			return false;
		}

		bool SearchParent(List<TGameMapStub> list, TGameMapStub map, out TGameMapStub parent)
		{
			foreach (var item in list)
			{
				if (item.children.Count > 0)
				{
					if (item.children.Contains(map))
					{
						parent = item;
						return true;
					}
					else if (this.SearchParent(item.children, map, out parent))
						return true;
				}
			}

			parent = null;
			return false;
		}

		/// <summary>
		/// Deletes the map's file and minimap, unloads it, removes the stub, clears the selection
		/// if it pointed at this map, then does the same for each child.
		/// </summary>
		public bool RemoveMap(int id, List<TGameMapStub> lst = null)
		{
			if (lst == null)
				lst = maps;

			foreach (var item in lst)
			{
				if (item.id == id)
				{
					try {
						File.Delete(Path.Combine(path, "Maps/" + item.id + ".bytes"));
					}
					catch(Exception e) {}

					try { File.Delete(Path.Combine(path, "Maps/" + item.id + ".png")); }
					catch (Exception e) { }

					loadedMaps.Remove(id);
					// Removing from `lst` inside its foreach is only reached just before the
					// return, so the loop never continues over the changed list.
					lst.Remove(item);

					if (selectedMap != null && selectedMap.id == id)
						selectedMap = null;

					// A copy is needed because each recursive call removes the child from
					// `item.children`.
					foreach (var c in item.children.ToArray())
					{
						RemoveMap(c.id, item.children);
					}

					MarkAsChanged();
					return true;
				}
				else if (RemoveMap(id, item.children))
				{
					MarkAsChanged();
					return true;
				}

			}

			return false;
		}

		/// <summary>
		/// The project counts as changed if its own flag is set or any loaded map reports a change.
		/// </summary>
		public override bool changed
		{
			get
			{
				if (base.changed) return true;
				foreach (var item in loadedMaps.Values)
				{
					if (item.changed)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// An existing resource with the same id is replaced.
		/// </summary>
		public void AddResource(NekoResource res)
		{
			resources[res.id] = res;
			MarkAsChanged();
			App.SendEvent(NekoEventType.RESOURCE_LIST_CHANGED, this);
		}
		/// <summary>
		/// Copies the file into &lt;project&gt;/&lt;category&gt;/&lt;importName&gt;, skips the copy
		/// when source and destination are the same file, and ignores copy errors; it reuses a
		/// resource with that name or creates and registers a new one.
		/// </summary>
		public NekoResource AddCopyResource(string category, string srcPath, string importName = null)
		{
			if (importName == null)
				importName = Path.GetFileName(srcPath);

			var dest = Path.Combine(path, category, importName);
			Directory.CreateDirectory(Path.GetDirectoryName(dest));

			try
			{
				if (new Uri(srcPath) != new Uri(dest))
				{
					File.Copy(srcPath, dest, true);
				}
			}
			catch (Exception)
			{

			}

			NekoResource resource = GetResourceByName(category, importName);

			if (resource == null)
				AddResource(resource = new NekoResource(category, importName));

			return resource;
		}
	}

	/// <summary>
	/// Helpers for project data; GetImage, GetAutotile and GetBitmapAndRect read from
	/// NekoProject.instance, so a project must be selected before they are called.
	/// </summary>
	public static class NekoExtensions
	{
		/// <summary>
		/// The id of an entry is its index in the project list, found with ==; FindIndex gives -1
		/// if the entry is absent.
		/// </summary>
		public static int GetID(this TGameItem titem, TGameProject project)
		{
			return project.items.FindIndex(x => x == titem);
		}

		public static int GetID(this TGameCharacter titem, TGameProject project)
		{
			return project.characters.FindIndex(x => x == titem);
		}

		public static int GetID(this TGameTileset titem, TGameProject project)
		{
			return project.tilesets.FindIndex(x => x == titem);
		}

		public static int GetID(this TGameAnimation titem, TGameProject project)
		{
			return project.animations.FindIndex(x => x == titem);
		}

		public static int GetID(this TGameJob titem, TGameProject project)
		{
			return project.jobs.FindIndex(x => x == titem);
		}

		public static int GetID(this TGameSkill titem, TGameProject project)
		{
			return project.skills.FindIndex(x => x == titem);
		}

		public static int GetID(this TGameCommonEvent titem, TGameProject project)
		{
			return project.commonEvents.FindIndex(x => x == titem);
		}

		public static int GetID(this TGameVariable titem, TGameProject project)
		{
			return project.variables.FindIndex(x => x == titem);
		}

		/// <summary>
		/// Returns null for null data or a dataID that does not resolve to a skill.
		/// </summary>
		public static string GetName(this TSkill data, TGameProject project)
		{
			if (data == null)
				return null;

			var skill = Utility.GetSafe(project.skills, data.dataID, null);

			if (skill == null)
				return null;

			return skill.name;
		}

		public static string GetName(this TGameDropItem data, TGameProject project)
		{
			if (data == null)
				return null;

			var item = Utility.GetSafe(project.items, data.itemDataID, null);

			if (item == null)
				return null;

			return item.name;
		}


		public static Image GetImage(this TGameTileset data)
		{
			if (data == null)
				return null;

			var res = NekoProject.instance.GetResource(data.imageID);

			if (res == null)
				return null;

			return res.image;
		}

		public static Image GetAutotileImage(this TGameTileset data, int idx)
		{
			if (data == null)
				return null;


			var res = GetAutotile(data, idx);
			if (res == null || res.autotileImage == null)
				return null;

			return res.autotileImage;
		}

		/// <summary>
		/// Only indices 1 to 7 map to an autotile field; any other value returns null.
		/// </summary>
		public static NekoResource GetAutotile(this TGameTileset data, int idx)
		{
			if (data == null)
				return null;

			string autotileID = null;

			if (idx == 1)
				autotileID = data.autoTile1ID;
			else if (idx == 2)
				autotileID = data.autoTile2ID;
			else if (idx == 3)
				autotileID = data.autoTile3ID;
			else if (idx == 4)
				autotileID = data.autoTile4ID;
			else if (idx == 5)
				autotileID = data.autoTile5ID;
			else if (idx == 6)
				autotileID = data.autoTile6ID;
			else if (idx == 7)
				autotileID = data.autoTile7ID;
			else
				return null;

			return NekoProject.instance.GetResource(autotileID);
		}

		/// <summary>
		/// Returns true when `child` is `parent` itself or appears anywhere in its subtree.
		/// </summary>
		public static bool IsChildOf(this TGameMapStub child, TGameMapStub parent)
		{
			if (parent == child)
				return true;

			foreach (var item in parent.children)
			{
				if (IsChildOf(child, item))
				{
					return true;
				}
			}

			return false;
		}
		/// <summary>
		/// Tile id 0 is empty, ids 1 to 336 are autotile cells and 337 and up are tileset cells in
		/// rows of 8 cells of 32 px each. Example: id 350 becomes 13, which is column 5 and row 1,
		/// giving the rectangle (160, 32, 32, 32).
		/// </summary>
		public static KeyValuePair<Image, Rectangle>? GetBitmapAndRect(this TGameTileset tileSet, int tileID)
		{
			if (tileID == 0) // None (void)
				return null;
			else if (tileID <= 336) // autotile
			{
				// GlobalConstants gives both the autotile slot (1 to 7) and the cell inside that
				// image, which also has rows of 8 cells.
				int autotile_idx = GlobalConstants.GetAutotileID(tileID);
				var bmp = tileSet.GetAutotileImage(autotile_idx);
				if (bmp == null)
				{
					return null;
				}
				else
				{
					int autotile_tile = GlobalConstants.GetTileOfAutotileID(tileID);

					return new KeyValuePair<Image, Rectangle>(bmp,
						new Rectangle((autotile_tile % 8) * 32, (autotile_tile / 8) * 32, 32, 32));
				}
			}
			else // normal tile
			{
				tileID -= 337;

				var bmp = NekoProject.instance.GetResourceImage(tileSet.imageID);

				if (bmp == null)
					return null;
				else
				{
					return new KeyValuePair<Image, Rectangle>(bmp,
						new Rectangle((tileID % 8) * 32, (tileID / 8) * 32, 32, 32));
				}
			}
		}
	}
}
