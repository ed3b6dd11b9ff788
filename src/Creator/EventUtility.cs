/*
 * Turns event commands and skill traits from the game project into one-line, readable descriptions
 * for the editor. GetDesc switches on the numeric command type, and GetTraitDesc switches on the
 * string "type" argument. Both read every setting through GetArg with a default, so a missing
 * argument shows as its default instead of failing. IDs are turned into text by the Get…Name
 * helpers, which look the record up in the project data and prefix it like "#007:". When the open
 * project's gameType is 1, UseMapTargetStr appends the command's target-player selectors.
 * Localized templates come from Strings and are filled with string.Format, so each template's
 * placeholders must line up with the arguments passed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Commons;
using Commons.Server.Component.Skill;
using Creator.Properties;
using network;

namespace Creator {
    /// <summary>
    /// Holds only static helpers and extension methods and keeps no state of its own; lookups read
    /// either the project passed in or NekoProject.instance.data at the moment of the call.
    /// </summary>
    public static class EventUtility {
        #region GetName

        /// <summary>
        /// Returns null when GetSafe finds no variable with this ID. Otherwise it returns the
        /// zero-padded ID followed by the name, with "-" in place of a null or empty name. ID 7
        /// named Gold gives "#007:Gold", and an unnamed ID 1234 gives "#1234:-", because the 000
        /// pattern only sets a minimum width. Without a project argument, the open project's data
        /// is used.
        /// </summary>
        public static string GetVarName(int id, TGameProject tproject = null) {
            if (tproject == null)
                tproject = NekoProject.instance.data;

            var result = tproject.variables.GetSafe(id);
            if (result == null)
                return null;
            return string.Format("#{0:000}:", id) +
                   (result.name != null && result.name.Length > 0 ? result.name : "-");
        }

        /// <summary>
        /// Same output format as GetVarName, but resolved against fieldVariables. That table is
        /// separate from plain and world variables, so one number can name a different entry in
        /// each.
        /// </summary>
        public static string GetFieldVarName(int id, TGameProject tproject = null) {
            if (tproject == null)
                tproject = NekoProject.instance.data;

            var result = tproject.fieldVariables.GetSafe(id);
            if (result == null)
                return null;
            return string.Format("#{0:000}:", id) +
                   (result.name != null && result.name.Length > 0 ? result.name : "-");
        }

        public static string GetWorldVarName(int id, TGameProject tproject = null) {
            if (tproject == null)
                tproject = NekoProject.instance.data;

            var result = tproject.worldVariables.GetSafe(id);
            if (result == null)
                return null;
            return string.Format("#{0:000}:", id) +
                   (result.name != null && result.name.Length > 0 ? result.name : "-");
        }

        /// <summary>
        /// The item, job, monster, skill, status, common event, character and animation helpers
        /// below repeat GetVarName's pattern over their own tables. A null result means the ID was
        /// not found, and when that null is passed to string.Format it fills its slot with an empty
        /// string.
        /// </summary>
        public static string GetItemName(int id, TGameProject tproject = null) {
            if (tproject == null)
                tproject = NekoProject.instance.data;

            var result = tproject.items.GetSafe(id);
            if (result == null)
                return null;
            return string.Format("#{0:000}:", id) + (result.name != null && result.name.Length > 0 ? result.name : "-");
        }

        public static string GetJobName(int id, TGameProject tproject = null) {
            if (tproject == null)
                tproject = NekoProject.instance.data;

            var result = tproject.jobs.GetSafe(id);
            if (result == null)
                return null;
            return string.Format("#{0:000}:", id) + (result.name != null && result.name.Length > 0 ? result.name : "-");
        }

        public static string GetMonsterName(int id, TGameProject tproject = null) {
            if (tproject == null)
                tproject = NekoProject.instance.data;

            var result = tproject.monsters.GetSafe(id);
            if (result == null)
                return null;
            return string.Format("#{0:000}:", id) + (result.name != null && result.name.Length > 0 ? result.name : "-");
        }

        /// <summary>
        /// Unlike the other helpers, map names get no "#id:" prefix, and the lookup goes through
        /// GetMapRecursive instead of a GetSafe table read. A missing map still returns null.
        /// </summary>
        public static string GetMapName(int id, TGameProject tproject = null) {
            if (tproject == null)
                tproject = NekoProject.instance.data;

            var result = tproject.GetMapRecursive(id);
            if (result == null)
                return null;
            return result.name != null && result.name.Length > 0 ? result.name : "-";
        }

        public static string GetSkillName(int id, TGameProject tproject = null) {
            if (tproject == null)
                tproject = NekoProject.instance.data;

            var result = tproject.skills.GetSafe(id);
            if (result == null)
                return null;
            return string.Format("#{0:000}:", id) + (result.name != null && result.name.Length > 0 ? result.name : "-");
        }

        public static string GetStatusName(int id, TGameProject tproject = null) {
            if (tproject == null)
                tproject = NekoProject.instance.data;

            var result = tproject.buffs.GetSafe(id);
            if (result == null)
                return null;
            return string.Format("#{0:000}:", id) + (result.name != null && result.name.Length > 0 ? result.name : "-");
        }

        public static string GetCommonEventName(int id, TGameProject tproject = null) {
            if (tproject == null)
                tproject = NekoProject.instance.data;

            var result = tproject.commonEvents.GetSafe(id);
            if (result == null)
                return null;
            return string.Format("#{0:000}:", id) + (result.name != null && result.name.Length > 0 ? result.name : "-");
        }

        public static string GetCharacterName(int id, TGameProject tproject = null) {
            if (tproject == null)
                tproject = NekoProject.instance.data;

            var result = tproject.characters.GetSafe(id);
            if (result == null)
                return null;
            return string.Format("#{0:000}:", id) + (result.name != null && result.name.Length > 0 ? result.name : "-");
        }

        public static string GetAniName(int id, TGameProject tproject = null) {
            if (tproject == null)
                tproject = NekoProject.instance.data;

            var result = tproject.animations.GetSafe(id);
            if (result == null)
                return null;
            return string.Format("#{0:000}:", id) + (result.name != null && result.name.Length > 0 ? result.name : "-");
        }

        /// <summary>
        /// Self switch indexes 0 to 3 show as the letters A to D. Any other index, including a
        /// negative one, falls back to its number, so 5 shows as "5".
        /// </summary>
        public static string GetSelfSwitchName(int id) {
            switch (id) {
                case 0:
                    return "A";
                case 1:
                    return "B";
                case 2:
                    return "C";
                case 3:
                    return "D";
                default:
                    return id.ToString();
            }
        }

        #endregion

        #region GetStr - Skill

        /// <summary>
        /// Builds the description of one trait entry. The trait kind is the string argument "type",
        /// not c.type. A missing type, or one that matches no case, falls back to the command's own
        /// ToString. Name lookups use tproject, so a trait can be described against a project other
        /// than the open one.
        /// </summary>
        public static string GetTraitDesc(this TGameMapEventCommand c, TGameProject tproject = null) {
            if (tproject == null)
                tproject = NekoProject.instance.data;
            // A null here covers both a missing argument and a stored null; both take the ToString
            // fallback.
            var type = c.GetArg("type", (string) null);

            if (type == null) return c.ToString();

            switch (type) {
                #region Skill

                case "addStat":
                {
                    // Assembled in three pieces: an optional item-level prefix, a stat label, then
                    // an amount whose format depends on addStatMethod. Example: item level 3, no
                    // percent argument, stat STR, method 0, amount 15 gives "[Item +3] " +
                    // Trait_SetStat + "STR +15%". An item level of 0 or below adds no prefix.
                    var itemlevel = c.GetArg("addStatItemLevel", 0);
                    var itemStr = "";
                    var basestat = c.GetArg("addStatBaseType", "0");
                    var percent = c.GetArg("percent", (string) null);

                    if (itemlevel > 0)
                        itemStr = string.Format("[Item +{0}] ", itemlevel);

                    // Only the presence of a "percent" argument matters here; its value is never
                    // read. With percent present, base type "0" picks the job-stat label and "2"
                    // picks the item-stat label. Every other combination, including a missing
                    // percent, uses the plain stat label.
                    if (percent != null && basestat == "0")
                        itemStr += Strings.Trait_SetJobStat + c.GetArg("addStatType", (string) null);
                    else if (percent != null && basestat == "2")
                        itemStr += Strings.Trait_SetItemStat + c.GetArg("addStatType", (string) null);
                    else
                        itemStr += Strings.Trait_SetStat + c.GetArg("addStatType", (string) null);

                    // Methods 0 and 2 add an explicit "+" for amounts of zero or more, because n0
                    // prints a sign only for negatives: -5 gives " -5%" and 0 gives " +0%".
                    // Methods 1 and 3 are multipliers shown with "*". n0 rounds to a whole number
                    // and groups digits with the current culture's separator, so 1234.6 shows as
                    // "1,235" in English. Any other method value appends no amount.
                    var amtmethod = c.GetArg("addStatMethod", 0);

                    if (amtmethod == 0) {
                        var pf = c.GetArg("addStatAmount0", 0f);
                        itemStr += string.Format(" {0}{1:n0}%", pf < 0 ? "" : "+", pf);
                    } else if (amtmethod == 1)
                        itemStr += string.Format(" *{0:n0}%", c.GetArg("addStatAmount1", 0f));
                    else if (amtmethod == 2) {
                        var n = c.GetArg("addStatAmount2", 0f);
                        itemStr += string.Format(" {0}{1:n0}", n < 0 ? "" : "+", n);
                    } else if (amtmethod == 3)
                        itemStr += string.Format(" *{0:n0}", c.GetArg("addStatAmount3", 0f));

                    return itemStr;
                }
                // Skill, status and common event names are resolved through the same tproject as
                // the trait. An unknown ID leaves an empty slot, because the name helper returns
                // null.
                case "addSkill":
                    return string.Format(Strings.Trait_AddSkill,
                        GetSkillName(c.GetArg("addSkillID", 0), tproject));
                case "removeSkill":
                    return string.Format(Strings.Trait_RemoveSkill,
                        GetSkillName(c.GetArg("removeSkillID", 0), tproject));
                // healHPMethod 0 picks the percent template with healHPAmount0; any other value
                // picks the fixed template with healHPAmount1. healMP below follows the same rule
                // with its own argument names.
                case "healHP":
                    if (c.GetArg("healHPMethod", 0) == 0)
                        return string.Format(Strings.Trait_HealHP_Percent, c.GetArg("healHPAmount0", 0));
                    else
                        return string.Format(Strings.Trait_HealHP_Fixed, c.GetArg("healHPAmount1", 0));
                case "healMP":
                    if (c.GetArg("healMPMethod", 0) == 0)
                        return string.Format(Strings.Trait_HealMP_Percent, c.GetArg("healMPAmount0", 0));
                    else
                        return string.Format(Strings.Trait_HealMP_Fixed, c.GetArg("healMPAmount1", 0));
                case "addStatus":
                    return string.Format(Strings.Trait_AddStatus,
                        GetStatusName(c.GetArg("addStatusID", 0), tproject), c.GetArg("addStatusPercent", 0));
                case "removeStatus":
                    return string.Format(Strings.Trait_RemoveStatus,
                        GetStatusName(c.GetArg("removeStatusID", 0), tproject), c.GetArg("removeStatusPercent", 0));
                // The last placeholder says where the handler runs. The ScriptClient flag set to
                // true picks the client label; false or missing picks the server label. The three
                // trigger traits differ only in their argument prefix.
                case "whenUsing":
                    return string.Format(Strings.Trait_WhenUsing,
                        GetCommonEventName(c.GetArg("whenUsingID", 0), tproject),
                        c.GetArg("whenUsingScriptClient", false) ? Strings.Trait_CheckClient : Strings.Trait_CheckServer);
                case "whenUnequip":
                    return string.Format(Strings.Trait_WhenUnequip,
                        GetCommonEventName(c.GetArg("whenUnequipID", 0), tproject),
                        c.GetArg("whenUnequipScriptClient", false) ? Strings.Trait_CheckClient : Strings.Trait_CheckServer);
                case "whenDead":
                    return string.Format(Strings.Trait_WhenDead,
                        GetCommonEventName(c.GetArg("whenDeadID", 0), tproject),
                        c.GetArg("whenDeadScriptClient", false) ? Strings.Trait_CheckClient : Strings.Trait_CheckServer);
                // Shows only how many jobs are listed, counted as commas plus one: "3,5,9" gives
                // 3, and an empty or missing list gives 0. The IDs themselves are not looked up.
                case "limitJobs":
                    var jobs = c.GetArg("limitJobs", "");
                    return string.Format(Strings.Trait_LimitJob,
                        string.IsNullOrEmpty(jobs) ? 0 : jobs.Count(x => x == ',') + 1);
                // Named jobs1 because case sections without braces share one scope in C#, so the
                // jobs local from the previous case is still declared here.
                case "allowJobs":
                    var jobs1 = c.GetArg("allowJobs", "");
                    return string.Format(Strings.Trait_AllowJob,
                        string.IsNullOrEmpty(jobs1) ? 0 : jobs1.Count(x => x == ',') + 1);
                case "limitLevel":
                    return string.Format(Strings.Trait_LimitLevel, c.GetArg("limitLevel", 0));

                    #endregion

                    #region Trigger

                // Script triggers show the raw script text; a missing script formats as an empty
                // slot.
                case "whenUsingScript":
                    return string.Format(Strings.Trait_WhenUsingScript,
                        c.GetArg("whenUsingScript", (string) null));
                case "whenUnequipScript":
                    return string.Format(Strings.Trait_WhenUnequipScript,
                        c.GetArg("whenUnequipScript", (string) null));
                case "whenDeadScript":
                    return string.Format(Strings.Trait_WhenDeadScript,
                        c.GetArg("whenDeadScript", (string) null));

                    #endregion
            }

            // Reached for type strings that match none of the cases above.
            return c.ToString();
        }

        #endregion

        #region GetStr - Event

        /// <summary>
        /// Describes one event command for the editor's command list by switching on c.type. The
        /// map is used to resolve event IDs to names and may be null; event-based parts then show
        /// as null, empty or "(None)", depending on the case. isCommon is read only by the
        /// direction condition. Name lookups here go through the open project, and unknown types
        /// return their number.
        /// </summary>
        public static string GetDesc(this TGameMapEventCommand c, NekoMap map, bool isCommon = false) {
            switch (c.type) {
                #region 0~9 Message and Selection

                case 0:
                    // Chat shows the stored message text. Selection shows only its fixed label;
                    // string.Format with no arguments still parses the template, so a literal
                    // brace in that template would have to be doubled.
                    return string.Format(Strings.Command_Chat, c.GetArg("text", (string) null));
                case 1:
                    return string.Format(Strings.Command_Selection);
                // The target is either one variable or a range shown as "start ~ end". targetType
                // 0 with variableID 5 gives "#005:Name"; any other targetType uses the range start
                // and end IDs. Commands 71 and 82 build their target the same way.
                case 68:
                {
                    var targetstr = "";
                    var itemTypeName = c.GetArg("itemTypeName", (string) null);

                    if (c.GetArg("targetType", 0) == 0)
                        targetstr = GetVarName(c.GetArg("variableID", 0));
                    else
                        targetstr = string.Format("{0} ~ {1}", GetVarName(c.GetArg("variableRangeStart", 0)),
                            GetVarName(c.GetArg("variableRangeEnd", 0)));

                    return string.Format(Strings.Command_SelectItem, itemTypeName, targetstr);
                }
                case 71:
                {
                    var targetstr = "";
                    var plu = "+";
                    var level = c.GetArg("txtLevel", 0);
                    var type = c.GetArg("type", 0);

                    if (c.GetArg("targetType", 0) == 0)
                        targetstr = GetVarName(c.GetArg("variableID", 0));
                    else
                        targetstr = string.Format("{0} ~ {1}", GetVarName(c.GetArg("variableRangeStart", 0)),
                            GetVarName(c.GetArg("variableRangeEnd", 0)));

                    // Types 0, 1 and 2 map to "+", "-" and "="; an unknown type keeps the "+" set
                    // above.
                    if (type == 0) plu = "+";
                    else if (type == 1) plu = "-";
                    else if (type == 2) plu = "=";

                    return string.Format(Strings.Command_SetItemLevel, targetstr, plu, level);
                }
                case 82:
                {
                    var targetstr = "";

                    if (c.GetArg("targetType", 0) == 0)
                        targetstr = GetVarName(c.GetArg("variableID", 0));
                    else
                        targetstr = string.Format("{0} ~ {1}", GetVarName(c.GetArg("variableRangeStart", 0)),
                            GetVarName(c.GetArg("variableRangeEnd", 0)));

                    // controlType 0 adds an option. Types 1 and 2 share one template, with the
                    // Remove or Replace word as its first argument. Type 3 clears. Any other value
                    // leaves the option text empty inside the outer template.
                    var controlstr = "";
                    var controlType = c.GetArg("controlType", 0);

                    if (controlType == 0)
                        controlstr = string.Format(Strings.Command_SetItemOption_Add, c.GetArg("controlAddOption", 0));
                    else if (controlType == 1)
                        controlstr = string.Format(Strings.Command_SetItemOption_ReplaceRemove, Strings.Remove,
                            c.GetArg("controlRemoveOption", 0));
                    else if (controlType == 2)
                        controlstr = string.Format(Strings.Command_SetItemOption_ReplaceRemove, Strings.Replace,
                            c.GetArg("controlReplaceOption", 0));
                    else if (controlType == 3)
                        controlstr = Strings.Command_SetItemOption_Clear;

                    return string.Format(Strings.Command_SetItemOption, targetstr, controlstr);
                }
                // Text input and coupon entry read the same argument names and differ only in
                // their template.
                case 2:
                    return string.Format(Strings.Command_Input, c.GetArg("maxLength", 0), GetVarName(c.GetArg("varID", 0)));
                case 93:
                    return string.Format(Strings.Command_UseCoupon, c.GetArg("maxLength", 0), GetVarName(c.GetArg("varID", 0)));
                case 5:
                    // The wait time is read as a float, so the template decides how any decimals
                    // appear.
                    return string.Format(Strings.Command_Wait, c.GetArg("time", 0f));
                case 6:
                    // Comment commands render as a line starting with "// " followed by the stored
                    // text, or an empty string when the text is missing.
                    return string.Format(@"// {0}", c.GetArg("text", ""));
                case 7:
                {
                    // Each condition kind appends its own clause to the Command_If prefix: 0 plain
                    // variable, 6 world variable, 7 field variable, 1 self switch, 2 timer, 3 hero
                    // state, 4 event direction, 5 script. A self switch compare of 0 reads ON and
                    // anything else OFF. A timer compare of 0 picks the longer-than text. Unknown
                    // types leave only the prefix.
                    var type = c.GetArg("type", 0);
                    var str = Strings.Command_If;
                    if (type == 0) {
                        // In these variable clauses, {0} is the left variable, {2} the operator
                        // and {1} the right side, which is why the arguments are passed in that
                        // shifted order. A target of 0 compares with a literal integer; anything
                        // else compares with a second variable from the same table. varID 3,
                        // varTarget 0 and varTargetInteger 10 give "#003:Name", the operator text,
                        // then 10.
                        str += string.Format(Strings.Variable + " {0} {2} {1}",
                            GetVarName(c.GetArg("varID", 0)),
                            c.GetArg("varTarget", 0) == 0
                                ? c.GetArg("varTargetInteger", 0).ToString()
                                : GetVarName(c.GetArg("varTargetVarID", 0)),
                            NekoCompareType.ToString(c.GetArg("varCompare", 0)));
                    } else if (type == 6) {
                        str += string.Format(Strings.WorldVariable + " {0} {2} {1}",
                            GetWorldVarName(c.GetArg("worldVarID", 0)),
                            c.GetArg("worldVarTarget", 0) == 0
                                ? c.GetArg("worldVarTargetInteger", 0).ToString()
                                : GetWorldVarName(c.GetArg("worldVarTargetVarID", 0)),
                            NekoCompareType.ToString(c.GetArg("worldVarCompare", 0)));
                    } else if (type == 7) {
                        str += string.Format(Strings.FieldVariable + " {0} {2} {1}",
                            GetFieldVarName(c.GetArg("fieldVarID", 0)),
                            c.GetArg("fieldVarTarget", 0) == 0
                                ? c.GetArg("fieldVarTargetInteger", 0).ToString()
                                : GetFieldVarName(c.GetArg("fieldVarTargetVarID", 0)),
                            NekoCompareType.ToString(c.GetArg("fieldVarCompare", 0)));
                    } else if (type == 1)
                        str += string.Format(Strings.SelfSwitch + " {0} is {1}",
                            GetSelfSwitchName(c.GetArg("selfSwitchID", 0)),
                            c.GetArg("selfSwitchCompare", 0) == 0 ? "ON" : "OFF");
                    else if (type == 2)
                        str += string.Format(Strings.Command_If_Timer,
                            c.GetArg("timerCompare", 0) == 0
                                ? Strings.Command_If_Timer_Longer
                                : Strings.Command_If_Timer_Short, c.GetArg("timerMinute", 0),
                            c.GetArg("timerSecond", 0));
                    else if (type == 3) {
                        // Hero subtypes 0 to 6 check held item and count, equipped item, skill and
                        // level, gold, job, status and team. Gold compare 0 reads "much" and
                        // anything else "less". Subtypes outside 0 to 6 add nothing after the
                        // prefix.
                        var subtype = c.GetArg("heroSubType", 0);

                        if (subtype == 0)
                            str += string.Format(Strings.Command_If_HasItem,
                                GetItemName(c.GetArg("heroHasItemID", 0)), c.GetArg("heroHasItemCount", 0));
                        else if (subtype == 1)
                            str += string.Format(Strings.Command_If_EquipItem,
                                GetItemName(c.GetArg("heroEquipItemID", 0)));
                        else if (subtype == 2)
                            str += string.Format(Strings.Command_If_HasSkill,
                                GetSkillName(c.GetArg("heroHasSkillID", 0)),
                                c.GetArg("heroHasSkillLevel", 0));
                        else if (subtype == 3)
                            str += string.Format(Strings.Command_If_HasGold, c.GetArg("heroHasGoldAmount", 0),
                                c.GetArg("heroHasGoldCompare", 0) == 0 ? "much" : "less");
                        else if (subtype == 4)
                            str += string.Format(Strings.Command_If_Job, GetJobName(c.GetArg("heroIsJobID", 0)));
                        else if (subtype == 5)
                            str += string.Format(Strings.Command_If_Status,
                                GetStatusName(c.GetArg("heroHasStatusID", 0)));
                        else if (subtype == 6) {
                            // The team is stored counting from zero and shown counting from one,
                            // so heroTeam 0 displays as 1. The increment changes only this local
                            // copy.
                            var team = c.GetArg("heroTeam", 0);

                            str += string.Format(Strings.Command_If_Team, ++team);
                        }
                    } else if (type == 4) {
                        // In a common event the direction check is shown as the player's, since
                        // there is no map event to name. Otherwise the event is named through the
                        // map, or shown as "(None)" when there is no map.
                        var target = isCommon ? "(Player)" :
                            map != null
                                ? map.GetEventName(c.GetArg("targetTargetID", (string) null))
                                : "(None)";
                        // Directions 0 to 3 are up, right, down and left; any other value leaves
                        // the direction text empty. The label is lowercased so it reads correctly
                        // mid-sentence.
                        var dir = c.GetArg("targetDirection", 0);
                        var dirstr = "";

                        if (dir == 0)
                            dirstr = Strings.Direction_Up;
                        else if (dir == 1)
                            dirstr = Strings.Direction_Right;
                        else if (dir == 2)
                            dirstr = Strings.Direction_Down;
                        else if (dir == 3)
                            dirstr = Strings.Direction_Left;

                        str += string.Format(Strings.Command_If_Direction, target, dirstr.ToLower());
                    } else if (type == 5) {
                        str += string.Format(Strings.Command_If_Script, c.GetArg("script", (string) null));
                    }
                    
                    // Applied after every condition kind, so even an unknown kind gets the
                    // target-player suffix.
                    str = UseMapTargetStr(c, str);

                    return str;
                }
                case 8:
                    return string.Format(Strings.Command_Repeat);
                case 9:
                    return string.Format(Strings.Command_RepeatBreak);
                case 53:
                    return string.Format(Strings.Command_EventBreak);
                case 11:
                    return string.Format(Strings.Command_DeleteEvent);
                case 12:
                    // A missing commonEventID defaults to 0, so the description names whatever
                    // common event 0 is, or leaves an empty slot if there is none.
                    return string.Format(Strings.Command_GlobalEvent, GetCommonEventName(c.GetArg("commonEventID", 0)));
                case 13:
                    // Label and goto show the raw label text; nothing here checks that the target
                    // label of a goto exists.
                    return string.Format(Strings.Command_Label, c.GetArg("label", ""));
                case 14:
                    return string.Format(Strings.Command_GotoLabel, c.GetArg("label", ""));

                #endregion

                #region Money, EXP, Item, Job, Skill

                case 17:
                {
                    // type 0 shows the literal amount; any other type shows the name of the
                    // variable holding the amount. Each branch adds the target suffix once.
                    // Removing money (63) follows the same pattern.
                    var text = "";
                    if (c.GetArg("type", 0) == 0) {
                        text = string.Format(Strings.Command_AddGameMoney, c.GetArg("amount", 0));
                        text = UseMapTargetStr(c, text);
                    } else {
                        text = string.Format(Strings.Command_AddGameMoney, GetVarName(c.GetArg("varAmountID", 0)));
                        text = UseMapTargetStr(c, text);
                    }
                    return text;
                }
                case 63:
                {
                    var text = "";
                    if (c.GetArg("type", 0) == 0) {
                        text = string.Format(Strings.Command_RemoveGameMoney, c.GetArg("amount", 0));
                        text = UseMapTargetStr(c, text);
                    } else {
                        text = string.Format(Strings.Command_RemoveGameMoney, GetVarName(c.GetArg("varAmountID", 0)));
                        text = UseMapTargetStr(c, text);
                    }
                    return text;
                }
                case 79:
                {
                    // Literal EXP is read as a long (default 0L), so amounts beyond int range
                    // still display intact. The variable form shows the variable's name instead.
                    // Removing EXP (85) reads it the same way.
                    var text = "";
                    if (c.GetArg("type", 0) == 0)
                        text = string.Format(Strings.Command_AddEXP, c.GetArg("amount", 0L));
                    else
                        text = string.Format(Strings.Command_AddEXP, GetVarName(c.GetArg("varAmountID", 0)));
                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 85:
                {
                    var text = "";
                    if (c.GetArg("type", 0) == 0)
                        text = string.Format(Strings.Command_RemoveEXP, c.GetArg("amount", 0L));
                    else
                        text = string.Format(Strings.Command_RemoveEXP, GetVarName(c.GetArg("varAmountID", 0)));
                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 49:
                {
                    var text = "";
                    if (c.GetArg("type", 0) == 0)
                        text = string.Format(Strings.Command_Damage, c.GetArg("amount", 0));
                    else
                        text = string.Format(Strings.Command_Damage, GetVarName(c.GetArg("varAmountID", 0)));
                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 64:
                    return string.Format(Strings.Command_UseCube, c.GetArg("amount", 0));
                case 18:
                {
                    // The item is always the fixed itemID. The count is the literal count when
                    // type is 0, otherwise the name of the variable holding it.
                    var type = c.GetArg("type", 0);
                    var text = string.Format(Strings.Command_AddItem, GetItemName(c.GetArg("itemID", 0)),
                        type == 0 ? c.GetArg("count", 0).ToString() : GetVarName(c.GetArg("varCountID", 0)));
                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 58:
                {
                    var type = c.GetArg("type", 0);
                    var text = string.Format(Strings.Command_RemoveItem, GetItemName(c.GetArg("itemID", 0)),
                        type == 0 ? c.GetArg("count", 0).ToString() : GetVarName(c.GetArg("varCountID", 0)));
                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 57:
                {
                    // targetType 0 names a job by ID and 1 names the variable holding it. Any
                    // other value leaves the name empty before it is placed into the template.
                    var targetType = c.GetArg("targetType", 0);
                    var text = "";
                    if (targetType == 0)
                        text = GetJobName(c.GetArg("jobID", 0));
                    else if (targetType == 1)
                        text = GetVarName(c.GetArg("variableID", 0));
                    text = string.Format(Strings.Command_SetJob, text);
                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 52:
                {
                    // Spawn position: 0 names a map event (null when there is no map), 1 shows a
                    // fixed tile as "(x, y)", 2 shows the random label. Any other value stays null
                    // and formats as an empty slot.
                    string str = null;
                    var positiontype = c.GetArg("positionType", 0);

                    if (positiontype == 0)
                        str = map != null ? map.GetEventName(c.GetArg("targetID", (string) null)) : null;
                    else if (positiontype == 1)
                        str = string.Format("({0}, {1})", c.GetArg("posX", 0), c.GetArg("posY", 0));
                    else if (positiontype == 2)
                        str = Strings.Random;

                    return string.Format(Strings.Command_SpawnMonster, GetMonsterName(c.GetArg("monsterID", 0)), str);
                }
                case 60:
                {
                    string text;
                    // A literal skill level defaults to 1 when missing, while most other numbers
                    // in this method default to 0.
                    if (c.GetArg("type", 0) == 0)
                        text = string.Format(Strings.Command_AddSkill, GetSkillName(c.GetArg("skillID", 0)),
                            c.GetArg("level", 1));
                    else
                        text = string.Format(Strings.Command_AddSkill, GetSkillName(c.GetArg("skillID", 0)),
                            GetVarName(c.GetArg("varLevelID", 0)));
                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 73:
                {
                    var text = string.Format(Strings.Command_RemoveSkill, GetSkillName(c.GetArg("skillID", 0)));
                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 19:
                {
                    // Type 0 names a fixed map and its coordinates; type 1 names the three
                    // variables that hold the map, X and Y. Any other type returns an empty string
                    // with no target suffix.
                    var type = c.GetArg("type", 0);
                    var teleString = "";

                    if (type == 0) {
                        // The map name carries no ID prefix; see GetMapName.
                        var mapName = GetMapName(c.GetArg("mapID", 0));
                        teleString = string.Format(Strings.Command_Teleport, mapName, c.GetArg("x", 0), c.GetArg("y", 0));
                        teleString = UseMapTargetStr(c, teleString);
                        return teleString;
                    }

                    if (type == 1) {
                        teleString = string.Format(Strings.Command_Teleport, GetVarName(c.GetArg("varMapID", 0)),
                            GetVarName(c.GetArg("varMapX", 0)), GetVarName(c.GetArg("varMapY", 0)));
                        teleString = UseMapTargetStr(c, teleString);
                        return teleString;
                    }

                    return teleString;
                }
                case 56:
                {
                    // targetType 0 looks characterID up as a character. Any other value reads that
                    // same characterID argument as a variable ID.
                    var targetType = c.GetArg("targetType", 0);
                    string orderString;

                    if (targetType == 0) {
                        orderString = string.Format(Strings.Command_SetCharacter, GetCharacterName(c.GetArg("characterID", 0)));
                        orderString = UseMapTargetStr(c, orderString);
                        return orderString;
                    }

                    orderString = string.Format(Strings.Command_SetCharacter, GetVarName(c.GetArg("characterID", 0)));
                    orderString = UseMapTargetStr(c, orderString);
                    return orderString;
                }

                #endregion

                #region Timer, Event

                case 16:
                {
                    var text = "";

                    // state defaults to true, so a command without it is described as turning the
                    // timer on.
                    if (c.GetArg("state", true))
                        text = string.Format(Strings.Command_SetTimer_On, c.GetArg("time", 0f));
                    else
                        text = string.Format(Strings.Command_SetTimer_Off, c.GetArg("time", 0f));

                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 20:
                    return string.Format(Strings.Command_SetEventPosition, c.GetArg("x", 0), c.GetArg("y", 0));

                #endregion

                #region 30~39 Screen Effect

                case 30:
                {
                    // The color is one packed int: bits 16–23 fill {0}, bits 8–15 fill {1}, bits
                    // 0–7 fill {2} and bits 24–31 fill {3}. For 0x80FF4020 that gives 255, 64, 32
                    // and 128. Masking with 0xff after the shift keeps the top byte positive even
                    // though the int itself is negative.
                    var color = c.GetArg("color", 0);
                    var text = string.Format(Strings.Command_Flash, (color >> 16) & 0xff, (color >> 8) & 0xff,
                        color & 0xff, (color >> 24) & 0xff, c.GetArg("time", 0f));
                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 31:
                {
                    var text = string.Format(Strings.Command_Shake, c.GetArg("intense", 0), c.GetArg("speed", 0),
                        c.GetArg("time", 0f));
                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 54:
                {
                    // Same byte split as the flash command, but tone gets no target suffix;
                    // ambient light (74) works the same way.
                    var color = c.GetArg("color", 0);
                    return string.Format(Strings.Command_Tone, (color >> 16) & 0xff, (color >> 8) & 0xff,
                        color & 0xff, (color >> 24) & 0xff, c.GetArg("time", 0f));
                }
                case 74:
                {
                    var color = c.GetArg("color", 0);
                    return string.Format(Strings.Command_AmbientLight, (color >> 16) & 0xff, (color >> 8) & 0xff,
                        color & 0xff, (color >> 24) & 0xff, c.GetArg("time", 0f));
                }

                #endregion

                #region 15~24 Set Variable

                // Three command types share this body: 15 for plain variables, 69 for world
                // variables and 84 for field variables. They differ only in which name table
                // resolves the target and which template wraps the result. The operator and value
                // text are built the same way for all three.
                case 15:
                case 69:
                case 84:
                {
                    var targetstr = "";

                    if (c.type == 15) {
                        if (c.GetArg("targetType", 0) == 0)
                            targetstr = GetVarName(c.GetArg("variableID", 0));
                        else
                            targetstr = string.Format("{0} ~ {1}", GetVarName(c.GetArg("variableRangeStart", 0)),
                                GetVarName(c.GetArg("variableRangeEnd", 0)));
                    } else if (c.type == 69) {
                        if (c.GetArg("targetType", 0) == 0)
                            targetstr = GetWorldVarName(c.GetArg("variableID", 0));
                        else
                            targetstr = string.Format("{0} ~ {1}", GetWorldVarName(c.GetArg("variableRangeStart", 0)),
                                GetWorldVarName(c.GetArg("variableRangeEnd", 0)));
                    } else if (c.type == 84) {
                        if (c.GetArg("targetType", 0) == 0)
                            targetstr = GetFieldVarName(c.GetArg("variableID", 0));
                        else
                            targetstr = string.Format("{0} ~ {1}", GetFieldVarName(c.GetArg("variableRangeStart", 0)),
                                GetFieldVarName(c.GetArg("variableRangeEnd", 0)));
                    }

                    // controlType 0 to 5 map to the C-style assignment operators; unknown values
                    // keep "=".
                    var controlstr = "=";
                    var controlType = c.GetArg("controlType", 0);

                    if (controlType == 0) controlstr = "=";
                    else if (controlType == 1) controlstr = "+=";
                    else if (controlType == 2) controlstr = "-=";
                    else if (controlType == 3) controlstr = "*=";
                    else if (controlType == 4) controlstr = "/=";
                    else if (controlType == 5) controlstr = "%=";

                    // valuestr starts as the bare valueType number, so a source that matches no
                    // branch below shows as that number. Sources 1, 8 and 9 show "#" plus the raw
                    // ID, not a looked-up name.
                    var valueType = c.GetArg("valueType", 0);
                    var valuestr = valueType.ToString();

                    if (valueType == 0) valuestr = c.GetArg("valueInteger", 0).ToString();
                    else if (valueType == 1) valuestr = Strings.Variable + " #" + c.GetArg("valueVariableID", 0);
                    else if (valueType == 2)
                        valuestr = string.Format(Strings.Random + " ({0} ~ {1})", c.GetArg("valueRandomStart", 0),
                            c.GetArg("valueRandomEnd", 0));
                    else if (valueType == 3)
                        valuestr = string.Format(Strings.Command_SetVar_ItemQuantity, GetItemName(c.GetArg("valueItemID", 0)));
                    else if (valueType == 4) {
                        // Player properties 0 to 10 map to fixed labels; any other value shows its
                        // number.
                        var valueActor = c.GetArg("valueActorType", 0);
                        if (valueActor == 0) valuestr = Strings.Command_SetVar_Player_Lv;
                        else if (valueActor == 1) valuestr = Strings.Command_SetVar_Player_EXP;
                        else if (valueActor == 2) valuestr = Strings.Command_SetVar_Player_HP;
                        else if (valueActor == 3) valuestr = Strings.Command_SetVar_Player_MP;
                        else if (valueActor == 4) valuestr = Strings.Command_SetVar_Player_MaxHP;
                        else if (valueActor == 5) valuestr = Strings.Command_SetVar_Player_MaxMP;
                        else if (valueActor == 6) valuestr = Strings.Command_SetVar_Player_Dead;
                        else if (valueActor == 7) valuestr = Strings.Command_SetVar_Player_TeamTag;
                        else if (valueActor == 8) valuestr = Strings.Command_SetVar_Player_Fatigue;
                        else if (valueActor == 9) valuestr = Strings.Command_SetVar_Player_PartyCount;
                        else if (valueActor == 10) valuestr = Strings.Command_SetVar_Player_ClanID;
                        else valuestr = valueActor.ToString();
                    }
                    else if (valueType == 5) {
                        // The event is named through the map, or left empty when there is no map.
                        // Then the property read is appended: X, Y, direction or tileset tag for 0
                        // to 3, and the raw number otherwise.
                        valuestr = string.Format(Strings.Command_SetVar_Event,
                            map != null ? map.GetEventName(c.GetArg("valueEventID", (string) null)) : "");

                        var valueEvent2 = c.GetArg("valueEventType", 0);
                        if (valueEvent2 == 0) valuestr += "X";
                        else if (valueEvent2 == 1) valuestr += "Y";
                        else if (valueEvent2 == 2) valuestr += Strings.Command_SetVar_Event_Dir;
                        else if (valueEvent2 == 3) valuestr += Strings.Command_SetVar_Event_TilesetTag;
                        else
                            valuestr += valueEvent2;
                    }
                    else if (valueType == 6) {
                        // Sources 0 to 6 map to fixed labels; anything else shows its number.
                        var valueOthers = c.GetArg("valueOthersType", 0);
                        if (valueOthers == 0) valuestr = Strings.Command_SetVar_Etc_Gold;
                        else if (valueOthers == 1) valuestr = Strings.Command_SetVar_Etc_WorldTimer;
                        else if (valueOthers == 2) valuestr = Strings.Command_SetVar_Etc_MapID;
                        else if (valueOthers == 3) valuestr = Strings.Command_SetVar_Etc_MapPlayerCount;
                        else if (valueOthers == 4) valuestr = Strings.Command_SetVar_Etc_Today;
                        else if (valueOthers == 5) valuestr = Strings.Command_SetVar_Etc_MapTimer;
                        else if (valueOthers == 6) valuestr = Strings.Command_SetVar_Etc_PlayerTimer;
                        else valuestr = valueOthers.ToString();
                    }
                    else if (valueType == 7) {
                        valuestr = string.Format(Strings.Command_SetVar_Script, c.GetArg("valueScript", (string) null));
                    }
                    else if (valueType == 8) {
                        valuestr = Strings.WorldVariable + " #" + c.GetArg("valueWorldVariableID", 0);
                    }
                    else if (valueType == 9) {
                        valuestr = Strings.FieldVariable + " #" + c.GetArg("valueFieldVariableID", 0);
                    }
                    else if (valueType == 10) {
                        // Item property 0 is the literal "ID", 1 to 4 use localized labels, and
                        // other values leave the property empty. The item variable is shown by its
                        // raw ID.
                        var valueItemType = c.GetArg("targetItemType", 0);
                        var itemstr = "";
                        if (valueItemType == 0) itemstr = "ID";
                        else if (valueItemType == 1) itemstr = Strings.ItemId;
                        else if (valueItemType == 2) itemstr = Strings.Level;
                        else if (valueItemType == 3) itemstr = Strings.Count;
                        else if (valueItemType == 4) itemstr = Strings.OptionCount;

                        valuestr = string.Format(Strings.Command_SetVariable_Item,
                            "#" + c.GetArg("targetItemVariableID", 0), itemstr);
                    }
                    else if (valueType == 11) {
                        // Only pet properties 0 and 1 have labels; any other value keeps the
                        // default text, which is "11", the valueType number.
                        var petActor = c.GetArg("valuePetActorType", 0);
                        if (petActor == 0) valuestr = Strings.Command_SetVar_Pet_Lv;
                        else if (petActor == 1) valuestr = Strings.Command_SetVar_Pet_EXP;
                    }
                    else if (valueType == 12) {
                        // valueTeamTarget is a comma-separated list of selector numbers. It is
                        // trimmed, split with empty entries dropped, and each entry parsed with
                        // int.Parse, which accepts surrounding spaces but throws FormatException
                        // on non-numeric text. " 1, 3 " becomes [1, 3]. An empty string gives no
                        // selectors and the text "(None)".
                        var selectors = c.GetArg("valueTeamTarget", "").Trim()
                            .Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                        var sels = EventCommandDialog_SetTargetPlayer.GetSelectorStrings(selectors);
                        valuestr = "(" + (sels.Count == 0 ? "None" : string.Join(",", sels)) + ") : ";

                        var value = "";
                        // Only valueTeamType 0 has a label, the player count; other types leave
                        // nothing after the selector list.
                        if (c.GetArg("valueTeamType", 0) == 0)
                            value = Strings.PlayerCount;

                        valuestr += value;
                    }

                    // The template is chosen by the same type check that picked the target table;
                    // the final empty return is reached only if these checks and the case labels
                    // above stop matching.
                    if (c.type == 15)
                        return string.Format(Strings.Command_SetVariable, targetstr, controlstr, valuestr);
                    if (c.type == 69)
                        return string.Format(Strings.Command_SetWorldVariable, targetstr, controlstr, valuestr);
                    if (c.type == 84)
                        return string.Format(Strings.Command_SetFieldVariable, targetstr, controlstr, valuestr);
                    return "";
                }
                case 65:
                {
                    // A state of false, or a missing state, reads OFF.
                    var selfSwitch = GetSelfSwitchName(c.GetArg("selfSwitchID", 0));
                    return string.Format(Strings.Command_SetSelfSwitch, selfSwitch, c.GetArg("state", false) ? "ON" : "OFF");
                }

                #endregion

                #region 30~39 Picture, Weather, BGM, BGS

                case 32:
                {
                    // Resource arguments are string IDs, which GetResourceName turns into display
                    // names through the open project.
                    var image = NekoProject.instance.GetResourceName(c.GetArg("imageID", ""));
                    var text = string.Format(Strings.Command_ShowPicture, c.GetArg("pictureID", 0), image);

                    // The anchor is cast to NekoAnchorType, so a defined value prints its member
                    // name and any other value prints as a number.
                    text += string.Format(" Anchor : {0}", (NekoAnchorType) c.GetArg("anchor", 0));

                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 36:
                {
                    var text = string.Format(Strings.Command_HidePicture, c.GetArg("pictureID", 0));
                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 33:
                {
                    var text = string.Format(Strings.Command_MovePicture, c.GetArg("pictureID", 0));
                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 34:
                {
                    var text = string.Format(Strings.Command_RotatePicture, c.GetArg("pictureID", 0));
                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 35:
                    return string.Format(Strings.Command_ColorPicture, c.GetArg("pictureID", 0));
                case 38:
                {
                    var bgm = NekoProject.instance.GetResourceName(c.GetArg("bgmID", ""));
                    return string.Format(Strings.Command_PlayBGM, bgm);
                }
                case 40:
                {
                    var bgs = NekoProject.instance.GetResourceName(c.GetArg("bgsID", ""));
                    return string.Format(Strings.Command_PlayBGS, bgs);
                }
                case 44:
                {
                    var me = NekoProject.instance.GetResourceName(c.GetArg("meID", ""));
                    return string.Format(Strings.Command_PlayME, me);
                }
                case 45:
                {
                    var se = NekoProject.instance.GetResourceName(c.GetArg("seID", ""));
                    return string.Format(Strings.Command_PlaySE, se);
                }

                #endregion
                
                #region Animation and Emoticon

                case 23:
                    // Reads the animations table directly instead of using GetAniName, so the name
                    // appears without the "#id:" prefix. animationID defaults to -1, so a missing
                    // argument looks up -1 rather than 0. This case has no braces, so aniInfo is
                    // in scope across the whole switch and no other case can declare that name.
                    var aniInfo = NekoProject.instance.data.animations.GetSafe(c.GetArg("animationID", -1));
                    return string.Format(Strings.Command_ShowAnimation,
                        aniInfo != null ? aniInfo.name : null,
                        map != null ? map.GetEventName(c.GetArg("targetID", (string)null)) : null);
                case 61:
                {
                    var text = string.Format(Strings.Command_ShowEmoticon, c.GetArg("emoticonID", 0),
                        map != null ? map.GetEventName(c.GetArg("targetID", (string) null)) : null);
                    text = UseMapTargetStr(c, text);
                    return text;
                }

                #endregion
                
                #region 40 ~ 59 Etc

                case 67:
                {
                    // teamTag is read as an unsigned value. 0 shows "(None)"; any other value is
                    // expanded into names by the team-tag dialog's helper and joined with ", ".
                    var teamTag = c.GetArg("teamTag", 0U);
                    var text = string.Format(Strings.Command_SetTeamTag,
                        teamTag == 0 ? "(None)" : string.Join(", ", EventCommandDialog_SetTeamTag.GetTeamTagStrings(teamTag)));
                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 59:
                    return string.Format(Strings.Command_Heal);
                case 47:
                    return string.Format(Strings.Command_Shop, c.GetArg("itemCount", 0));
                case 28:
                    return string.Format(Strings.Command_FadeScreenIn);
                case 27:
                    return string.Format(Strings.Command_FadeScreenOut);
                case 39:
                    return string.Format(Strings.Command_FadeBGM);
                case 41:
                    return string.Format(Strings.Command_FadeBGS);
                case 46:
                    return string.Format(Strings.Command_StopSE);
                case 50:
                    return string.Format(Strings.Command_SetDead);
                case 25:
                    // Only the number of path steps is shown, not the steps themselves.
                    return string.Format(Strings.Command_MovePath, c.GetArg("pathCount", 0));
                case 26:
                    return string.Format(Strings.Command_WaitForMovePath);
                case 51:
                {
                    var text = string.Format(Strings.Command_Script, c.GetArg("script", ""));
                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 70:
                {
                    // Notification scopes 0 to 3 are world, map, player and party; other values
                    // leave the scope empty.
                    var targetType = c.GetArg("targetType", 0);
                    var target = "";
                    if (targetType == 0) target = Strings.World;
                    else if (targetType == 1) target = Strings.Map;
                    else if (targetType == 2) target = Strings.Player;
                    else if (targetType == 3) target = Strings.Party;
                    return string.Format(Strings.Command_Notification, target, c.GetArg("text", ""));
                }
                case 83:
                    // state 0 shows the on-screen controller; any other value hides it.
                    if (c.GetArg("state", 0) == 0)
                        return string.Format(Strings.Command_Show, Strings.Command_Controller);
                    return string.Format(Strings.Command_Hide, Strings.Command_Controller);
                case 77:
                    return string.Format(Strings.Command_ShowSellShop);
                case 62:
                {
                    var image = NekoProject.instance.GetResourceName(c.GetArg("imageID", ""));
                    // Fog and panorama are built by concatenating the label and the image name,
                    // not by formatting, so their labels take no placeholders.
                    return Strings.Command_Fog + image;
                }
                case 55:
                {
                    var image = NekoProject.instance.GetResourceName(c.GetArg("imageID", ""));
                    return Strings.Command_Panorama + image;
                }
                case 66:
                {
                    // Without a map, the speaker shows as "(None)".
                    var target = map != null ? map.GetEventName(c.GetArg("targetID", (string) null)) : "(None)";
                    var text = string.Format(Strings.Command_Say, target, c.GetArg("text", (string) null));
                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 72:
                {
                    // Same two forms as teleport: type 0 uses a fixed map and coordinates, type 1
                    // uses variables. Any other type returns an empty string with no target
                    // suffix.
                    var type = c.GetArg("type", 0);
                    var text = "";
                    if (type == 0) {
                        var mapName = GetMapName(c.GetArg("mapID", 0));
                        text = string.Format(Strings.Command_HomePosition, mapName, c.GetArg("x", 0), c.GetArg("y", 0));
                        text = UseMapTargetStr(c, text);
                        return text;
                    }

                    if (type == 1) {
                        text = string.Format(Strings.Command_HomePosition, GetVarName(c.GetArg("varMapID", 0)),
                            GetVarName(c.GetArg("varMapX", 0)), GetVarName(c.GetArg("varMapY", 0)));
                        text = UseMapTargetStr(c, text);
                        return text;
                    }

                    return text;
                }
                case 76:
                    return Strings.Command_ResetPlayer;
                case 78:
                {
                    var text = "";
                    // Quick slot IDs 0 to 7 map to the letters A to H; any other ID leaves the
                    // letter empty.
                    var quickslotid = c.GetArg("id", 0);
                    var type = c.GetArg("type", 0);
                    var quickslot = "";
                    var txt = Strings.Command_SetQuickSlot;

                    switch (quickslotid) {
                        case 0:
                            quickslot = "A";
                            break;
                        case 1:
                            quickslot = "B";
                            break;
                        case 2:
                            quickslot = "C";
                            break;
                        case 3:
                            quickslot = "D";
                            break;
                        case 4:
                            quickslot = "E";
                            break;
                        case 5:
                            quickslot = "F";
                            break;
                        case 6:
                            quickslot = "G";
                            break;
                        case 7:
                            quickslot = "H";
                            break;
                    }

                    // Types 1 and 2 extend the slot template with an item or skill clause, keeping
                    // {0} for the slot letter and adding {1} for the name. Any other type shows
                    // only the slot.
                    if (type == 1)
                        text = string.Format(txt + " " + Strings.Item + " : {1}", quickslot,
                            GetItemName(c.GetArg("itemID", 0)));
                    else if (type == 2)
                        text = string.Format(txt + " " + Strings.Skill + " : {1}", quickslot,
                            GetSkillName(c.GetArg("skillID", 0)));
                    else
                        text = string.Format(Strings.Command_SetQuickSlot, quickslot);

                    text = UseMapTargetStr(c, text);
                    return text;
                }
                case 80:
                    return string.Format(Strings.Command_Reg_Ranking, c.GetArg("id", 0));
                case 81:
                    return string.Format(Strings.Command_Show_Ranking, c.GetArg("id", 0));
                case 88:
                    // The capacity is the literal value when type is 0, otherwise the name of the
                    // variable holding it.
                    return string.Format(Strings.Command_Show_Storage, c.GetArg("id", 0),
                        c.GetArg("type", 0) == 0 ? c.GetArg("capacity", 0).ToString() : GetVarName(c.GetArg("capacityVarID", 0)));
                case 37:
                {
                    // Weather 0 is sunny. Types 1 and 2 show the intensity multiplied by 100, so
                    // 0.35 shows as 35. Any other type appends its raw number to the SetWeather
                    // text, and that combined text is then used as the format string.
                    var weather = c.GetArg("type", 0);
                    var intense = c.GetArg("intense", 0f);

                    if (weather == 0)
                        return string.Format(Strings.Command_Weather_Sunny);
                    if (weather == 1)
                        return string.Format(Strings.Command_Weather_Rain, intense * 100f);
                    if (weather == 2)
                        return string.Format(Strings.Command_Weather_Snow, intense * 100f);

                    return string.Format(Strings.Command_SetWeather + weather);
                }
                case 86:
                {
                    // The English fallback text remains when valueType is neither 0 (add) nor 1
                    // (subtract). enable chooses the variable form over the literal amount.
                    var desc = "Set Fatigue";
                    var valueType = c.GetArg("valueType", 0);
                    var enable = c.GetArg("enable", false);

                    switch (valueType) {
                        case 0:
                            if (enable)
                                desc = string.Format(Strings.Command_SetFatigueAdd, GetVarName(c.GetArg("varAmountID", 0)));
                            else
                                desc = string.Format(Strings.Command_SetFatigueAdd, c.GetArg("amount", 0));
                            break;
                        case 1:
                            if (enable)
                                desc = string.Format(Strings.Command_SetFatigueSub, GetVarName(c.GetArg("varAmountID", 0)));
                            else
                                desc = string.Format(Strings.Command_SetFatigueSub, c.GetArg("amount", 0));
                            break;
                    }

                    desc = UseMapTargetStr(c, desc);
                    return desc;
                }
                case 89:
                {
                    // The pet is either a literal petID string or the name of the variable holding
                    // it. The position uses the same 0/1/2 scheme as monster spawning.
                    string str = null;
                    var targetType = c.GetArg("targetType", 0);
                    var positiontype = c.GetArg("positionType", 0);
                    var petstr = "";

                    if (targetType == 0)
                        petstr = c.GetArg("petID", (string) null);
                    else if (targetType == 1)
                        petstr = GetVarName(c.GetArg("variableID", 0));

                    if (positiontype == 0)
                        str = map != null ? map.GetEventName(c.GetArg("targetID", (string) null)) : null;
                    else if (positiontype == 1)
                        str = string.Format("({0}, {1})", c.GetArg("posX", 0), c.GetArg("posY", 0));
                    else if (positiontype == 2)
                        str = Strings.Random;

                    return string.Format(Strings.Command_SpawnPet, petstr,
                        GetCharacterName(c.GetArg("petCharacterID", 0)), GetJobName(c.GetArg("jobID", 0)), str);
                }
                case 90:
                    return string.Format(Strings.Command_CancelPetSummon);
                case 91:
                {
                    // The one "amount" argument is either the pet number itself or, when
                    // targetType is not 0, the ID of the variable holding it.
                    var targetvar = c.GetArg("amount", 0);
                    if (c.GetArg("targetType", 0) == 0)
                        return string.Format(Strings.Command_UnregisterPet, targetvar);
                    return string.Format(Strings.Command_UnregisterPet, GetVarName(targetvar));
                }
                case 92:
                {
                    var targetType = c.GetArg("targetType", 0);
                    var id = 0;
                    if (targetType == 0)
                        id = c.GetArg("petID", 0);
                    else if (targetType == 1)
                        id = c.GetArg("variableID", 0);

                    // str starts as null and collects only the enabled changes. Concatenating null
                    // with a string gives the string, and if no change is enabled the template is
                    // used alone.
                    string str = null;
                    var checkCharacter = c.GetArg("checkCharacter", false);
                    var checkJob = c.GetArg("checkJob", false);
                    var checkName = c.GetArg("checkName", false);
                    var checkEXP = c.GetArg("checkEXP", false);

                    if (checkCharacter)
                        str += string.Format(Strings.Command_ChangeCharacter, GetCharacterName(c.GetArg("characterID", 0)));
                    if (checkJob)
                        str += string.Format(Strings.Command_ChangeJob, GetJobName(c.GetArg("jobID", 0)));
                    // The collected str is appended to the ChangePet template and formatted a
                    // second time below, so braces in the user-entered name are doubled to stay
                    // literal instead of becoming placeholders: "A{1}" becomes "A{{1}}" and prints
                    // back as "A{1}".
                    if (checkName)
                        str += string.Format(Strings.Command_ChangeName, c.GetArg("name", (string) null)).Replace("{", "{{").Replace("}", "}}");
                    // EXP type 0 adds a literal amount or a variable amount, depending on the
                    // value type; type 1 resets the pet. Other values add nothing.
                    if (checkEXP) {
                        var expType = c.GetArg("targetEXPType", 0);
                        if (expType == 0) {
                            var subType = c.GetArg("targetEXPValueType", 0);
                            if (subType == 0)
                                str += string.Format(Strings.Command_AddEXP, c.GetArg("amountEXP", 0));
                            else if (subType == 1)
                                str += string.Format(Strings.Command_AddEXP, GetVarName(c.GetArg("variableEXP", 0)));
                        }
                        else if (expType == 1)
                            str += Strings.Command_ResetPet;
                    }

                    // {0} in the ChangePet template receives the pet number, or the variable's
                    // name when the pet is chosen through a variable.
                    if (targetType == 1)
                        return string.Format(Strings.Command_ChangePet + str, GetVarName(id));
                    return string.Format(Strings.Command_ChangePet + str, id);
                }
                case 87:
                    // State 0 shows the UI, 1 hides it, and any other value gives just "UI".
                    switch (c.GetArg("state", 0)) {
                        case 0:
                            return string.Format(Strings.Command_Show, "UI");
                        case 1:
                            return string.Format(Strings.Command_Hide, "UI");
                        default:
                            return "UI";
                    }
                case 94:
                    return string.Format(Strings.Command_Reg_ClanRanking, c.GetArg("id", 0));
                case 95:
                    return string.Format(Strings.Command_Show_ClanRanking, c.GetArg("id", 0));
                case 96:
                {
                    var skillstr = "";
                    var plu = "+";
                    var level = c.GetArg("txtLevel", 0);
                    var type = c.GetArg("type", 0);

                    if (c.GetArg("targetType", 0) == 0)
                        skillstr = GetSkillName(c.GetArg("skillID", 0));
                    else
                        skillstr = string.Format("{0} ~ {1}",
                            GetSkillName(c.GetArg("skillRangeStart", 0)), GetSkillName(c.GetArg("skillRangeEnd", 0)));

                    if (type == 0) plu = "+";
                    else if (type == 1) plu = "-";
                    else if (type == 2) plu = "=";

                    var text = string.Format(Strings.Command_SetSkillLevel, skillstr, plu, level);
                    text = UseMapTargetStr(c, text);
                    return text;
                }

                #endregion

                #region PVP

                case 97: // EndGame
                    {
                        var text = "";
                        // state defaults to 1, so a missing argument describes a victory. Values
                        // 1, 2 and 3 pick victory, defeat and draw; any other value leaves the
                        // description empty before the target suffix.
                        var state = c.GetArg("state", 1);
                        var stateStr = new StringBuilder();
                        if (state == 1) stateStr.AppendFormat(Strings.EndGame, Strings.Victory);
                        else if (state == 2) stateStr.AppendFormat(Strings.EndGame, Strings.Defeat);
                        if (state == 3) stateStr.AppendFormat(Strings.EndGame, Strings.Draw);
                        text = stateStr.ToString();

                        text = UseMapTargetStr(c, text);
                        return text;
                    }

                #endregion

                #region 99~

                case 99:
                {
                    var sb = new StringBuilder();
                    // Builds a ", "-separated list: skill type, animation or play time, wait-end,
                    // wait-action, target, the action time (only for ON_TIME), an optional trigger
                    // kind, and last the trigger time. An enum value with no case adds nothing,
                    // but its separator is still appended, so an unknown skill type makes the text
                    // start with ", ".
                    var type = (NekoSkillEventCommand)c.GetArg("skillType", 0);

                    switch (type) {
                        case NekoSkillEventCommand.Damage:
                            sb.AppendFormat(Strings.SkillType, Strings.Damage);
                            break;
                        case NekoSkillEventCommand.Heal:
                            sb.AppendFormat(Strings.SkillType, Strings.Heal);
                            break;
                        case NekoSkillEventCommand.Dash:
                            sb.AppendFormat(Strings.SkillType, Strings.Dash);
                            break;
                        case NekoSkillEventCommand.Stun:
                            sb.AppendFormat(Strings.SkillType, Strings.Stun);
                            break;
                        case NekoSkillEventCommand.Stealth:
                            sb.AppendFormat(Strings.SkillType, Strings.Stealth);
                            break;
                        case NekoSkillEventCommand.Speed:
                            sb.AppendFormat(Strings.SkillType, Strings.Speed);
                            break;
                        case NekoSkillEventCommand.Knockback:
                            sb.AppendFormat(Strings.SkillType, Strings.Knockback);
                            break;
                    }

                    sb.AppendFormat(", ");

                    if (c.GetArg("hasAnimation", false)) {
                        var aniId = c.GetArg("aniId", 0);
                        // A negative animation ID is clamped to 0 before the lookup.
                        sb.AppendFormat(Strings.SkillType_Animation, GetAniName(aniId < 0 ? 0 : aniId));
                    }
                    else {
                        sb.AppendFormat(Strings.SkillType_PlayType, c.GetArg("playTime", 0f));
                    }
                    sb.AppendFormat(", ");

                    // Wait-end values without a case add nothing before the following separator.
                    var waitend = (SkillCommandWaitType)c.GetArg("waitEndType", 0);
                    switch (waitend) {
                        case SkillCommandWaitType.NONE:
                            sb.AppendFormat(Strings.SkillType_WaitEndType, Strings.Immediately);
                            break;
                        case SkillCommandWaitType.ON_HIT:
                            sb.AppendFormat(Strings.SkillType_WaitEndType, Strings.Cmd_Branch_Action_Hit);
                            break;
                        case SkillCommandWaitType.ON_TIME:
                            sb.AppendFormat(Strings.SkillType_WaitEndType, Strings.Animation_Time);
                            break;
                    }
                    sb.AppendFormat(", ");

                    // Kept in its own local because it also decides below whether the action time
                    // is shown.
                    var actiontype = (SkillCommandActionType)c.GetArg("waitActionType", 0);
                    switch (actiontype) {
                        case SkillCommandActionType.ON_IMMEDIATELY:
                            sb.AppendFormat(Strings.SkillType_WaitActionType, Strings.Immediately);
                            break;
                        case SkillCommandActionType.ON_HIT:
                            sb.AppendFormat(Strings.SkillType_WaitActionType, Strings.Cmd_Branch_Action_Hit);
                            break;
                        case SkillCommandActionType.ON_TIME:
                            sb.AppendFormat(Strings.SkillType_WaitActionType, Strings.Animation_Time);
                            break;
                        case SkillCommandActionType.ON_STAY_AREA:
                            sb.AppendFormat(Strings.SkillType_WaitActionType, Strings.SkillType_StayArea);
                            break;
                        case SkillCommandActionType.ON_STAY_AREA_ON_TIME:
                            sb.AppendFormat(Strings.SkillType_WaitActionType, Strings.SkillType_StayAreaOnTime);
                            break;
                    }
                    sb.AppendFormat(", ");

                    var targettype = (SkillCommandTargetType)c.GetArg("target", 0);
                    switch (targettype) {
                        case SkillCommandTargetType.ALL:
                            sb.AppendFormat(Strings.SkillType_TargetType, Strings.All);
                            break;
                        case SkillCommandTargetType.ME:
                            sb.AppendFormat(Strings.SkillType_TargetType, Strings.Player);
                            break;
                        case SkillCommandTargetType.SAME_TEAM_TARGET:
                            sb.AppendFormat(Strings.SkillType_TargetType, Strings.SkillType_SameTeamTarget);
                            break;
                        case SkillCommandTargetType.SAME_TEAM_ALL:
                            sb.AppendFormat(Strings.SkillType_TargetType, Strings.SkillType_SameTeamAll);
                            break;
                        case SkillCommandTargetType.OTHER_TEAM_TARGET:
                            sb.AppendFormat(Strings.SkillType_TargetType, Strings.SkillType_OtherTeamTarget);
                            break;
                        case SkillCommandTargetType.OTHER_TEAM_ALL:
                            sb.AppendFormat(Strings.SkillType_TargetType, Strings.SkillType_OtherTeamAll);
                            break;
                        case SkillCommandTargetType.ENEMY:
                            sb.AppendFormat(Strings.SkillType_TargetType, Strings.Enemy);
                            break;
                        case SkillCommandTargetType.HIT_BY_PARENT:
                            sb.AppendFormat(Strings.SkillType_TargetType, Strings.SkillType_HitByParent);
                            break;
                    }
                    sb.AppendFormat(", ");

                    // The action time and its loop flag appear only for the timed action type; the
                    // flag prints as True or False.
                    if (actiontype == SkillCommandActionType.ON_TIME) {
                        sb.AppendFormat(Strings.SkillType_ActionTimeAndLoop, c.GetArg("actionTime", 0f),
                            c.GetArg("actionTimeLoop", false));
                        sb.AppendFormat(", ");
                    }

                    // The trigger reuses the wait enum. ON_HIT and ON_TIME add their own separator
                    // and NONE adds nothing, so the trigger time ends the text without a trailing
                    // comma.
                    var triggerType = (SkillCommandWaitType)c.GetArg("waitTriggerType", 0);
                    switch (triggerType) {
                        case SkillCommandWaitType.ON_HIT:
                            sb.AppendFormat(Strings.SkillType_WaitTriggerType, Strings.Cmd_Branch_Action_Hit);
                            sb.AppendFormat(", ");
                            break;
                        case SkillCommandWaitType.ON_TIME:
                            sb.AppendFormat(Strings.SkillType_WaitTriggerType, Strings.Animation_Time);
                            sb.AppendFormat(", ");
                            break;
                        case SkillCommandWaitType.NONE:
                            break;
                    }

                    var triggerTime = c.GetArg("triggerTime", 0f);
                    sb.AppendFormat(Strings.SkillType_TriggerTime, triggerTime);

                    return sb.ToString();
                }

                #endregion

                #region UIV2

                case 98:
                    {
                        var sb = new StringBuilder();

                        // state defaults to 1, which shows the scoreboard; 0 hides it. Other
                        // values add no verb, only the following space.
                        var state = c.GetArg("state", 1);
                        if (state == 0)
                            sb.Append(Strings.Command_HideScoreboard);
                        else if (state == 1)
                            sb.Append(Strings.Command_ShowScoreboard);

                        sb.Append(" ");

                        // Type 0 shows a player stat name, 1 a variable, 2 an item count; other
                        // types end the text after the space.
                        var type = c.GetArg("type", 0);
                        if (type == 0)
                            sb.AppendFormat(Strings.Command_Scoreboard_PlayerStat, c.GetArg("playerStat", ""));
                        else if (type == 1)
                            sb.AppendFormat(Strings.Command_Scoreboard_PlayerVar, GetVarName(c.GetArg("varID", 0)));
                        else if (type == 2)
                            sb.AppendFormat(Strings.Command_Scoreboard_PlayerItemCount, GetItemName(c.GetArg("playerItemID", 0)));
                        return sb.ToString();
                    }

                    #endregion

                    #region UnityAD

                case 100:
                    // The template receives the literal false.
                    return string.Format(Strings.Command_ShowVideoAD, false);

                    #endregion

                #region CameraCommand

                case 103:
                    {
                        var sb = new StringBuilder();

                        sb.Append(Strings.Command_CameraSetting);
                        // type 0 describes camera movement: fixed, or smooth with its speed scale.
                        // Any other type describes what the camera follows: a map event, a unit ID
                        // or the player. Unknown movement or target values leave the brackets
                        // empty.
                        if (c.GetArg("type", 0) == 0)
                        {
                            sb.Append(Strings.MoveType + " (");
                            switch (c.GetArg("movementType", 0))
                            {
                                case 0:
                                    sb.Append(Strings.Fixed);
                                    break;
                                case 1:
                                    sb.Append($"{Strings.SmoothMove}, {Strings.Speed}: {c.GetArg("smoothMoveScale", 0f)}");
                                    break;
                            }
                            sb.Append(")");
                        }
                        else 
                        {
                            sb.Append(Strings.TargetType + " (");

                            switch (c.GetArg("targetType", 0))
                            {
                                case 0:
                                    sb.Append(Strings.Event + ": " + (map != null ? map.GetEventName(c.GetArg("targetEvent", (string)null)) : string.Empty));
                                    break;
                                case 1:
                                    sb.Append(Strings.TargetID + ": " + c.GetArg("targetUnitID", 0));
                                    break;
                                case 2:
                                    sb.Append(Strings.Player);
                                    break;
                            }
                            sb.Append(")");
                        }
                        return sb.ToString();
                    }
                #endregion

                #region Camera Orthographic Size

                case 104:
                    {
                        // Types 0 and 1 use the landscape or portrait preset; type 2 uses a custom
                        // size that defaults to 200. Other types return an empty string.
                        var text = "";
                        var type = c.GetArg("type", 0);
                        
                        if (type == 0)
                        {
                            text = string.Format(Strings.SetOrthographicSize, Strings.SetLandScape);
                        }
                        else if(type == 1)
                        {
                            text = string.Format(Strings.SetOrthographicSize, Strings.SetPortrait);
                        }
                        else if (type == 2)
                        {
                            text = string.Format(Strings.SetOrthographicSize, c.GetArg("orthographic", 200f));
                        }

                        return text;
                    }


                #endregion

                default:
                    // Commands without a description show their numeric type.
                    return c.type.ToString();
            }
        }

        /// <summary>
        /// Appends the command's target-player selectors to a description, but only when the open
        /// project's gameType is 1; otherwise str comes back unchanged. In that mode a space is
        /// appended even when there are no selectors, so "Heal" becomes "Heal ". Selector numbers
        /// become names through the target-player dialog's helper, and names a and b add the Target
        /// label followed by "a,b".
        /// </summary>
        public static string UseMapTargetStr(TGameMapEventCommand c, string str = "")
        //gameType == 1 이면 MultiGame(데스매치)
        {
            // Checks the open project, not a passed-in one, so a description built for another
            // project still follows the open project's game type.
            if (NekoProject.instance.data.gameType != 1) return str;


            var sb = new StringBuilder();
            sb.Append(str);
            sb.Append(" ");

            // With an empty selector list, only the trailing space is added.
            if (c.targetPlayerSelector.Count > 0)
            {
                var selectors = EventCommandDialog_SetTargetPlayer.GetSelectorStrings(c.targetPlayerSelector);
                sb.Append(Strings.Target);

                // Produces the same result as joining with ",": a comma between entries and none
                // after the last.
                for (var i = 0; i < selectors.Count; i++)
                {
                    sb.Append(selectors[i] + "");

                    if (i != selectors.Count - 1)
                        sb.Append(',');
                }
            }

            return sb.ToString();
        }

        #endregion
    }
}
