/*
 * Exports the project's string texts to a two-column Key/Value sheet and imports edited values
 * back by key. DoProcess visits the project name, the map tree with its events and commands, each
 * database list, common events, variables and the strings object in a fixed order, giving each
 * text a key built from its list and position. In export mode AddRow and AddCommandRow append rows
 * to _currentSheet; Import first loads the sheet into _stringMap, whose non-null value switches
 * the same walk into replacing texts whose key is present. Keys depend on positions, so a sheet
 * only fits the project layout it was exported from.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using network;

namespace Creator.Plugins
{
    class TranslatorPlugin
    {
        /// <summary>
        /// Sheet being written during Export; null otherwise.
        /// </summary>
        static ISheet _currentSheet;
        /// <summary>
        /// Key to replacement text while Import runs; its presence is what isImport tests.
        /// </summary>
        static IDictionary<string, string> _stringMap;

        /// <summary>
        /// Uses "Map_{id}" for map names, "Map_{id}_Event_{eventId}" for event names and page
        /// prefixes numbered from 1 for their commands, visiting child maps after each map's
        /// events.
        /// </summary>
        static void ProcessMaps (NekoProject p, IEnumerable<TGameMapStub> lst)
        {
            foreach (var map in lst) {
                map.name = AddRow ("Map_" + map.id, map.name);
                var nm = p.OpenMap (map.id, false, !isImport);
                if (nm != null) {
                    for (int j = 0; j < nm.height; j++) {
                        for (int i = 0; i < nm.width; i++) {
                            var e = nm.events [i, j];
                            if (e != null) {
                                var prefix = $"Map_{nm.id}_Event_{e.id}";
                                e.name = AddRow (prefix ?? "", e.name);
                                int cursor = 1;
                                foreach (TGameMapEventPage page in e.pages) {
                                    var _cursor = 0;
                                    ProcessCommands (p, $"{prefix}_{cursor++}", page.commands, ref _cursor);
                                }
                            }
                        }
                    }
                }
                ProcessMaps (p, map.children);
            }
        }

        /// <summary>
        /// Numbers commands with a counter shared by ref across nested branches, so each command in
        /// a page gets a distinct index; AddCommandRow then keys each listed argument as
        /// "{prefix}_{argument}", for example "Map_3_Event_7_1_0_text".
        /// </summary>
        static void ProcessCommands (NekoProject p, string _prefix, IEnumerable<TGameMapEventCommand> lst, ref int i)
        {
            foreach (var c in lst) {
                {
                    var prefix = $"{_prefix}_{i++}";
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
                    foreach (var branch in c.branches) {
                        ProcessCommands (p, prefix, branch.children, ref i);
                    }
                }
            }
        }
        static bool isImport => _stringMap != null;

        /// <summary>
        /// Writes the header row, then lets DoProcess append one row per non-empty text. There is
        /// no catch, so errors reach the caller after _currentSheet is cleared.
        /// </summary>
        public static void Export (string fileName)
        {
            var p = NekoProject.instance;
            var workbook = new XSSFWorkbook ();
            _currentSheet = workbook.CreateSheet ("Sheet1");
            try {
                var _sheet = _currentSheet.CreateRow (_currentSheet.LastRowNum);
                _sheet.CreateCell (0).SetCellValue ("Key");
                _sheet.CreateCell (1).SetCellValue ("Value");

                DoProcess ();

                using (var stream = File.Create (fileName)) {
                    workbook.Write (stream);
                }
            } finally {
                _currentSheet = null;
            }
        }

        /// <summary>
        /// Row 0 is skipped as the header; later rows with a non-empty key fill _stringMap, and a
        /// repeated key keeps its last value.
        /// </summary>
        public static void Import (string fileName)
        {

            var workbook = WorkbookFactory.Create (fileName);
            _stringMap = new Dictionary<string, string> ();
            try {
                var j = 0;
                foreach (IRow row in workbook.GetSheetAt (0)) {
                    if (j++ != 0) {
                        var key = row.Cells.GetSafe (0, null);
                        var value = row.Cells.GetSafe (1, null);
                        if (key != null && !string.IsNullOrEmpty (key.StringCellValue)) {
                            // A row whose value cell cannot be read is skipped without notice.
                            try {
                                _stringMap [key.StringCellValue] = value.StringCellValue;
                            } catch {
                            }
                        }
                    }
                }

                // Applies the map to the project through the same walk that Export uses.
                DoProcess ();
            } finally {
                _stringMap = null;
            }
        }

        /// <summary>
        /// Key prefixes restart at 0 for each list, giving keys such as "Character_0_{property}";
        /// field variables use "FieldVariable0" with no underscore.
        /// </summary>
        static void DoProcess ()
        {
            var p = NekoProject.instance;
            p.data.name = AddRow ("Name", p.data.name);
            ProcessMaps (p, p.data.maps);
            int lineNumber = 0;
            lineNumber = 0;
            foreach (var character in p.data.characters) {
                ProcessObject ("Character_" + lineNumber++, character);
            }
            lineNumber = 0;
            foreach (var job in p.data.jobs) {
                ProcessObject ("Job_" + lineNumber++, job);
            }
            lineNumber = 0;
            foreach (var item in p.data.items) {
                ProcessObject ("Item_" + lineNumber++, item);
            }
            lineNumber = 0;
            foreach (var monster in p.data.monsters) {
                ProcessObject ("Monster_" + lineNumber++, monster);
            }
            lineNumber = 0;
            foreach (var skill in p.data.skills) {
                ProcessObject ("Skill_" + lineNumber++, skill);
            }
            lineNumber = 0;
            foreach (var animation in p.data.animations) {
                ProcessObject ("Animation_" + lineNumber++, animation);
            }
            lineNumber = 0;
            foreach (var stat in p.data.buffs) {
                ProcessObject ("Buff_" + lineNumber++, stat);
            }
            lineNumber = 0;
            foreach (var collection in p.data.collection) {
                ProcessObject ("Collection_" + lineNumber++, collection);
            }
            lineNumber = 0;
            foreach (var tileset in p.data.tilesets) {
                ProcessObject ("Tilesets_" + lineNumber++, tileset);
            }
            lineNumber = 0;
            // A common event's own strings and its page commands share the prefix
            // "CommonEvent_{n}", so commands become "CommonEvent_{n}_{index}_{argument}".
            foreach (var commEvt in p.data.commonEvents) {
                var _cursor = 0;
                ProcessObject ("CommonEvent_" + lineNumber, commEvt);
                if (commEvt.page != null) {
                    ProcessCommands (p, "CommonEvent_" + lineNumber, commEvt.page.commands, ref _cursor);
                }
                lineNumber++;
            }
            lineNumber = 0;
            foreach (var variable in p.data.variables) {
                ProcessObject ("Variable_" + lineNumber++, variable);
            }
            lineNumber = 0;
            foreach (var fieldVariable in p.data.fieldVariables) {
                ProcessObject ("FieldVariable" + lineNumber++, fieldVariable);
            }
            lineNumber = 0;
            foreach (var worldVariable in p.data.worldVariables) {
                ProcessObject ("WorldVariable_" + lineNumber++, worldVariable);
            }
            ProcessObject ("Strings", p.data.strings);
        }
        /// <summary>
        /// Import replaces value only when its key is in the map and otherwise returns it
        /// unchanged; Export appends the key and value as a new row.
        /// </summary>
        static string AddRow (string key, string value)
        {
            if (isImport) {
                string translated;
                if (_stringMap.TryGetValue (key, out translated)) {
                    value = translated;
                }
            } else {
                var _sheet = _currentSheet.CreateRow (_currentSheet.LastRowNum + 1);
                _sheet.CreateCell (0).SetCellValue (key);
                _sheet.CreateCell (1).SetCellValue (value);
            }
            return value;
        }
        /// <summary>
        /// Export writes an argument only when it holds non-empty text; import sets it only when
        /// its key was in the sheet, converting line breaks to \r\n first for type 0 commands.
        /// </summary>
        static void AddCommandRow (string prefix, TGameMapEventCommand c, string key)
        {
            if (isImport) {
                string value;
                if (_stringMap.TryGetValue (prefix + "_" + key, out value)) {
                    if (c.type == 0) {
                        value = value.Replace ("\n", "\r\n");
                    }
                    c.SetArg (key, value);
                }
            } else {
                var value = c.GetArg<string> (key, null);
                if (!string.IsNullOrEmpty (value)) {
                    AddRow (prefix + "_" + key, value);
                }
            }
        }
        /// <summary>
        /// Handles only the object's own string properties, skipping names containing ID or
        /// Formula; lists and other types are not entered. Empty strings are left out of the
        /// export, while import passes every matching property through AddRow, which keeps values
        /// whose key is absent.
        /// </summary>
        static void ProcessObject (string prefix, object o)
        {
            if (o == null) {
                return;
            }
            var ty = o.GetType ();
            var ps = ty.GetProperties ();
            foreach (var pro in ps) {
                if (pro.PropertyType == typeof(string) && !pro.Name.Contains ("ID") && !pro.Name.Contains ("Formula")) {
                    var orginal = (string)pro.GetValue (o);
                    if (isImport || !string.IsNullOrEmpty (orginal)) {
                        pro.SetValue (o, AddRow (prefix + "_" + pro.Name, (string)pro.GetValue (o)));
                    }
                }
            }
        }
    }
}
