/*
 * Holds one editor project in memory and moves it to and from disk: the GameProject data, image
 * assets keyed by id, and loaded TileMaps keyed by map id. CreateProject and LoadProject fill that
 * state. SaveProject writes the compressed project file and then every cached map.
 * SaveRecoveryCopy writes the same data into a folder under My Documents, and RecoverProject
 * copies it back. Maps form a tree of MapNode lists that the lookup, add, swap and remove methods
 * walk recursively, while the static instance property holds the current project together with a
 * named system mutex derived from its path.
 */
namespace Actions
{
    using Localization;
    using GameData;
    using network;
    using Dialogs;
    using Ookii.Dialogs;
    using AutoSave;
    using Core;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Creator.Properties;
    using Ionic.Zlib;
    using ProtoBuf;
    using TileMap = AutoSave.TileMap;
    /// <summary>
    /// Unsaved state combines the inherited change flag with each cached map's own flag; see the
    /// changed override.
    /// </summary>
    internal class Project : ChangeTracker
    {
        /// <summary>
        /// Named mutex held for the current project's path; it is handed over or released whenever
        /// instance changes.
        /// </summary>
        private static Mutex projectLock;
        private static Project current;
        public string ProjectPath = null;
        private TileMap selectedTileMap = null;

        /// <summary>
        /// Setting a project first acquires its path mutex, then releases the old one and clears
        /// the outgoing project's images. Setting null closes the current project and frees its
        /// lock.
        /// </summary>
        public static Project instance
        {
            get
            {
                return current;
            }
            set
            {
                // Assigning the same object again does nothing, so the lock is neither released
                // nor taken again.
                if (current == value)
                {
                    return;
                }

                Mutex newLock = null;
                // When the new project points at the same folder as the current one, compared by
                // full path, the mutex already held is handed over instead of being opened a
                // second time.
                if (value != null && current != null && Path.GetFullPath(value.ProjectPath) == Path.GetFullPath(current.ProjectPath))
                {
                    newLock = projectLock;
                    // Clearing the field keeps the release step below from releasing the lock that
                    // was just handed over.
                    projectLock = null;
                }
                else if (value != null)
                {
                    try
                    {
                        // The mutex name is Helpers.Md5Hash of the full path, so every process
                        // opening the same folder asks for the same name.
                        string path = Helpers.Md5Hash(Path.GetFullPath(value.ProjectPath));
                        bool createdNew;
                        // initiallyOwned is true; createdNew is false when a mutex of that name
                        // already exists in the system.
                        newLock = new Mutex(true, path, out createdNew);
                        if (!createdNew)
                        {
                            // Throwing here sends the existing-mutex case through the same cleanup
                            // as a failure to create the mutex.
                            throw new Exception();
                        }
                    }
                    catch (Exception)
                    {
                        try
                        {
                            newLock?.Dispose();
                        }
                        catch (Exception)
                        {
                        }

                        newLock = null;
                        // On refusal the setter returns before touching current, projectLock or
                        // listeners, so the previous project stays current.
                        MessageBox.Show(StringTable.rqm(), Strings.Alert, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                try
                {
                    // Release and Dispose failures of the old lock are swallowed, so the switch
                    // still completes.
                    projectLock?.ReleaseMutex();
                    projectLock?.Dispose();
                }
                catch (Exception)
                {
                }

                projectLock = newLock;
                current?.ClearResources();
                current = value;
                // Listeners receive the new project, or null when the project was closed.
                EditorState.NotifyListeners(PacketId.ProjectManagerSelectedProjectChanged, value);
            }
        }


        public string Name
        {
            get
            {
                return ProjectData.name;
            }
            set
            {
                ProjectData.name = value;
            }
        }
        public List<MapNode> Maps
        {
            get
            {
                return ProjectData.maps;
            }
        }
        /// <summary>
        /// Every assignment notifies listeners, even when the value does not change; RemoveMap's
        /// reset to null goes through here too.
        /// </summary>
        public TileMap selectedMap
        {
            get
            {
                return selectedTileMap;
            }
            set
            {
                selectedTileMap = value;
                EditorState.NotifyListeners(PacketId.MapManagerSelectedMapChanged, value);
            }
        }

        public static string GenerateId()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Serialized part of the project; Name and Maps read from it, and LoadProject replaces the
        /// whole object.
        /// </summary>
        public GameProject ProjectData = new GameProject();
        /// <summary>
        /// Working copy of the image assets, keyed by id; SaveProject and SaveRecoveryCopy rebuild
        /// ProjectData.resources from it before serializing.
        /// </summary>
        public IDictionary<string, ImageAsset> Resources = new Dictionary<string, ImageAsset>();
        /// <summary>
        /// TileMaps loaded so far, keyed by map id; SaveProject writes each of them and changed
        /// inspects them, so maps outside it are neither saved nor counted as changed.
        /// </summary>
        public IDictionary<int, TileMap> MapCache = new Dictionary<int, TileMap>();

        public Project()
        {
        }

        /// <summary>
        /// Frees each asset's images before emptying the dictionary; the instance setter calls this
        /// on the outgoing project.
        /// </summary>
        public void ClearResources()
        {
            foreach (ImageAsset value in Resources.Values)
            {
                value.ReleaseImages();
            }

            Resources.Clear();
        }

        /// <summary>
        /// Empty database lists get a target count of 1 passed to Helpers.Resize, and the three
        /// variable lists get 200. Non-empty lists are left as they are, whatever their size.
        /// CreateProject relies on this to write into characters[0] and tilesets[0].
        /// </summary>
        private void EnsureDefaults()
        {
            if (ProjectData.characters.Count == 0)
            {
                Helpers.Resize(ProjectData.characters, 1);
            }

            if (ProjectData.items.Count == 0)
            {
                Helpers.Resize(ProjectData.items, 1);
            }

            if (ProjectData.tilesets.Count == 0)
            {
                Helpers.Resize(ProjectData.tilesets, 1);
            }

            if (ProjectData.animations.Count == 0)
            {
                Helpers.Resize(ProjectData.animations, 1);
            }

            if (ProjectData.jobs.Count == 0)
            {
                Helpers.Resize(ProjectData.jobs, 1);
            }

            if (ProjectData.skills.Count == 0)
            {
                Helpers.Resize(ProjectData.skills, 1);
            }

            if (ProjectData.commonEvents.Count == 0)
            {
                Helpers.Resize(ProjectData.commonEvents, 1);
            }

            if (ProjectData.variables.Count == 0)
            {
                Helpers.Resize(ProjectData.variables, 200);
            }

            if (ProjectData.fieldVariables.Count == 0)
            {
                Helpers.Resize(ProjectData.fieldVariables, 200);
            }

            if (ProjectData.worldVariables.Count == 0)
            {
                Helpers.Resize(ProjectData.worldVariables, 200);
            }

            if (ProjectData.monsters.Count == 0)
            {
                Helpers.Resize(ProjectData.monsters, 1);
            }

            if (ProjectData.buffs.Count == 0)
            {
                Helpers.Resize(ProjectData.buffs, 1);
            }

            if (ProjectData.collection.Count == 0)
            {
                Helpers.Resize(ProjectData.collection, 1);
            }

            // Ends by pruning maps whose id already appeared earlier in the tree.
            RemoveDuplicateMaps(null, null);
        }

        public void CreateProject(string folder, string name)
        {
            // An existing folder is accepted; files already in it are not checked.
            Directory.CreateDirectory(folder);
            ProjectData.id = GenerateId();
            ProjectData.name = name;
            ProjectData.version = Helpers.GetVersionNumber();
            ProjectData.useNewStatSystem = true;
            // ProjectPath must be set before ImportResource and LoadMapData below, because both
            // build paths from it.
            ProjectPath = folder;
            // Defaults come first so that characters[0] and tilesets[0] exist for the assignments
            // below.
            EnsureDefaults();
            try
            {
                // Bundled resources are read from a folder next to the executable. Only files
                // ending with the StringTable.oek() suffix in three of its subfolders are
                // imported, each into the project folder of the same name.
                var resPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), StringTable.ngb());
                foreach (var res in new string[] { StringTable.njg(), StringTable.oxr(), StringTable.oxq() })
                {
                    string[] files = Directory.GetFiles(Path.Combine(resPath, res));
                    foreach (var f in files)
                    {
                        if (f.EndsWith(StringTable.oek()))
                        {
                            this.ImportResource(res, Path.GetFullPath(f));
                        }
                    }
                }

                // Looks up the just-imported files by folder and case-insensitive name. A missing
                // file makes FindResource return null, and reading .id then throws, which ends
                // this block early.
                ProjectData.characters[0].name = StringTable.rqn();
                ProjectData.characters[0].imageID = FindResource(StringTable.njg(), StringTable.rqo()).id;

                ProjectData.tilesets[0].Name = StringTable.rqp();
                ProjectData.tilesets[0].imageID = FindResource(StringTable.oxr(), StringTable.rqq()).id;
                ProjectData.tilesets[0].autoTile1ID = FindResource(StringTable.oxr(), StringTable.rqr()).id;
                ProjectData.tilesets[0].autoTile2ID = FindResource(StringTable.oxr(), StringTable.rqs()).id;
                ProjectData.tilesets[0].autoTile3ID = FindResource(StringTable.oxr(), StringTable.rqt()).id;
                ProjectData.tilesets[0].autoTile4ID = FindResource(StringTable.oxr(), StringTable.rqu()).id;
                ProjectData.tilesets[0].autoTile5ID = FindResource(StringTable.oxr(), StringTable.rqv()).id;
                ProjectData.tilesets[0].autoTile6ID = FindResource(StringTable.oxr(), StringTable.rqw()).id;
                ProjectData.tilesets[0].autoTile7ID = FindResource(StringTable.oxr(), StringTable.rqx()).id;
            }
            catch (Exception ex)
            {
                // Any failure while importing or assigning defaults is only written to the
                // console, so the project is still created, possibly without some images.
                Console.WriteLine(ex);
            }

            // Id -1 makes AddMap pick the next free id, one above the highest in the tree.
            MapNode map = AddMap(null, -1, StringTable.rqy());
            // referenceOnly makes LoadMapData write and cache a blank map when no file exists yet;
            // marking it changed flags it as unsaved.
            LoadMapData(map.id, true).MarkChanged();
            ProjectData.startMapID = map.id;
            ProjectData.startMapTileX = 0;
            ProjectData.startMapTileY = 0;
            // Becoming current takes the path's mutex through the instance setter; the
            // notification and first save below follow whatever the setter did.
            instance = this;
            EditorState.NotifyListeners(PacketId.ProjectManagerMapTreeLoaded, null);
            // Passing null keeps ProjectPath and also exports images for maps that lack one.
            SaveProject(null);
        }

        /// <summary>
        /// Lookup by list index through Helpers.GetAtOrDefault with null as the default;
        /// GetCharacter and GetMonster below follow the same pattern.
        /// </summary>
        public Tileset GetTileset(int id)
        {
            return Helpers.GetAtOrDefault(ProjectData.tilesets, id, null);
        }

        public bool LoadProject(string folder)
        {
            GameProject project = null;
            try
            {
                // The whole file is decompressed into memory and then parsed into a GameProject by
                // TeamBalancer.LoadLobby.
                using (var ms = new MemoryStream(Helpers.Decompress(File.ReadAllBytes(Path.Combine(folder, StringTable.mvu())))))
                {
                    project = TeamBalancer.LoadLobby(ms);
                }
            }
            catch (Exception)
            {
                // Any read, decompress or parse failure returns false before any field of this
                // object changes.
                return false;
            }

            // A project stored without an id gets a new GUID, which the save below writes to disk.
            if (string.IsNullOrEmpty(project.id))
            {
                project.id = GenerateId();
            }

            // A project last saved by a newer editor needs confirmation; Cancel returns false,
            // again with this object unchanged.
            if (project.editorVersion > Helpers.GetVersionNumber())
            {
                if (MessageBox.Show(Strings.Alert_ProjectLowVersion, Strings.Alert, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    return false;
                }
            }

            // From here on the loaded data replaces the current state; instance is not changed by
            // loading.
            ProjectData = project;
            ProjectPath = folder;
            // Resources are rebuilt from the serialized list, one ImageAsset per entry keyed by
            // its id; if an id repeats, the last entry wins.
            Resources.Clear();
            foreach (GameResource data in project.resources)
            {
                ImageAsset container = new ImageAsset(data);
                Resources[container.id] = container;
            }
            MigrateOldMapIds();
            // Deletes any map files stored under the ids of folder nodes.
            DeleteFolderMapFiles(Maps);
            // The save follows migration and cleanup, so renumbered map ids reach the project
            // file.
            SaveProject(folder);
            // EnsureDefaults runs after the save, so any entries it adds are written only by a
            // later save.
            EnsureDefaults();
            EditorState.NotifyListeners(PacketId.ProjectManagerReloadPoject, this);
            return true;
        }

        /// <summary>
        /// Reads the same folder again; on failure it returns false and keeps the in-memory data.
        /// </summary>
        public bool ReloadProject()
        {
            return LoadProject(ProjectPath);
        }

        /// <summary>
        /// Walks the whole tree. Each map that still has an oldID and has id 0 gets a new numeric
        /// id, and its two files are renamed from the old id to the new one.
        /// </summary>
        private void MigrateOldMapIds(List<MapNode> maps = null)
        {
            if (maps == null)
            {
                maps = ProjectData.maps;
            }

            foreach (MapNode map in maps)
            {
                if (!string.IsNullOrEmpty(map.oldID))
                {
                    if (map.id == 0)
                    {
                        // GetMaxMapId also sees ids assigned earlier in this walk, so migrated
                        // maps get distinct ids: with a highest id of 5, the first migrated map
                        // gets 6 and the next gets 7.
                        map.id = GetMaxMapId() + 1;
                        // Each rename is a copy followed by a delete, with failures ignored, so a
                        // missing old file does not stop the migration.
                        try
                        {
                            File.Copy(Path.Combine(ProjectPath, StringTable.rqz() + map.oldID + StringTable.oeg()), Path.Combine(ProjectPath, StringTable.rqz() + map.id + StringTable.oeg()));
                            File.Delete(Path.Combine(ProjectPath, StringTable.rqz() + map.oldID + StringTable.oeg()));
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            File.Copy(Path.Combine(ProjectPath, StringTable.rqz() + map.oldID + StringTable.oek()), Path.Combine(ProjectPath, StringTable.rqz() + map.id + StringTable.oek()));
                            File.Delete(Path.Combine(ProjectPath, StringTable.rqz() + map.oldID + StringTable.oek()));
                        }
                        catch (Exception)
                        {
                        }
                        // oldID is cleared only here; a map with an oldID and a non-zero id keeps
                        // its oldID.
                        map.oldID = null;
                    }
                }

                MigrateOldMapIds(map.children);
            }
        }

        /// <summary>
        /// Recurses only into folder nodes, so the children of ordinary maps are not visited.
        /// </summary>
        private void DeleteFolderMapFiles(List<MapNode> maps)
        {
            if (maps == null)
            {
                return;
            }

            foreach (MapNode map in maps)
            {
                if (map.isFolder)
                {
                    // File.Delete does not throw for a file that is absent, so folders without
                    // files pass through.
                    File.Delete(Path.Combine(ProjectPath, string.Format(StringTable.rra(), map.id)));
                    File.Delete(Path.Combine(ProjectPath, string.Format(StringTable.rrb(), map.id)));
                    DeleteFolderMapFiles(map.children);
                }
            }
        }

        /// <summary>
        /// Null or empty ids are ignored. Otherwise the asset's file is deleted and its entry
        /// removed; an unknown id leaves the dictionary unchanged. No change flag or notification
        /// is raised.
        /// </summary>
        public void RemoveResource(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return;
            }

            Resources.TryGetValue(id, out ImageAsset container);
            container?.DeleteFile();
            Resources.Remove(id);
        }

        public void SaveProject(string folder = null)
        {
            // A non-null folder also moves the project, so later saves go to that folder.
            if (folder != null)
            {
                ProjectPath = folder;
            }

            ProjectData.editorVersion = Helpers.GetVersionNumber();

            // initTime is stamped once, on the first save, in Unix seconds.
            if (ProjectData.initTime == 0)
                ProjectData.initTime = (int)Helpers.ToUnixSeconds(DateTime.Now);

            // The serialized list is rebuilt from Resources, so added or removed assets reach the
            // file.
            ProjectData.resources.Clear();
            foreach (var c in Resources.Values)
            {
                ProjectData.resources.Add(c.data);
            }
            if (!Directory.Exists(ProjectPath))
            {
                Directory.CreateDirectory(ProjectPath);
            }

            using (var ms = new MemoryStream())
            {
                Serializer.Serialize(ms, ProjectData);
                // GetBuffer exposes the stream's whole internal array, so the written length is
                // passed separately and only those bytes are compressed.
                File.WriteAllBytes(Path.Combine(ProjectPath, StringTable.mvu()), Helpers.Compress(ms.GetBuffer(), (int)ms.Length, CompressionLevel.BestCompression));
            }

            // Listeners are notified after the project file is written but before the cached maps
            // are.
            EditorState.NotifyListeners(PacketId.ProjectManagerSaveProject, this);

            // Every cached map is written, changed or not; maps not in MapCache keep their
            // existing files.
            foreach (var value in MapCache)
            {
                value.Value.SaveToFile(Path.Combine(ProjectPath, StringTable.rqz() + value.Key + StringTable.oeg()));
            }

            // Only a save without a folder argument, as from CreateProject, creates missing map
            // images; the save inside LoadProject skips this step.
            if (folder == null)
            {
                ExportMissingMapImages(null);
            }
            this.ResetChangedFlag();
        }

        /// <summary>
        /// Writes nothing; it only marks the project as changed.
        /// </summary>
        public void SaveDatabase()
        {
            MarkChanged();
        }

        public void SaveRecoveryCopy()
        {
            // The recovery folder sits under My Documents and is named from a string-table prefix
            // plus the project folder's own name.
            var recoveryFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), StringTable.rrc() + Path.GetFileName(ProjectPath));
            var recoveryPathName = StringTable.rrd();

