/*
 * Moves the project's database records between the live NekoProject data and an .xlsx sheet, one
 * row per record and one column per property. Export creates a header row, DoProcessLine walks the
 * chosen list while the per-property helpers fill keyDic (column name to one string per record),
 * and the grid is then written row by row. Import does the reverse: it loads every column into
 * _stringDic, whose non-null value switches all helpers into import mode, and the same walk writes
 * cell values back into the objects through reflection. The key/value helpers (AddRow,
 * ProcessObject, ProcessObjectList, ProcessMaps) write one key and value per sheet row instead.
 * Because the mode and the sheet live in static fields, only one Export or Import may run at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using network;
using System.Linq;

namespace Creator.Plugins
{
    class DataPlugin
    {
        /// <summary>
        /// Selects which project list Export, Import and DoProcessLine walk; its name also titles
        /// the exported sheet.
        /// </summary>
        public enum NekoDataBaseType
        {
            Character,
            Job,
            Item,
            Monster,
            Skill,
            Animation,
            Stats,
            Collection,
        }
        /// <summary>
        /// Sheet being written during Export; AddRow and DoProcessLine append rows to it, so it
        /// must be set before either runs in export mode.
        /// </summary>
        static ISheet _currentSheet;
        /// <summary>
        /// Column name to per-record cell strings read by Import; while it is non-null every helper
        /// runs in import mode, and Import resets it to null in finally.
        /// </summary>
        static IDictionary<string, string[]> _stringDic;
        /// <summary>
        /// Column name to per-record values collected during Export, each array indexed by the
        /// record's position in its list; the order of its entries fixes the column order of both
        /// the header and the data rows.
        /// </summary>
        static IDictionary<string, string[]> keyDic;

        /// <summary>
        /// Walks the map tree depth first, emitting a key/value row for each map name, each event
        /// name and each event's commands; events are found by scanning every grid cell of the
        /// opened map.
        /// </summary>
        static void ProcessMaps (NekoProject p, IEnumerable<TGameMapStub> lst)
        {
            foreach (var map in lst) {
                map.name = AddRow ("Map_" + map.id, map.name);
                var nm = p.OpenMap (map.id, false, !isImport);
                // The opened map may be null, in which case only the map name and its children are
                // processed.
                if (nm != null) {
                    for (int j = 0; j < nm.height; j++) {
                        for (int i = 0; i < nm.width; i++) {
                            var e = nm.events [i, j];
                            if (e != null) {
                                var prefix = $"Map_{nm.id}_Event_{e.id}";
                                e.name = AddRow (prefix ?? "", e.name);
                                // Pages are numbered from 1 and each page restarts the command
                                // counter at 0, so page prefixes read
                                // "Map_{map}_Event_{event}_{page}".
                                int cursor = 1;
                                foreach (TGameMapEventPage page in e.pages) {
                                    var _cursor = 0;
                                    ProcessCommands (p, $"{prefix}_{cursor++}", page.commands, ref _cursor);
                                }
                            }
                        }
                    }
                }
                // Child maps are processed after the parent's events, through this same method.
                ProcessMaps (p, map.children);
            }
        }

        /// <summary>
        /// Gives each command a key built from _prefix and the counter i, which is passed by ref so
        /// commands nested in branches continue the same numbering. Example with _prefix
        /// "Map_3_Event_7_1" and i = 0: the first command gets "Map_3_Event_7_1_0" and i becomes 1,
        /// its first branch child gets "Map_3_Event_7_1_0_1" (i = 2), and the next top-level
        /// command gets "Map_3_Event_7_1_2".
        /// </summary>
        static void ProcessCommands (NekoProject p, string _prefix, IEnumerable<TGameMapEventCommand> lst, ref int i)
        {
            foreach (var c in lst) {
                {
                    var prefix = $"{_prefix}_{i++}";
                    // Types 0, 66 and 70 use the "text" argument, type 1 the four "selection"
                    // arguments, and types 81, 88, 92 and 95 the "name" argument; any other type
                    // only has its branches walked.
                    switch (c.type) {
                    case 0:
                        AddCommandRow (prefix, c, "text");
                        break;
                    case 1:
                        AddCommandRow (prefix, c, "selection1");
                        AddCommandRow (prefix, c, "selection2");
                        AddCommandRow (prefix, c, "selection3");
                        AddCommandRow (prefix, c, "selection4");
                        break;
                    case 66:
                        AddCommandRow (prefix, c, "text");
                        break;
                    case 70:
                        AddCommandRow (prefix, c, "text");
                        break;
                    case 88:
                        AddCommandRow (prefix, c, "name");
                        break;
                    case 92:
                        AddCommandRow (prefix, c, "name");
                        break;
                    case 81:
                    case 95:
                        AddCommandRow (prefix, c, "name");
                        break;
                    }
                    // Branches are walked after the command itself, so a parent always takes its
                    // index before its children.
                    foreach (var branch in c.branches) {
                        ProcessCommands (p, prefix, branch.children, ref i);
                    }
                }
            }
        }
        /// <summary>
        /// Mode flag for every helper: true exactly while Import holds a dictionary in _stringDic.
        /// </summary>
        static bool isImport => _stringDic != null;

        /// <summary>
        /// Writes the list selected by type to fileName as a single sheet. The header row is
        /// created first but filled last, because column names are only known after DoProcessLine
        /// has filled keyDic.
        /// </summary>
        public static void Export (string fileName, NekoDataBaseType type)
        {
            var p = NekoProject.instance;
            var workbook = new XSSFWorkbook ();
            _currentSheet = workbook.CreateSheet (type.ToString ());
            try {
                keyDic = new Dictionary<string, string[]> ();
                // On a new sheet this is row 0, so record rows created later start at 1.
                var r = _currentSheet.CreateRow (_currentSheet.LastRowNum);

                DoProcessLine (type);
                // Header cells follow the same keyDic enumeration that DoProcessLine used for the
                // data rows, so each name sits above its own values.
                var list = keyDic.ToList ();
                for (int i = 0; i < keyDic.Count; i++) {
                    r.CreateCell (i).SetCellValue (list[i].Key);
                }                
                using (var stream = File.Create (fileName)) {
                    workbook.Write (stream);
                }
            } catch (System.Exception e) {
                MessageBox.Show ("Export Error! " + e.Message);
            } finally {
                // Clearing the shared fields leaves the class ready for the next call even after
                // an error.
                _currentSheet = null;
                keyDic = null;
            }
        }

        /// <summary>
        /// Reads the first sheet of fileName, where row 0 holds column names and rows 1..LastRowNum
        /// hold one record each, and applies it to the list selected by type. The workbook is
        /// opened before the try, so a missing or unreadable file throws to the caller instead of
        /// showing a message box.
        /// </summary>
        public static void Import (string fileName, NekoDataBaseType type)
        {
            var workbook = WorkbookFactory.Create (fileName);
            _stringDic = new Dictionary<string, string[]> ();
            try {
                var sheet = workbook.GetSheetAt (0);
                // Data row i is stored at index i - 1 of each column array, which has LastRowNum
                // slots; with a header and three records LastRowNum is 3 and the records land at
                // 0, 1 and 2.
                for (var i = 1; i <= sheet.LastRowNum; i++) {
                    for (var j = 0; j < sheet.GetRow (0).Cells.Count; j++) {
                        var key = sheet.GetRow (0)?.GetCell (j);
                        var row = sheet.GetRow (i)?.GetCell (j);
                        // Columns with an empty header cell are ignored.
                        if (key != null && !string.IsNullOrEmpty (key.StringCellValue)) {
                            if (!_stringDic.ContainsKey (key.StringCellValue)) {
                                _stringDic.Add (key.StringCellValue, new string[sheet.LastRowNum]);
                            }
                            try {
                                string id = "";
                                // Image and icon columns hold "folder\name" as written by AddRowN
                                // on export; the text is split at the backslash and resolved back
                                // to a resource id, or left empty when no resource matches.
                                if (key.StringCellValue.Contains("imageID") || key.StringCellValue.Contains("iconID"))
                                {
                                    string[] infos = row.ToString().Split(new string[] { "\\" }, System.StringSplitOptions.None);
                                    var res = NekoProject.instance.GetResourceByName(infos[0], infos[1]);
                                    id = res == null ? "" : res.id;
                                }
                                // A missing cell becomes "", a formula cell contributes its cached
                                // string result, and other cells use the resolved id when there is
                                // one or else their displayed text.
                                _stringDic[key.StringCellValue][i - 1] = row == null ? "" : row.CellType == CellType.Formula ? row.StringCellValue : (id != "" ? id : row.ToString());
                            } catch {
                                System.Console.WriteLine("Import Error");
                            }
                        }
                    }
                }
                // With _stringDic filled, the walk now copies sheet values into the objects
                // instead of building rows.
                DoProcessLine (type);
            } catch (System.Exception e) {
                MessageBox.Show ("Import Error! " + e.Message);
            } finally {
                _stringDic = null;
                keyDic = null;
            }
        }

        /// <summary>
        /// Walks the same lists as DoProcessLine but through the key/value helpers, giving each
        /// record a prefix such as "Item_0", "Item_1" in list order.
        /// </summary>
        static void DoProcess (NekoDataBaseType type)
        {
            var p = NekoProject.instance;
            var lineNumber = 0;
            switch (type) {
            case NekoDataBaseType.Character: {
                    foreach (var character in p.data.characters) {
                        ProcessObject ("Character_" + lineNumber++, character);
                    }
                    break;
                }
            case NekoDataBaseType.Job: {
                    foreach (var job in p.data.jobs) {
                        ProcessObject ("Job_" + lineNumber++, job);
                    }
                    break;
                }
            case NekoDataBaseType.Item: {
                    foreach (var item in p.data.items) {
                        ProcessObject ("Item_" + lineNumber++, item);
                    }
                    break;
                }
            case NekoDataBaseType.Monster: {
                    foreach (var monster in p.data.monsters) {
                        ProcessObject ("Monster_" + lineNumber++, monster);
                    }
                    break;
                }
            case NekoDataBaseType.Skill: {
                    foreach (var skill in p.data.skills) {
                        ProcessObject ("Skill_" + lineNumber++, skill);
                    }
                    break;
                }
            case NekoDataBaseType.Animation: {
                    foreach (var animation in p.data.animations) {
                        ProcessObject ("Animation_" + lineNumber++, animation);
                    }
                    break;
                }
            case NekoDataBaseType.Stats: {
                    foreach (var stat in p.data.buffs) {
                        ProcessObject ("Buff_" + lineNumber++, stat);
                    }
                    break;
                }
            case NekoDataBaseType.Collection: {
                    foreach (var collection in p.data.achievements) {
                        ProcessObject ("Achievement_" + lineNumber++, collection);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Visits every record of the selected list with its zero-based position as cursor and the
        /// list size, so the helpers can address one column slot per record. In export mode it also
        /// creates one sheet row per record before processing it, then copies keyDic into those
        /// rows column by column.
        /// </summary>
        static void DoProcessLine (NekoDataBaseType type)
        {
            var p = NekoProject.instance;
            var lineNumber = 0;
            switch (type) {
            case NekoDataBaseType.Character: {
                    foreach (var character in p.data.characters) {
                        if (!isImport) {
                            // Rows are appended after the last one, so record n ends up on sheet
                            // row n + 1 below the header.
                            _currentSheet.CreateRow (_currentSheet.LastRowNum + 1);
                        }

                        ProcessObjectLine ("Character_" + lineNumber, character, lineNumber, p.data.characters.Count);
                        lineNumber++;
                    }
                    break;
                }
            case NekoDataBaseType.Job: {
                    foreach (var job in p.data.jobs) {
                        if (!isImport) {
                            _currentSheet.CreateRow (_currentSheet.LastRowNum + 1);
                        }

                        ProcessObjectLine ("Job_" + lineNumber, job, lineNumber, p.data.jobs.Count);
                        lineNumber++;
                    }
                    break;
                }
            case NekoDataBaseType.Item: {
                    foreach (var item in p.data.items) {
                        if (!isImport) {
                            _currentSheet.CreateRow (_currentSheet.LastRowNum + 1);
                        }
                        ProcessObjectLine ("Item_" + lineNumber, item, lineNumber, p.data.items.Count);
                        lineNumber++;
                    }
                    break;
                }
            case NekoDataBaseType.Monster: {
                    foreach (var monster in p.data.monsters) {
                        if (!isImport) {
                            _currentSheet.CreateRow (_currentSheet.LastRowNum + 1);
                        }

                        ProcessObjectLine ("Monster_" + lineNumber, monster, lineNumber, p.data.monsters.Count);
                        lineNumber++;
                    }
                    break;
                }
            case NekoDataBaseType.Skill: {
                    foreach (var skill in p.data.skills) {
                        if (!isImport) {
                            _currentSheet.CreateRow (_currentSheet.LastRowNum + 1);
                        }

                        ProcessObjectLine ("Skill_" + lineNumber, skill, lineNumber, p.data.skills.Count);
                        lineNumber++;
                    }
                    break;
                }
            case NekoDataBaseType.Animation: {
                    foreach (var animation in p.data.animations) {
                        if (!isImport) {
                            _currentSheet.CreateRow (_currentSheet.LastRowNum + 1);
                        }

                        ProcessObjectLine ("Animation_" + lineNumber, animation, lineNumber, p.data.animations.Count);
                        lineNumber++;
                    }
                    break;
                }
            case NekoDataBaseType.Stats: {
                    foreach (var stat in p.data.buffs) {
                        if (!isImport) {
                            _currentSheet.CreateRow (_currentSheet.LastRowNum + 1);
                        }

                        ProcessObjectLine ("Buff_" + lineNumber, stat, lineNumber, p.data.buffs.Count);
                        lineNumber++;
                    }
                    break;
                }
            case NekoDataBaseType.Collection: {
                    foreach (var collection in p.data.collection) {
                        if (!isImport) {
                            _currentSheet.CreateRow (_currentSheet.LastRowNum + 1);
                        }

                        ProcessObjectLine ("Collection_" + lineNumber, collection, lineNumber, p.data.collection.Count);
                        lineNumber++;
                    }
                    break;
                }
            }

            // Fills the rows created above: sheet row i takes slot i - 1 of every keyDic column,
            // columns numbered in dictionary order from 0. For three records, rows 1 to 3 read
            // slots 0 to 2.
            if (!isImport) {
                for (int i = 1; i < _currentSheet.LastRowNum + 1; i++) {
                    var j = 0;
                    foreach (var name in keyDic) {
                        _currentSheet.GetRow (i).CreateCell (j).SetCellValue (name.Value [i - 1]);
                        j++;
                    }
                }
            }
        }
        /// <summary>
        /// Key/value form: in export mode appends a row with the key in column 0 and the value in
        /// column 1; in import mode it writes nothing and returns value unchanged.
        /// </summary>
        static string AddRow (string key, string value)
        {
            if (!isImport) {
                var _sheet = _currentSheet.CreateRow (_currentSheet.LastRowNum + 1);
                _sheet.CreateCell (0).SetCellValue (key);
                _sheet.CreateCell (1).SetCellValue (value);
            }

            return value;
        }
        /// <summary>
        /// Column form: key names the column and cursor the record slot, with size being the record
        /// count used to create the column.
        /// </summary>
        static string AddRowN (string key, string value, int cursor, int size)
        {
            if (isImport) {
                // A sheet value replaces the current one only when the column exists, the slot
                // exists and the cell was not empty; otherwise the object's value stays.
                value = _stringDic.ContainsKey (key) && (cursor < _stringDic [key].Length) && !string.IsNullOrEmpty (_stringDic [key] [cursor]) ? _stringDic [key] [cursor] : value;
                // Only columns named exactly memo or desc get their line breaks turned into \r\n.
                if (key == "memo" || key == "desc") {
                    value = value.Replace ("\n", "\r\n");
                }
            } else {
                if (!keyDic.ContainsKey (key)) {
                    // New columns start with size empty strings, so records that never set this
                    // property export as blank cells.
                    keyDic[key] = Enumerable.Repeat("", size).ToArray();
                }
                if (!string.IsNullOrEmpty (value)) {
                   	// Image and icon ids are exported as the resource's folder and name joined by
                   	// a backslash, "folder\name", or "" when the id matches no resource; Import
                   	// reverses this.
                   	if (key.Contains("imageID") || key.Contains("iconID"))
					{
                        var res = NekoProject.instance.GetResource(value.ToString());
                        keyDic[key][cursor] = res == null ? "" : res.data?.folder + "\\" + res.data?.name;
                    }
                    else
                    {
                        keyDic[key][cursor] = value;
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// Handles one element of a number list whose elements share a single cell as
        /// comma-separated text. arrayCursor is the element's position, and values, passed by ref,
        /// keeps the split cell across calls for the same list.
        /// </summary>
        static string AddRowArray (string key, string value, int cursor, int size, int arrayCursor, ref string[] values)
        {
            if (isImport) {
                // The cell is split only while values is still all null, the state
                // ProcessObjectListLine creates it in; for cell "3,5" the first call sets values
                // to ["3","5"] and later elements reuse it.
                if (values.FirstOrDefault (x => x != null) == null && _stringDic.ContainsKey (key)) {
                    values = (cursor < _stringDic [key].Length ? _stringDic [key] [cursor]?.ToString ().Split (new []{ ',' }) : null) ?? values;
                }
                // An element keeps its current value when its slot is null, and gets "" when its
                // position is past the end of values.
                value = (arrayCursor >= 0 && arrayCursor < values.Length) ? values [arrayCursor] ?? value : "";
            } else {
                if (!keyDic.ContainsKey (key)) {
                    // Slots start as null and appending to null yields just the new text, so list
                    // [3, 5] gives "3," then "3,5,", whose trailing comma ProcessObjectListLine
                    // removes.
                    keyDic.Add (key, new string[size]);
                }
                if (!string.IsNullOrEmpty (value)) {
                    keyDic [key] [cursor] += value + ",";
                }
            }
            return value;
        }
        static void AddCommandRow (string prefix, TGameMapEventCommand c, string key)
        {
        }

        /// <summary>
        /// True only for properties declared as List&lt;T&gt;; arrays and other collection types
        /// are handled as plain values.
        /// </summary>
        static bool IsObjectList (PropertyInfo proInfo)
        {
            var type = proInfo.PropertyType;
            if (type.IsGenericType && type.GetGenericTypeDefinition () == typeof (System.Collections.Generic.List<>)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Key/value form of a list property. Number elements get keys "{prefix}_{list}_{i}",
        /// object elements get one key per property, "{prefix}_{list}_{i}_{property}", and nested
        /// List&lt;T&gt; properties recurse with "{prefix}_{list}_{i}" as their prefix.
        /// </summary>
        static void ProcessObjectList (string prefix, PropertyInfo pInfo, object o)
        {
            var objList = pInfo.GetValue (o) as System.Collections.IList;
            System.Collections.IList valList = null;
            var i = 0;
            foreach (var obj in objList) {
                var type = obj.GetType ();
                var pros = type.GetProperties ();
                // An element with no public properties is treated as a number; the first such
                // element picks the list type, and any other kind of value ends the loop.
                if (pros.Length == 0) {
                    if (valList == null) {
                        if (type == typeof(int)) {
                            valList = new List<int> (objList.Count);
                        } else if (type == typeof(long)) {
                            valList = new List<long> (objList.Count);
                        } else if (type == typeof(float)) {
                            valList = new List<float> (objList.Count);
                        } else if (type == typeof(double)) {
                            valList = new List<double> (objList.Count);
                        } else {
                            break;
                        }
                    }
                    valList.Add (Convert.ChangeType (AddRow ($"{prefix}_{pInfo.Name}_{i}", obj.ToString ()), type));
                }
                foreach (var pro in pros) {
                    var value = pro.GetValue (obj);
                    if (IsObjectList(pro)) {
                        ProcessObjectList($"{prefix}_{pInfo.Name}_{i}", pro, obj);
                    } else if (value != null) {
                        pro.SetValue (obj, Convert.ChangeType (AddRow ($"{prefix}_{pInfo.Name}_{i}_{pro.Name}", value.ToString ()), pro.PropertyType));
                    }
                }

                i++;
            }
            // Converted numbers are copied back by index because the boxed values in objList
            // cannot be changed in place.
            if (valList != null) {
                for (int j = 0; j < objList.Count; j++) {
                    objList [j] = valList [j];
                }
            }
        }

        /// <summary>
        /// Column form of a list property for the record at cursor. Number lists go into one column
        /// named after the property as comma-separated text; object lists get a column per element
        /// property, "{list}_{i}_{property}".
        /// </summary>
        static void ProcessObjectListLine (string prefix, PropertyInfo pInfo, object o, int cursor, int size)
        {
            var objList = pInfo.GetValue (o) as System.Collections.IList;
            System.Collections.IList valList = null;
            string[] valArray = null;
            var i = 0;
			// Skip traits
			if (pInfo.Name == "traits")
			{
				return;
			}
			// Commands are sized by a separate commandCount column: export records the list
			// length, and import appends new default instances of the element type until the list
			// reaches that count. The list is never shortened.
			if (pInfo.Name == "commands")
			{
				if (!isImport)
				{
					AddRowN($"commandCount", objList.Count.ToString(), cursor, size);
				}
				else
				{
					var count = Convert.ToInt32(AddRowN($"commandCount", objList.Count.ToString(), cursor, size));
					var type = pInfo.PropertyType.GetGenericArguments().Single();
					for (var _i = objList.Count; _i < count; _i++)
					{
						objList.Add(Activator.CreateInstance(type));
					}
				}
			}
            foreach (var obj in objList) {
                var type = obj.GetType ();
                var pros = type.GetProperties ();
                if (pros.Length == 0) {
                    if (valList == null) {
                        if (type == typeof(int)) {
                            valList = new List<int> (objList.Count);
                        } else if (type == typeof(long)) {
                            valList = new List<long> (objList.Count);
                        } else if (type == typeof(float)) {
                            valList = new List<float> (objList.Count);
                        } else if (type == typeof(double)) {
                            valList = new List<double> (objList.Count);
                        } else {
                            break;
                        }
                        // Sized to the list and all null, which tells AddRowArray to split the
                        // cell on its first call.
                        valArray = new string[objList.Count];
                    }
                    valList.Add (Convert.ChangeType (AddRowArray ($"{pInfo.Name}", obj.ToString (), cursor, size, i, ref valArray), type));
                }
                foreach (var pro in pros) {
                    var value = pro.GetValue (obj);
                    // Nested lists are not written as columns; reaching one ends processing of
                    // this whole list, including any later elements.
                    if (IsObjectList(pro)) {
                        return;
                    } else if (value != null) {
                        pro.SetValue (obj, Convert.ChangeType (AddRowN ($"{pInfo.Name}_{i}_{pro.Name}", value.ToString (), cursor, size), pro.PropertyType));
                    }
                }
                i++;
            }

            if (valList != null) {
                if (isImport) {
                    for (int j = 0; j < objList.Count; j++) {
                        objList [j] = valList [j];
                    }
                } else {
                    // Removes the trailing comma AddRowArray leaves, turning "3,5," into "3,5".
                    keyDic[pInfo.Name][cursor] = keyDic[pInfo.Name][cursor].Remove (keyDic [pInfo.Name] [cursor].Length - 1);
                }
            }
        }
        /// <summary>
        /// Key/value form of one record: every non-null property becomes a key
        /// "{prefix}_{property}", except string properties whose name contains imageID; list
        /// properties go through ProcessObjectList and other values are written back after
        /// conversion to the property type.
        /// </summary>
        static void ProcessObject (string prefix, object o)
        {
            var ty = o.GetType ();
            var ps = ty.GetProperties ();
            foreach (var pro in ps) {
                if (pro.PropertyType == typeof(string) && pro.Name.Contains("imageID"))
                {
                    continue;
                }
                var value = pro.GetValue (o);
                if (value != null) {
                    if (IsObjectList(pro)) {
                        ProcessObjectList (prefix, pro, o);
                    } else {
                        if (pro.Name.Contains ("memo")) {
                            value.ToString ().Replace ("\n", "\r\n");
                        }
                        pro.SetValue (o, Convert.ChangeType (AddRow (prefix + "_" + pro.Name, value.ToString ()), pro.PropertyType));
                    }
                }
            }
        }

        /// <summary>
        /// Column form of one record: each non-null property is read or written in the column named
        /// after the property at slot cursor, so all records of a list share the same columns. A
        /// property whose value is null is skipped in both directions, so Import cannot fill it.
        /// </summary>
        static void ProcessObjectLine (string prefix, object o, int cursor, int size)
        {
            var ty = o.GetType ();
            var ps = ty.GetProperties ();
            var i = 0;
            foreach (var pro in ps) {
                var value = pro.GetValue (o);
                if (value != null) {
                    if (IsObjectList (pro)) {
                        ProcessObjectListLine (prefix, pro, o, cursor, size);
                    } else {
                        // Values travel as strings and are converted back with Convert.ChangeType,
                        // so a cell must parse as the property's type.
                        pro.SetValue (o, Convert.ChangeType (AddRowN (pro.Name ?? "", value.ToString (), cursor, size), pro.PropertyType));
                        i++;
                    }
                }
            }
        }
    }
}