            // A deep clone is serialized, so stamping editorVersion and rebuilding the resources
            // list leave ProjectData untouched. Unlike SaveProject, this does not reset the change
            // flag.
            var tempProject = Helpers.DeepCloneMessage<GameProject>(ProjectData);
            tempProject.editorVersion = Helpers.GetVersionNumber();
            tempProject.resources.Clear();
            foreach (var rc in Resources.Values)
            {
                tempProject.resources.Add(rc.data);
            }

            if (!Directory.Exists(recoveryFolder))
            {
                Directory.CreateDirectory(recoveryFolder);
            }

            using (var ms = new MemoryStream())
            {
                Serializer.Serialize(ms, tempProject);
                File.WriteAllBytes(Path.Combine(recoveryFolder, recoveryPathName), Helpers.Compress(ms.GetBuffer(), (int)ms.Length, CompressionLevel.BestCompression));
            }

            foreach (var value in MapCache)
            {
                // Cached maps are exported to paths built with the same format string that
                // DeleteFolderMapFiles uses.
                value.Value.ExportData(Path.Combine(recoveryFolder, string.Format(StringTable.rrb(), value.Key)));
            }

            EditorState.NotifyListeners(PacketId.ProjectManagerSaveProjectAs, this);
        }

        /// <summary>
        /// Creates an image file for each node in the tree that lacks one, folder nodes included.
        /// </summary>
        private void ExportMissingMapImages(List<MapNode> maps = null)
        {
            if (maps == null)
            {
                maps = ProjectData.maps;
            }

            foreach (MapNode map in maps)
            {
                var file = Path.Combine(ProjectPath, StringTable.rqz() + map.id + StringTable.rqk());
                if (!File.Exists(file))
                {
                    // fromFolder keeps the loaded map out of MapCache, so exporting does not add
                    // to what SaveProject writes. A null result, meaning no file and not a folder,
                    // is skipped.
                    var mapEditor = LoadMapData(map.id, false, true);
                    mapEditor?.ExportImage(file, 4);
                }

                ExportMissingMapImages(map.children);
            }
        }

        public void RecoverProject()
        {
            var recoveryFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), StringTable.rrc() + Path.GetFileName(ProjectPath));
            var recoveryPathName = StringTable.rrd();
            var recoveryFile = Path.Combine(recoveryFolder, recoveryPathName);
            var recoveryMapFolder = Path.Combine(recoveryFolder, StringTable.oel());
            // Nothing is touched unless the recovery file exists; the user sees its last write
            // time and can decline.
            if (Directory.Exists(recoveryFolder) && File.Exists(recoveryFile))
            {
                var date = new FileInfo(recoveryFile).LastWriteTime;
                if (MessageBox.Show(Strings.RecoveryCheck + date.ToString(), Strings.Alert, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // The recovery copy overwrites the project's own file and is then removed;
                // recovered map files likewise overwrite those in the project.
                File.Copy(recoveryFile, Path.Combine(ProjectPath, StringTable.mvu()), true);
                File.Delete(recoveryFile);
                var recoveryMapFiles = Directory.Exists(recoveryMapFolder) ? Directory.GetFiles(recoveryMapFolder) : new string[0];
                var outputMapFolder = Path.Combine(ProjectPath, StringTable.oel());
                foreach (var f in recoveryMapFiles)
                {
                    var fileName = Path.GetFileName(f);
                    var outputFile = Path.Combine(outputMapFolder, fileName);
                    File.Copy(f, outputFile, true);
                }
                // The whole recovery folder is deleted afterwards, so each recovery copy can be
                // applied once.
                Directory.Delete(recoveryFolder, true);
                MessageBox.Show(Strings.RecoveryComplete, Strings.Alert);
                // Clearing instance releases the mutex and images; the recovered files are not
                // loaded into this object.
                instance = null;
            }
            else
            {
                MessageBox.Show(Strings.RecoveryFileNotFound, Strings.Alert, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps the first map with each id in a depth-first, pre-order walk over the whole tree.
        /// Later maps with the same id are removed together with their subtrees, since removed
        /// nodes are not descended into. For example, roots [A(1) with child B(2), C(2)] lose C.
        /// </summary>
        private void RemoveDuplicateMaps(List<MapNode> maps = null, HashSet<int> ids = null)
        {
            if (maps == null)
            {
                maps = this.Maps;
            }

            if (ids == null)
            {
                ids = new HashSet<int>();
            }

            // The loop runs over a copy, so removing from maps does not disturb it.
            foreach (var map in maps.ToArray())
            {
                if (ids.Contains(map.id))
                {
                    maps.Remove(map);
                }
                else
                {
                    ids.Add(map.id);
                    RemoveDuplicateMaps(map.children, ids);
                }
            }
        }

        /// <summary>
        /// Depth-first search that checks a parent before its children; returns the first node with
        /// the id, or null.
        /// </summary>
        public MapNode FindMap(int id, List<MapNode> maps = null)
        {
            if (maps == null)
            {
                maps = this.Maps;
            }

            foreach (MapNode map in maps)
            {
                if (map.id == id)
                {
                    return map;
                }
                else if (map.children != null)
                {
                    MapNode child = FindMap(id, map.children);
                    if (child != null)
                    {
                        return child;
                    }
                }
            }
            return null;
        }

        public GameCharacter GetCharacter(int id)
        {
            return Helpers.GetAtOrDefault(ProjectData.characters, id, null);
        }

        public GameMonster GetMonster(int id)
        {
            return Helpers.GetAtOrDefault(ProjectData.monsters, id, null);
        }

        /// <summary>
        /// Null or empty ids and unknown ids all give null.
        /// </summary>
        public ImageAsset GetResource(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            ImageAsset container;
            Resources.TryGetValue(id, out container);
            return container;
        }

        /// <summary>
        /// The folder must match exactly, while the name is compared case-insensitively through
        /// ToLower; the first match in dictionary order wins.
        /// </summary>
        public ImageAsset FindResource(string folder, string name)
        {
            return Resources.Values.FirstOrDefault(a => a.data.folder == folder && a.data.name.ToLower() == name.ToLower());
        }

        /// <summary>
        /// Resource folder names from the string table, including the three that CreateProject
        /// imports into.
        /// </summary>
        public static readonly string[] ResourceFolders = new[]
        {
            StringTable.oxr(), StringTable.oxo(), StringTable.num(), StringTable.njg(), StringTable.oxn(), StringTable.oxq(), StringTable.oxp(), StringTable.nfz(), StringTable.nga(), StringTable.nxe(), StringTable.nxd()
        };

        public string GetResourceName(string id)
        {
            ImageAsset container = GetResource(id);
            if (container == null)
            {
                // Unknown ids get a fixed string from the string table instead of null.
                return StringTable.mzg();
            }
            return container.data.name;
        }

        public Image GetResourceImage(string id)
        {
            ImageAsset container = GetResource(id);
            if (container == null)
            {
                return null;
            }
            return container.image;
        }

        /// <summary>
        /// Returns a cached map when there is one. For an id present in the tree it reads the map
        /// file: on success it returns the map and caches it unless fromFolder is set. On failure,
        /// referenceOnly writes a blank map file and returns it. A TileMap whose isFolder is set is
        /// returned uncached, and any other failure returns null.
        /// </summary>
        public TileMap LoadMapData(int id, bool referenceOnly = false, bool fromFolder = false)
        {
            TileMap mapEditor;
            if (MapCache.TryGetValue(id, out mapEditor))
            {
                return mapEditor;
            }
            else if (FindMap(id) != null)
            {
                mapEditor = new TileMap(id, 32, 32);
                if (mapEditor.LoadFromFile(Path.Combine(ProjectPath, StringTable.rqz() + id + StringTable.oeg())))
                {
                    if (!fromFolder)
                    {
                        MapCache[id] = mapEditor;
                    }
                    return mapEditor;
                }
                else if (referenceOnly)
                {
                    mapEditor = new TileMap(id, 32, 32);
                    mapEditor.SaveToFile(Path.Combine(ProjectPath, StringTable.rqz() + id + StringTable.oeg()));
                    if (!fromFolder)
                    {
                        MapCache[id] = mapEditor;
                    }
                    return mapEditor;
                }
                else if (mapEditor.isFolder)
                {
                    return mapEditor;
                }
                return null;
            }
            else
            {
                // An id missing from the tree reaches here with mapEditor still null from the
                // failed TryGetValue.
                return mapEditor;
            }
        }

        /// <summary>
        /// Highest id anywhere in the tree, or 0 for an empty tree, so the first map added gets id
        /// 1.
        /// </summary>
        public int GetMaxMapId(List<MapNode> maps = null)
        {
            if (maps == null)
            {
                maps = this.Maps;
            }

            int result = 0;
            foreach (MapNode map in maps)
            {
                result = Math.Max(result, map.id);
                result = Math.Max(result, GetMaxMapId(map.children));
            }
            return result;
        }

        /// <summary>
        /// A negative id asks for a fresh one: with ids 1, 3 and 7 in the tree, the new map gets 8.
        /// A non-negative id is used as given, with no duplicate check.
        /// </summary>
        public MapNode AddMap(MapNode parent, int id, string name)
        {
            MapNode map = new MapNode
            {
                id = (id < 0) ? GetMaxMapId() + 1 : id,
                name = name
            };

            // A null parent puts the map at the top level.
            if (parent != null)
                parent.children.Add(map);
            else
                Maps.Add(map);

            MarkChanged();
            EditorState.NotifyListeners(PacketId.ProjectManagerMapTreeLoaded, this);
            return map;
        }

        /// <summary>
        /// Works like AddMap but sets isFolder; DeleteFolderMapFiles removes files stored under
        /// such ids, and LoadMapData returns folders uncached.
        /// </summary>
        public MapNode AddFolder(MapNode parent, int id, string name)
        {
            MapNode map = new MapNode
            {
                id = (id < 0) ? GetMaxMapId() + 1 : id,
                name = name,
                isFolder = true
            };

            if (parent != null)
                parent.children.Add(map);
            else
                Maps.Add(map);

            MarkChanged();
            EditorState.NotifyListeners(PacketId.ProjectManagerMapTreeLoaded, this);
            return map;
        }

        /// <summary>
        /// Adds a tree node for an already built TileMap, using its own id and name, and caches it
        /// so the next SaveProject writes its file.
        /// </summary>
        public MapNode AddMapData(MapNode parent, TileMap map)
        {
            var result = AddMap(parent, map.Id, map.data.name);
            MapCache[map.Id] = map;
            return result;
        }

        /// <summary>
        /// Swaps two nodes only when both are top-level or their parents have the same id; in any
        /// other case it returns false without changes.
        /// </summary>
        public bool SwapMaps(MapNode left, MapNode right)
        {
            bool leftParentExists = TryFindParent(left, out MapNode leftParent);
            bool rightParentExists = TryFindParent(right, out MapNode rightParent);

            if (leftParentExists != rightParentExists)
                return false;

            if (!leftParentExists && !rightParentExists)
            {
                int leftIndex = Maps.IndexOf(left);
                int rightIndex = Maps.IndexOf(right);

                Maps[rightIndex] = left;
                Maps[leftIndex] = right;

                MarkChanged();
                return true;
            }

            if (leftParent.id == rightParent.id)
            {
                int leftIndex = leftParent.children.IndexOf(left);
                int rightIndex = rightParent.children.IndexOf(right);

                rightParent.children[rightIndex] = left;
                leftParent.children[leftIndex] = right;

                MarkChanged();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false for top-level maps, which have no parent node, as well as for maps not in
        /// the tree.
        /// </summary>
        public bool TryFindParent(MapNode map, out MapNode parent)
        {
            if (FindParent(Maps, map, out parent))
                if (parent.children.Contains(map))
                    return true;

            parent = null;
            return false;
        }

        /// <summary>
        /// Depth-first search for the node whose children list contains the map; nodes without
        /// children are skipped.
        /// </summary>
        private bool FindParent(List<MapNode> list, MapNode map, out MapNode parent)
        {
            foreach (var l in list)
            {
                if (l.children.Count > 0)
                {
                    if (l.children.Contains(map))
                    {
                        parent = l;
                        return true;
                    }
                    else if (FindParent(l.children, map, out parent))
                        return true;
                }
            }

            parent = null;
            return false;
        }

        /// <summary>
        /// Deletes both of the map's files, ignoring failures, then drops its cache entry and its
        /// tree node. The selection is cleared if it pointed at this map, and the node's
        /// descendants are removed recursively.
        /// </summary>
        public bool RemoveMap(int id, List<MapNode> maps = null)
        {
            if (maps == null)
            {
                maps = this.Maps;
            }

            foreach (MapNode map in maps)
            {
                if (map.id == id)
                {
                    try
                    {
                        File.Delete(Path.Combine(ProjectPath, StringTable.rqz() + map.id + StringTable.oeg()));
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        File.Delete(Path.Combine(ProjectPath, StringTable.rqz() + map.id + StringTable.oek()));
                    }
                    catch (Exception)
                    {
                    }

                    MapCache.Remove(id);

                    // The method returns right after this removal, so the foreach over maps never
                    // advances past a modified list.
                    maps.Remove(map);

                    if (selectedMap != null && selectedMap.Id == id)
                    {
                        selectedMap = null;
                    }

                    // Children are removed from the detached node through a copy of its list, so
                    // each child's files and cache entry go too.
                    foreach (MapNode child in map.children.ToArray())
                    {
                        RemoveMap(child.id, map.children);
                    }

                    MarkChanged();
                    return true;
                }
                else if (RemoveMap(id, map.children))
                {
                    MarkChanged();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the project's own flag is set or any cached map reports a change; maps never
        /// loaded count as unchanged.
        /// </summary>
        public override bool changed
        {
            get
            {
                if (base.changed)
                {
                    return true;
                }

                foreach (var value in MapCache.Values)
                {
                    if (value.changed)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Replaces any asset with the same id, marks the project changed and notifies resource
        /// tree listeners.
        /// </summary>
        public void AddResource(ImageAsset container)
        {
            Resources[container.id] = container;
            MarkChanged();
            EditorState.NotifyListeners(PacketId.ProjectManagerResourceTreeLoaded, this);
        }

        public ImageAsset ImportResource(string folder, string path, string name = null)
        {
            if (name == null)
            {
                name = Path.GetFileName(path);
            }

            ImageAsset container;
            // The file is placed at ProjectPath/folder/name, and the folder is created if needed.
            var newPath = Path.Combine(ProjectPath, folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(newPath));
            try
            {
                // The Uri comparison skips copying a file onto itself. Copy errors are ignored, so
                // an asset entry is still returned even if no file was copied.
                if (!new Uri(path).Equals(new Uri(newPath)))
                {
                    File.Copy(path, newPath, true);
                }
            }
            catch (Exception)
            {

            }

            // An existing asset with the same folder and case-insensitive name is reused, so
            // re-importing overwrites the file but keeps the asset id.
            container = FindResource(folder, name);
            if (container == null)
            {
                AddResource(container = new ImageAsset(folder, name));
            }
            return container;
        }
    }
}
