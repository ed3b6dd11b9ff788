/*
 * Turns event commands and item traits stored in a GameProject into one-line readable
 * descriptions. The Get...Label helpers look up a database entry by index and prefix it with its
 * id. GetCommandDescription and GetTraitDescription read typed arguments through Helpers.GetArg
 * and combine localized Strings templates with StringTable fragments, resolving ids through those
 * helpers. AppendTargetPlayers adds the player selector in one game type. When no project is
 * passed, lookups fall back to Project.instance.ProjectData, so that singleton must be loaded
 * before any of these methods run.
 */
using Actions;
using AutoSave;
using Creator;
using Creator.Properties;
using GameData;
using Localization;
using network;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace Dialogs
{
	/// <summary>
	/// Holds only static methods. The two description methods are extension methods on
	/// GameMapEventCommand, so callers can write command.GetCommandDescription(map) or
	/// command.GetTraitDescription().
	/// </summary>
	public static class EventCommandFormatter
	{
		/// <summary>
		/// Builds a project variable label: the id goes through the StringTable.mzn() format, then
		/// the variable's name is appended, or StringTable.mzo() when the name is null or empty.
		/// Returns null when GetAtOrDefault finds nothing at that index; string.Format later
		/// renders that null as an empty piece. For id 3 with the name X, the result is mzn()
		/// formatted with 3, followed by X.
		/// </summary>
		public static string GetVariableLabel(int id, GameProject project = null)
		{
			// Lets callers such as GetCommandDescription pass null. It then reads
			// Project.instance.ProjectData, so the project must already be loaded.
			if (project == null)
			{
				project = Project.instance.ProjectData;
			}
			GameVariable variable = Helpers.GetAtOrDefault<GameVariable>(project.variables, id, null);
			string result;
			if (variable == null)
			{
				result = null;
			}
			else
			{
				result = string.Format(StringTable.mzn(), id) + ((variable.name != null && variable.name.Length > 0) ? variable.name : StringTable.mzo());
			}
			return result;
		}
		/// <summary>
		/// Same lookup and formatting as GetVariableLabel but against project.fieldVariables. Field
		/// variable 3 and project variable 3 are therefore separate entries with separate names.
		/// </summary>
		public static string GetFieldVariableLabel(int id, GameProject project = null)
		{
			if (project == null)
			{
				project = Project.instance.ProjectData;
			}
			GameVariable variable = Helpers.GetAtOrDefault<GameVariable>(project.fieldVariables, id, null);
			string result;
			if (variable == null)
			{
				result = null;
			}
			else
			{
				result = string.Format(StringTable.mzn(), id) + ((variable.name != null && variable.name.Length > 0) ? variable.name : StringTable.mzo());
			}
			return result;
		}
		/// <summary>
		/// Same pattern over project.worldVariables, the third variable store used by conditions
		/// and assignments.
		/// </summary>
		public static string GetWorldVariableLabel(int id, GameProject project = null)
		{
			if (project == null)
			{
				project = Project.instance.ProjectData;
			}
			GameVariable variable = Helpers.GetAtOrDefault<GameVariable>(project.worldVariables, id, null);
			string result;
			if (variable == null)
			{
				result = null;
			}
			else
			{
				result = string.Format(StringTable.mzn(), id) + ((variable.name != null && variable.name.Length > 0) ? variable.name : StringTable.mzo());
			}
			return result;
		}
		/// <summary>
		/// Item label with the same id prefix and empty-name fallback, looked up by index in
		/// project.items.
		/// </summary>
		public static string GetItemLabel(int id, GameProject project = null)
		{
			if (project == null)
			{
				project = Project.instance.ProjectData;
			}
			TGameItem tGameItem = Helpers.GetAtOrDefault<TGameItem>(project.items, id, null);
			string result;
			if (tGameItem == null)
			{
				result = null;
			}
			else
			{
				result = string.Format(StringTable.mzn(), id) + ((tGameItem.name != null && tGameItem.name.Length > 0) ? tGameItem.name : StringTable.mzo());
			}
			return result;
		}
		/// <summary>
		/// Job label from project.jobs, formatted like the other indexed labels.
		/// </summary>
		public static string GetJobLabel(int id, GameProject project = null)
		{
			if (project == null)
			{
				project = Project.instance.ProjectData;
			}
			GameJob job = Helpers.GetAtOrDefault<GameJob>(project.jobs, id, null);
			string result;
			if (job == null)
			{
				result = null;
			}
			else
			{
				result = string.Format(StringTable.mzn(), id) + ((job.name != null && job.name.Length > 0) ? job.name : StringTable.mzo());
			}
			return result;
		}
		/// <summary>
		/// Monster label from project.monsters, used by the monster spawn command.
		/// </summary>
		public static string GetMonsterLabel(int id, GameProject project = null)
		{
			if (project == null)
			{
				project = Project.instance.ProjectData;
			}
			GameMonster monster = Helpers.GetAtOrDefault<GameMonster>(project.monsters, id, null);
			string result;
			if (monster == null)
			{
				result = null;
			}
			else
			{
				result = string.Format(StringTable.mzn(), id) + ((monster.name != null && monster.name.Length > 0) ? monster.name : StringTable.mzo());
			}
			return result;
		}
		/// <summary>
		/// Unlike the other label helpers, a map label has no id prefix. The map is found through
		/// Helpers.FindMap rather than by list index, and only its name, or StringTable.mzo() when
		/// the name is empty, is returned.
		/// </summary>
		public static string GetMapLabel(int id, GameProject project = null)
		{
			if (project == null)
			{
				project = Project.instance.ProjectData;
			}
			MapNode map = Helpers.FindMap(project, id, null);
			string result;
			if (map == null)
			{
				result = null;
			}
			else
			{
				result = ((map.name != null && map.name.Length > 0) ? map.name : StringTable.mzo());
			}
			return result;
		}
		/// <summary>
		/// Skill label from project.skills. It is used by skill traits, skill conditions, skill
		/// commands and quick slots.
		/// </summary>
		public static string GetSkillLabel(int id, GameProject project = null)
		{
			if (project == null)
			{
				project = Project.instance.ProjectData;
			}
			GameSkill skill = Helpers.GetAtOrDefault<GameSkill>(project.skills, id, null);
			string result;
			if (skill == null)
			{
				result = null;
			}
			else
			{
				result = string.Format(StringTable.mzn(), id) + ((skill.name != null && skill.name.Length > 0) ? skill.name : StringTable.mzo());
			}
			return result;
		}
		/// <summary>
		/// Buff label from project.buffs. It is used by status traits and status conditions.
		/// </summary>
		public static string GetBuffLabel(int id, GameProject project = null)
		{
			if (project == null)
			{
				project = Project.instance.ProjectData;
			}
			GameBuff buff = Helpers.GetAtOrDefault<GameBuff>(project.buffs, id, null);
			string result;
			if (buff == null)
			{
				result = null;
			}
			else
			{
				result = string.Format(StringTable.mzn(), id) + ((buff.name != null && buff.name.Length > 0) ? buff.name : StringTable.mzo());
			}
			return result;
		}
		/// <summary>
		/// Common event label from project.commonEvents. It is used by the trigger traits and by
		/// the common event call command.
		/// </summary>
		public static string GetCommonEventLabel(int id, GameProject project = null)
		{
			if (project == null)
			{
				project = Project.instance.ProjectData;
			}
			CommonEvent commonEvent = Helpers.GetAtOrDefault<CommonEvent>(project.commonEvents, id, null);
			string result;
			if (commonEvent == null)
			{
				result = null;
			}
			else
			{
				result = string.Format(StringTable.mzn(), id) + ((commonEvent.name != null && commonEvent.name.Length > 0) ? commonEvent.name : StringTable.mzo());
			}
			return result;
		}
		/// <summary>
		/// Character label from project.characters. It is used by character change and pet
		/// commands.
		/// </summary>
		public static string GetCharacterLabel(int id, GameProject project = null)
		{
			if (project == null)
			{
				project = Project.instance.ProjectData;
			}
			GameCharacter character = Helpers.GetAtOrDefault<GameCharacter>(project.characters, id, null);
			string result;
			if (character == null)
			{
				result = null;
			}
			else
			{
				result = string.Format(StringTable.mzn(), id) + ((character.name != null && character.name.Length > 0) ? character.name : StringTable.mzo());
			}
			return result;
		}
		/// <summary>
		/// Animation label. It reads Animation.Name, capitalized, instead of a name field, but
		/// otherwise has the same id prefix and fallback.
		/// </summary>
		public static string GetAnimationLabel(int id, GameProject project = null)
		{
			if (project == null)
			{
				project = Project.instance.ProjectData;
			}
			Animation animation = Helpers.GetAtOrDefault<Animation>(project.animations, id, null);
			string result;
			if (animation == null)
			{
				result = null;
			}
			else
			{
				result = string.Format(StringTable.mzn(), id) + ((animation.Name != null && animation.Name.Length > 0) ? animation.Name : StringTable.mzo());
			}
			return result;
		}
		/// <summary>
		/// Maps the codes 0 to 3 to four fixed StringTable strings and prints any other code as its
		/// number, so 7 shows as 7 instead of failing. It renders the self-switch name in
		/// conditions and in case 65. The same four strings name quick slots 0 to 3 in case 78.
		/// </summary>
		public static string GetAssignmentOperatorText(int value)
		{
			string result;
			if (value == 0)
			{
				result = StringTable.mzp();
			}
			else if (value == 1)
			{
				result = StringTable.GetString8();
			}
			else if (value == 2)
			{
				result = StringTable.mzq();
			}
			else if (value == 3)
			{
				result = StringTable.mzr();
			}
			else
			{
				result = value.ToString();
			}
			return result;
		}
		/// <summary>
		/// Describes one trait entry stored as a GameMapEventCommand. The trait kind is the string
		/// under GetString18(). Each branch compares it with a StringTable key and fills the
		/// matching Strings.Trait_ template. A missing kind, or a kind that matches no branch,
		/// returns command.ToString(). Entity ids become labels through the label helpers, using
		/// the same project.
		/// </summary>
		public static string GetTraitDescription(this GameMapEventCommand command, GameProject project = null)
		{
			if (project == null)
			{
				project = Project.instance.ProjectData;
			}
			// The kind is compared with == on strings, which compares contents in C#. The
			// StringTable calls therefore need not return the same string instances.
			string traitType = Helpers.GetArg<string>(command, StringTable.GetString18(), null);
			if (traitType == null)
			{
				return command.ToString();
			}
			// Stat modifier trait. The text starts as GetString34(). It gains an nag() prefix only
			// when the number argument is above zero. Then comes a stat label whose template
			// depends on the source, then a value part chosen by mode.
			if (traitType == StringTable.GetString351())
			{
				int number = Helpers.GetArg<int>(command, StringTable.GetString352(), 0);
				string text = StringTable.GetString34();
				// The source defaults to GetString30(). A trait with no source argument but with a
				// stat therefore takes the job-stat branch.
				string source = Helpers.GetArg<string>(command, StringTable.GetString127(), StringTable.GetString30());
				string stat = Helpers.GetArg<string>(command, StringTable.naf(), null);
				if (number > 0)
				{
					text = string.Format(StringTable.nag(), number);
				}
				// All three branches append the argument under GetString125(), not the stat read
				// above. The stat only decides, together with the source, which template is used;
				// a null stat always falls to Strings.Trait_SetStat.
				if (stat != null && source == StringTable.GetString30())
				{
					text += Strings.Trait_SetJobStat + Helpers.GetArg<string>(command, StringTable.GetString125(), null);
				}
				else if (stat != null && source == StringTable.mvp())
				{
					text += Strings.Trait_SetItemStat + Helpers.GetArg<string>(command, StringTable.GetString125(), null);
				}
				else
				{
					text += Strings.Trait_SetStat + Helpers.GetArg<string>(command, StringTable.GetString125(), null);
				}
				// Modes 0 to 3 each read their own value key and format string. Any other mode
				// appends nothing, leaving only the prefix and the stat label.
				int mode = Helpers.GetArg<int>(command, StringTable.GetString126(), 0);
				if (mode == 0)
				{
					float value = Helpers.GetArg<float>(command, StringTable.GetString128(), 0f);
					// A value of 0 or more is preceded by StringTable.mze(), a negative one by
					// GetString34(). For -2.5 the float's own formatting supplies the minus sign.
					text += string.Format(StringTable.nah(), (value >= 0f) ? StringTable.mze() : StringTable.GetString34(), value);
				}
				else if (mode == 1)
				{
					text += string.Format(StringTable.nai(), Helpers.GetArg<float>(command, StringTable.GetString353(), 0f));
				}
				else if (mode == 2)
				{
					float value = Helpers.GetArg<float>(command, StringTable.GetString129(), 0f);
					// Same sign handling as mode 0, but with the mode-2 key GetString129() and the
					// naj() format.
					text += string.Format(StringTable.naj(), (value >= 0f) ? StringTable.mze() : StringTable.GetString34(), value);
				}
				else if (mode == 3)
				{
					text += string.Format(StringTable.nak(), Helpers.GetArg<float>(command, StringTable.GetString354(), 0f));
				}
				return text;
			}
			// Add-skill and remove-skill traits read the skill id under different keys, nal() and
			// nam(). Both resolve it with GetSkillLabel against the same project.
			if (traitType == StringTable.mzs())
			{
				return string.Format(Strings.Trait_AddSkill, GetSkillLabel(Helpers.GetArg<int>(command, StringTable.nal(), 0), project));
			}
			if (traitType == StringTable.mzt())
			{
				return string.Format(Strings.Trait_RemoveSkill, GetSkillLabel(Helpers.GetArg<int>(command, StringTable.nam(), 0), project));
			}
			// HP heal. A flag of 0 selects the percent template with the nao() value; any other
			// flag selects the fixed template with the nap() value. The MP branch below follows
			// the same pattern with its own keys.
			if (traitType == StringTable.mzu())
			{
				if (Helpers.GetArg<int>(command, StringTable.nan(), 0) == 0)
				{
					return string.Format(Strings.Trait_HealHP_Percent, Helpers.GetArg<int>(command, StringTable.nao(), 0));
				}
				return string.Format(Strings.Trait_HealHP_Fixed, Helpers.GetArg<int>(command, StringTable.nap(), 0));
			}
			if (traitType == StringTable.mzv())
			{
				if (Helpers.GetArg<int>(command, StringTable.naq(), 0) == 0)
				{
					return string.Format(Strings.Trait_HealMP_Percent, Helpers.GetArg<int>(command, StringTable.nar(), 0));
				}
				return string.Format(Strings.Trait_HealMP_Fixed, Helpers.GetArg<int>(command, StringTable.nas(), 0));
			}
			// Status traits pass two arguments in order: the buff label from one key, then a
			// second integer from another key. They fill Trait_AddStatus or Trait_RemoveStatus.
			if (traitType == StringTable.mzw())
			{
				return string.Format(Strings.Trait_AddStatus, GetBuffLabel(Helpers.GetArg<int>(command, StringTable.nat(), 0), project), Helpers.GetArg<int>(command, StringTable.nau(), 0));
			}
			if (traitType == StringTable.mzx())
			{
				return string.Format(Strings.Trait_RemoveStatus, GetBuffLabel(Helpers.GetArg<int>(command, StringTable.nav(), 0), project), Helpers.GetArg<int>(command, StringTable.naw(), 0));
			}
			// Triggers on use, unequip and death show the common event label plus a bool flag. The
			// flag picks Strings.Trait_CheckClient when true and Trait_CheckServer when false or
			// absent.
			if (traitType == StringTable.mzy())
			{
				return string.Format(Strings.Trait_WhenUsing, GetCommonEventLabel(Helpers.GetArg<int>(command, StringTable.nax(), 0), project), Helpers.GetArg<bool>(command, StringTable.nay(), false) ? Strings.Trait_CheckClient : Strings.Trait_CheckServer);
			}
			if (traitType == StringTable.mzz())
			{
				return string.Format(Strings.Trait_WhenUnequip, GetCommonEventLabel(Helpers.GetArg<int>(command, StringTable.naz(), 0), project), Helpers.GetArg<bool>(command, StringTable.nba(), false) ? Strings.Trait_CheckClient : Strings.Trait_CheckServer);
			}
			if (traitType == StringTable.naa())
			{
				return string.Format(Strings.Trait_WhenDead, GetCommonEventLabel(Helpers.GetArg<int>(command, StringTable.nbb(), 0), project), Helpers.GetArg<bool>(command, StringTable.nbc(), false) ? Strings.Trait_CheckClient : Strings.Trait_CheckServer);
			}
			// Job limit and job allow traits store their job list under the same key as the trait
			// kind and show only how many entries it has. The count is the commas plus one, so
			// 1,4,7 gives 3; an empty or missing list gives 0.
			if (traitType == StringTable.GetString19())
			{
				string jobs = Helpers.GetArg<string>(command, StringTable.GetString19(), StringTable.GetString34());
				return string.Format(Strings.Trait_LimitJob, string.IsNullOrEmpty(jobs) ? 0 : (jobs.Count((char e) => e == ',') + 1));
			}
			if (traitType == StringTable.GetString20())
			{
				string jobs = Helpers.GetArg<string>(command, StringTable.GetString20(), StringTable.GetString34());
				return string.Format(Strings.Trait_AllowJob, string.IsNullOrEmpty(jobs) ? 0 : (jobs.Count((char e) => e == ',') + 1));
			}
			// The level limit and the three script traits below also use the trait kind string as
			// their argument key. The script traits pass the stored script text straight into the
			// template, null when absent.
			if (traitType == StringTable.nab())
			{
				return string.Format(Strings.Trait_LimitLevel, Helpers.GetArg<int>(command, StringTable.nab(), 0));
			}
			if (traitType == StringTable.nac())
			{
				return string.Format(Strings.Trait_WhenUsingScript, Helpers.GetArg<string>(command, StringTable.nac(), null));
			}
			if (traitType == StringTable.nad())
			{
				return string.Format(Strings.Trait_WhenUnequipScript, Helpers.GetArg<string>(command, StringTable.nad(), null));
			}
			if (traitType == StringTable.nae())
			{
				return string.Format(Strings.Trait_WhenDeadScript, Helpers.GetArg<string>(command, StringTable.nae(), null));
			}
			return command.ToString();
		}
		/// <summary>
		/// Produces a one-line description of an event command by switching on command.type. map is
		/// used only to resolve event names and may be null; those names then fall back to
		/// StringTable.mzg(), string.Empty or null, depending on the case. useSelfLabel replaces
		/// the event name in direction conditions with StringTable.nbn().
		/// </summary>
		public static string GetCommandDescription(this GameMapEventCommand command, TileMap map, bool useSelfLabel = false)
		{
			switch (command.type)
			{
			case 0:
				// Missing chat text becomes a null argument, which string.Format renders as empty.
				return string.Format(Strings.Command_Chat, Helpers.GetArg<string>(command, StringTable.GetString208(), null));
			case 1:
				// Commands without arguments still pass through string.Format with an empty array,
				// which also turns any doubled braces in the template into single ones.
				return string.Format(Strings.Command_Selection, new object[0]);
			// Target pattern. When GetString149() is 0 the target is one variable under
			// GetString178(). Otherwise two variable labels, from GetString180() then
			// GetString179(), are combined through the nbe() format. Cases 71, 82, 15, 69 and 84
			// build their targets the same way.
			case 68:
			{
				string target = StringTable.GetString34();
				string title = Helpers.GetArg<string>(command, StringTable.nbd(), null);
				if (Helpers.GetArg<int>(command, StringTable.GetString149(), 0) == 0)
				{
					target = GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString178(), 0), null);
				}
				else
				{
					target = string.Format(StringTable.nbe(), GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString180(), 0), null), GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString179(), 0), null));
				}
				return string.Format(Strings.Command_SelectItem, title, target);
			}
			// Item level change. Modes 0, 1 and 2 pick mze(), mzo() and GetString2() as the
			// operation text. Any other mode keeps the initial mze(), so it reads like mode 0.
			case 71:
			{
				string target = StringTable.GetString34();
				string operation = StringTable.mze();
				int level = Helpers.GetArg<int>(command, StringTable.GetString263(), 0);
				int mode = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
				if (Helpers.GetArg<int>(command, StringTable.GetString149(), 0) == 0)
				{
					target = GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString178(), 0), null);
				}
				else
				{
					target = string.Format(StringTable.nbe(), GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString180(), 0), null), GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString179(), 0), null));
				}
				if (mode == 0)
				{
					operation = StringTable.mze();
				}
				else if (mode == 1)
				{
					operation = StringTable.mzo();
				}
				else if (mode == 2)
				{
					operation = StringTable.GetString2();
				}
				return string.Format(Strings.Command_SetItemLevel, target, operation, level);
			}
			// Item option change with modes 0 to 3. Remove and replace share one template, with
			// Strings.Remove or Strings.Replace as its first argument, and read their index from
			// different keys. Any other mode leaves the option text empty.
			case 82:
			{
				string target = StringTable.GetString34();
				if (Helpers.GetArg<int>(command, StringTable.GetString149(), 0) == 0)
				{
					target = GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString178(), 0), null);
				}
				else
				{
					target = string.Format(StringTable.nbe(), GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString180(), 0), null), GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString179(), 0), null));
				}
				string option = StringTable.GetString34();
				int mode = Helpers.GetArg<int>(command, StringTable.GetString181(), 0);
				if (mode == 0)
				{
					option = string.Format(Strings.Command_SetItemOption_Add, Helpers.GetArg<int>(command, StringTable.GetString265(), 0));
				}
				else if (mode == 1)
				{
					option = string.Format(Strings.Command_SetItemOption_ReplaceRemove, Strings.Remove, Helpers.GetArg<int>(command, StringTable.GetString266(), 0));
				}
				else if (mode == 2)
				{
					option = string.Format(Strings.Command_SetItemOption_ReplaceRemove, Strings.Replace, Helpers.GetArg<int>(command, StringTable.GetString267(), 0));
				}
				else if (mode == 3)
				{
					option = Strings.Command_SetItemOption_Clear;
				}
				return string.Format(Strings.Command_SetItemOption, target, option);
			}
			// Input and coupon commands share the same argument keys and layout; only the template
			// differs.
			case 2:
				return string.Format(Strings.Command_Input, Helpers.GetArg<int>(command, StringTable.nbf(), 0), GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString130(), 0), null));
			case 93:
				return string.Format(Strings.Command_UseCoupon, Helpers.GetArg<int>(command, StringTable.nbf(), 0), GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString130(), 0), null));
			case 5:
				return string.Format(Strings.Command_Wait, Helpers.GetArg<float>(command, StringTable.GetString227(), 0f));
			case 6:
				// Formats the text argument through StringTable.nbg(), defaulting to GetString34()
				// instead of null.
				return string.Format(StringTable.nbg(), Helpers.GetArg<string>(command, StringTable.GetString208(), StringTable.GetString34()));
			// Condition. The text starts with Strings.Command_If and one kind-specific clause is
			// appended. Target players are added at the end for every kind, including unknown
			// kinds that add no clause.
			case 7:
			{
				int kind = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
				string text = Strings.Command_If;
				// Kinds 0, 6 and 7 share one layout over project, world and field variables. The
				// template is the variable-type word plus nbh(). The right side is the literal
				// integer when its mode flag is 0 and another variable label otherwise. The
				// comparison word comes from LabelTable.GetLabel with the stored operator code.
				// Each kind reads its own set of keys.
				if (kind == 0)
				{
					text += string.Format(Strings.Variable + StringTable.nbh(), GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString130(), 0), null), (Helpers.GetArg<int>(command, StringTable.GetString131(), 0) == 0) ? Helpers.GetArg<int>(command, StringTable.GetString132(), 0).ToString() : GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString133(), 0), null), LabelTable.GetLabel(Helpers.GetArg<int>(command, StringTable.GetString134(), 0)));
				}
				else if (kind == 6)
				{
					text += string.Format(Strings.WorldVariable + StringTable.nbh(), GetWorldVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString135(), 0), null), (Helpers.GetArg<int>(command, StringTable.GetString136(), 0) == 0) ? Helpers.GetArg<int>(command, StringTable.GetString137(), 0).ToString() : GetWorldVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString138(), 0), null), LabelTable.GetLabel(Helpers.GetArg<int>(command, StringTable.GetString139(), 0)));
				}
				else if (kind == 7)
				{
					text += string.Format(Strings.FieldVariable + StringTable.nbh(), GetFieldVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString140(), 0), null), (Helpers.GetArg<int>(command, StringTable.GetString141(), 0) == 0) ? Helpers.GetArg<int>(command, StringTable.GetString142(), 0).ToString() : GetFieldVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString143(), 0), null), LabelTable.GetLabel(Helpers.GetArg<int>(command, StringTable.GetString144(), 0)));
				}
				else if (kind == 1)
				{
					// Self-switch condition: the switch name from GetAssignmentOperatorText, then
					// nbk() for a stored 0 and nbj() otherwise.
					text += string.Format(Strings.SelfSwitch + StringTable.nbi(), GetAssignmentOperatorText(Helpers.GetArg<int>(command, StringTable.GetString145(), 0)), (Helpers.GetArg<int>(command, StringTable.GetString146(), 0) == 0) ? StringTable.nbk() : StringTable.nbj());
				}
				else if (kind == 2)
				{
					// Timer condition. A flag of 0 picks the longer wording and anything else the
					// shorter one, followed by the integers under GetString147() and
					// GetString148().
					text += string.Format(Strings.Command_If_Timer, (Helpers.GetArg<int>(command, StringTable.GetString150(), 0) == 0) ? Strings.Command_If_Timer_Longer : Strings.Command_If_Timer_Short, Helpers.GetArg<int>(command, StringTable.GetString147(), 0), Helpers.GetArg<int>(command, StringTable.GetString148(), 0));
				}
				else if (kind == 3)
				{
					// Player checks 0 to 6 cover item count, equipped item, skill level, gold,
					// job, status and team. Any other check appends nothing after
					// Strings.Command_If.
					int check = Helpers.GetArg<int>(command, StringTable.GetString151(), 0);
					if (check == 0)
					{
						text += string.Format(Strings.Command_If_HasItem, GetItemLabel(Helpers.GetArg<int>(command, StringTable.GetString152(), 0), null), Helpers.GetArg<int>(command, StringTable.GetString153(), 0));
					}
					else if (check == 1)
					{
						text += string.Format(Strings.Command_If_EquipItem, GetItemLabel(Helpers.GetArg<int>(command, StringTable.GetString154(), 0), null));
					}
					else if (check == 2)
					{
						text += string.Format(Strings.Command_If_HasSkill, GetSkillLabel(Helpers.GetArg<int>(command, StringTable.GetString155(), 0), null), Helpers.GetArg<int>(command, StringTable.GetString156(), 0));
					}
					else if (check == 3)
					{
						// The gold check passes the amount first, then a word chosen by the
						// GetString157() flag: nbm() for 0, nbl() otherwise.
						text += string.Format(Strings.Command_If_HasGold, Helpers.GetArg<int>(command, StringTable.GetString158(), 0), (Helpers.GetArg<int>(command, StringTable.GetString157(), 0) == 0) ? StringTable.nbm() : StringTable.nbl());
					}
					else if (check == 4)
					{
						text += string.Format(Strings.Command_If_Job, GetJobLabel(Helpers.GetArg<int>(command, StringTable.GetString159(), 0), null));
					}
					else if (check == 5)
					{
						text += string.Format(Strings.Command_If_Status, GetBuffLabel(Helpers.GetArg<int>(command, StringTable.GetString160(), 0), null));
					}
					else if (check == 6)
					{
						int team = Helpers.GetArg<int>(command, StringTable.GetString161(), 0);
						// The stored team index is shown one-based, so a stored 0 prints as 1. The
						// increment changes only the local copy.
						text += string.Format(Strings.Command_If_Team, ++team);
					}
				}
				else if (kind == 4)
				{
					// Event name order: the nbn() self label when useSelfLabel is set, else the
					// map's name for the stored event key, else mzg() when no map is given.
					string eventName = useSelfLabel ? StringTable.nbn() : ((map != null) ? map.GetEventName(Helpers.GetArg<string>(command, StringTable.GetString162(), null)) : StringTable.mzg());
					int direction = Helpers.GetArg<int>(command, StringTable.GetString163(), 0);
					string directionText = StringTable.GetString34();
					// Direction codes 0 to 3 map to up, right, down and left; other codes leave
					// the text empty. The result is lower-cased with ToLower, which uses the
					// current culture.
					if (direction == 0)
					{
						directionText = Strings.Direction_Up;
					}
					else if (direction == 1)
					{
						directionText = Strings.Direction_Right;
					}
					else if (direction == 2)
					{
						directionText = Strings.Direction_Down;
					}
					else if (direction == 3)
					{
						directionText = Strings.Direction_Left;
					}
					text += string.Format(Strings.Command_If_Direction, eventName, directionText.ToLower());
				}
				else if (kind == 5)
				{
					text += string.Format(Strings.Command_If_Script, Helpers.GetArg<string>(command, StringTable.GetString167(), null));
				}
				text = AppendTargetPlayers(command, text);
				return text;
			}
			case 8:
				return string.Format(Strings.Command_Repeat, new object[0]);
			case 9:
				return string.Format(Strings.Command_RepeatBreak, new object[0]);
			case 53:
				return string.Format(Strings.Command_EventBreak, new object[0]);
			case 11:
				return string.Format(Strings.Command_DeleteEvent, new object[0]);
			case 12:
				return string.Format(Strings.Command_GlobalEvent, GetCommonEventLabel(Helpers.GetArg<int>(command, StringTable.GetString219(), 0), null));
			case 13:
				return string.Format(Strings.Command_Label, Helpers.GetArg<string>(command, StringTable.GetString230(), StringTable.GetString34()));
			case 14:
				return string.Format(Strings.Command_GotoLabel, Helpers.GetArg<string>(command, StringTable.GetString230(), StringTable.GetString34()));
			// Money given. When GetString18() is 0 the literal amount under GetString202() is
			// shown; anything else shows the variable label under GetString220(). Case 63 below is
			// the same layout for removal.
			case 17:
			{
				string text = StringTable.GetString34();
				if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0)
				{
					text = string.Format(Strings.Command_AddGameMoney, Helpers.GetArg<int>(command, StringTable.GetString202(), 0));
					text = AppendTargetPlayers(command, text);
				}
				else
				{
					text = string.Format(Strings.Command_AddGameMoney, GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString220(), 0), null));
					text = AppendTargetPlayers(command, text);
				}
				return text;
			}
			case 63:
			{
				string text = StringTable.GetString34();
				if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0)
				{
					text = string.Format(Strings.Command_RemoveGameMoney, Helpers.GetArg<int>(command, StringTable.GetString202(), 0));
					text = AppendTargetPlayers(command, text);
				}
				else
				{
					text = string.Format(Strings.Command_RemoveGameMoney, GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString220(), 0), null));
					text = AppendTargetPlayers(command, text);
				}
				return text;
			}
			// EXP add and remove read the literal amount as long, unlike the int used for money
			// and damage. Amounts above int.MaxValue therefore still display in full.
			case 79:
			{
				string text = StringTable.GetString34();
				if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0)
				{
					text = string.Format(Strings.Command_AddEXP, Helpers.GetArg<long>(command, StringTable.GetString202(), 0L));
				}
				else
				{
					text = string.Format(Strings.Command_AddEXP, GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString220(), 0), null));
				}
				text = AppendTargetPlayers(command, text);
				return text;
			}
			case 85:
			{
				string text = StringTable.GetString34();
				if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0)
				{
					text = string.Format(Strings.Command_RemoveEXP, Helpers.GetArg<long>(command, StringTable.GetString202(), 0L));
				}
				else
				{
					text = string.Format(Strings.Command_RemoveEXP, GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString220(), 0), null));
				}
				text = AppendTargetPlayers(command, text);
				return text;
			}
			// Damage uses the same literal-or-variable choice as money, with an int amount.
			case 49:
			{
				string text = StringTable.GetString34();
				if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0)
				{
					text = string.Format(Strings.Command_Damage, Helpers.GetArg<int>(command, StringTable.GetString202(), 0));
				}
				else
				{
					text = string.Format(Strings.Command_Damage, GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString220(), 0), null));
				}
				text = AppendTargetPlayers(command, text);
				return text;
			}
			case 64:
				return string.Format(Strings.Command_UseCube, Helpers.GetArg<int>(command, StringTable.GetString202(), 0));
			// Item add: the item label, then the literal count when mode is 0, or otherwise the
			// label of the variable holding the count. Case 58 is the removal form with identical
			// keys.
			case 18:
			{
				string text = StringTable.GetString34();
				int mode = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
				text = string.Format(Strings.Command_AddItem, GetItemLabel(Helpers.GetArg<int>(command, StringTable.GetString221(), 0), null), (mode == 0) ? Helpers.GetArg<int>(command, StringTable.GetString59(), 0).ToString() : GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString222(), 0), null));
				text = AppendTargetPlayers(command, text);
				return text;
			}
			case 58:
			{
				string text = StringTable.GetString34();
				int mode = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
				text = string.Format(Strings.Command_RemoveItem, GetItemLabel(Helpers.GetArg<int>(command, StringTable.GetString221(), 0), null), (mode == 0) ? Helpers.GetArg<int>(command, StringTable.GetString59(), 0).ToString() : GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString222(), 0), null));
				text = AppendTargetPlayers(command, text);
				return text;
			}
			// Job change. Mode 0 names the job and mode 1 names the variable holding it. Any other
			// mode formats an empty job text, still with target players.
			case 57:
			{
				int mode = Helpers.GetArg<int>(command, StringTable.GetString149(), 0);
				string text = StringTable.GetString34();
				if (mode == 0)
				{
					text = GetJobLabel(Helpers.GetArg<int>(command, StringTable.GetString258(), 0), null);
				}
				else if (mode == 1)
				{
					text = GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString178(), 0), null);
				}
				text = string.Format(Strings.Command_SetJob, text);
				text = AppendTargetPlayers(command, text);
				return text;
			}
			// Monster spawn position. Mode 0 names an event on the map, null when no map is given.
			// Mode 1 formats two coordinates with nbp(). Mode 2 uses Strings.Random. Any other
			// mode leaves the position null, which prints as empty.
			case 52:
			{
				string position = null;
				int positionMode = Helpers.GetArg<int>(command, StringTable.nbo(), 0);
				if (positionMode == 0)
				{
					position = ((map != null) ? map.GetEventName(Helpers.GetArg<string>(command, StringTable.GetString215(), null)) : null);
				}
				else if (positionMode == 1)
				{
					position = string.Format(StringTable.nbp(), Helpers.GetArg<int>(command, StringTable.GetString252(), 0), Helpers.GetArg<int>(command, StringTable.GetString253(), 0));
				}
				else if (positionMode == 2)
				{
					position = Strings.Random;
				}
				return string.Format(Strings.Command_SpawnMonster, GetMonsterLabel(Helpers.GetArg<int>(command, StringTable.GetString228(), 0), null), position);
			}
			// Skill add. A missing level argument defaults to 1 rather than 0, so a command
			// without that key reads as level 1.
			case 60:
			{
				string text;
				if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0)
				{
					text = string.Format(Strings.Command_AddSkill, GetSkillLabel(Helpers.GetArg<int>(command, StringTable.GetString224(), 0), null), Helpers.GetArg<int>(command, StringTable.GetString225(), 1));
				}
				else
				{
					text = string.Format(Strings.Command_AddSkill, GetSkillLabel(Helpers.GetArg<int>(command, StringTable.GetString224(), 0), null), GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString226(), 0), null));
				}
				text = AppendTargetPlayers(command, text);
				return text;
			}
			case 73:
			{
				string text = StringTable.GetString34();
				text = string.Format(Strings.Command_RemoveSkill, GetSkillLabel(Helpers.GetArg<int>(command, StringTable.GetString224(), 0), null));
				text = AppendTargetPlayers(command, text);
				return text;
			}
			// Teleport. Mode 0 shows the map label with two literal integers. Mode 1 puts three
			// variable labels into the same three template slots. Any other mode returns empty
			// text and, unlike modes 0 and 1, adds no target players.
			case 19:
			{
				int mode = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
				string text = StringTable.GetString34();
				if (mode == 0)
				{
					string mapName = GetMapLabel(Helpers.GetArg<int>(command, StringTable.GetString248(), 0), null);
					text = string.Format(Strings.Command_Teleport, mapName, Helpers.GetArg<int>(command, StringTable.GetString216(), 0), Helpers.GetArg<int>(command, StringTable.GetString217(), 0));
					text = AppendTargetPlayers(command, text);
					return text;
				}
				if (mode == 1)
				{
					text = string.Format(Strings.Command_Teleport, GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString249(), 0), null), GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString250(), 0), null), GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString251(), 0), null));
					text = AppendTargetPlayers(command, text);
					return text;
				}
				return text;
			}
			// Character change. Any mode other than 0 is treated as a variable id and labeled from
			// the project variables, reading the same GetString261() key.
			case 56:
			{
				int mode = Helpers.GetArg<int>(command, StringTable.GetString149(), 0);
				string text = StringTable.GetString34();
				if (mode == 0)
				{
					text = string.Format(Strings.Command_SetCharacter, GetCharacterLabel(Helpers.GetArg<int>(command, StringTable.GetString261(), 0), null));
					text = AppendTargetPlayers(command, text);
					return text;
				}
				text = string.Format(Strings.Command_SetCharacter, GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString261(), 0), null));
				text = AppendTargetPlayers(command, text);
				return text;
			}
			// Timer switch. The bool under GetString213() defaults to true, so a command without
			// it describes the timer being turned on.
			case 16:
			{
				string text = StringTable.GetString34();
				if (Helpers.GetArg<bool>(command, StringTable.GetString213(), true))
				{
					text = string.Format(Strings.Command_SetTimer_On, Helpers.GetArg<float>(command, StringTable.GetString227(), 0f));
					text = AppendTargetPlayers(command, text);
					return text;
				}
				text = string.Format(Strings.Command_SetTimer_Off, Helpers.GetArg<float>(command, StringTable.GetString227(), 0f));
				text = AppendTargetPlayers(command, text);
				return text;
			}
			case 20:
				return string.Format(Strings.Command_SetEventPosition, Helpers.GetArg<int>(command, StringTable.GetString216(), 0), Helpers.GetArg<int>(command, StringTable.GetString217(), 0));
			// The packed color integer is split into bytes for the template: bits 16-23, 8-15 and
			// 0-7, then the top byte 24-31, followed by the duration. For 0x80FF4000 that gives
			// 255, 64, 0 and 128. The & 255 mask also removes the sign extension that >> brings
			// for negative values, keeping each byte in 0..255.
			case 30:
			{
				int color = Helpers.GetArg<int>(command, StringTable.GetString234(), 0);
				string text = string.Format(Strings.Command_Flash, new object[]
				{
					color >> 16 & 255,
					color >> 8 & 255,
					color & 255,
					color >> 24 & 255,
					Helpers.GetArg<float>(command, StringTable.GetString227(), 0f)
				});
				text = AppendTargetPlayers(command, text);
				return text;
			}
			case 31:
			{
				string text = string.Format(Strings.Command_Shake, Helpers.GetArg<int>(command, StringTable.nbq(), 0), Helpers.GetArg<int>(command, StringTable.nbr(), 0), Helpers.GetArg<float>(command, StringTable.GetString227(), 0f));
				text = AppendTargetPlayers(command, text);
				return text;
			}
			// Same byte split as the flash case, but without target players.
			case 54:
			{
				int color = Helpers.GetArg<int>(command, StringTable.GetString234(), 0);
				return string.Format(Strings.Command_Tone, new object[]
				{
					color >> 16 & 255,
					color >> 8 & 255,
					color & 255,
					color >> 24 & 255,
					Helpers.GetArg<float>(command, StringTable.GetString227(), 0f)
				});
			}
			// Same byte split again for ambient light, also without target players.
			case 74:
			{
				int color = Helpers.GetArg<int>(command, StringTable.GetString234(), 0);
				return string.Format(Strings.Command_AmbientLight, new object[]
				{
					color >> 16 & 255,
					color >> 8 & 255,
					color & 255,
					color >> 24 & 255,
					Helpers.GetArg<float>(command, StringTable.GetString227(), 0f)
				});
			}
			// Variable assignment for three stores: 15 for project variables, 69 for world
			// variables and 84 for field variables. Target, operation and operand are built the
			// same way for all three; only the list used for labels and the final template differ.
			case 15:
			case 69:
			case 84:
			{
				string target = StringTable.GetString34();
				if (command.type == 15)
				{
					if (Helpers.GetArg<int>(command, StringTable.GetString149(), 0) == 0)
					{
						target = GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString178(), 0), null);
					}
					else
					{
						target = string.Format(StringTable.nbe(), GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString180(), 0), null), GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString179(), 0), null));
					}
				}
				else if (command.type == 69)
				{
					if (Helpers.GetArg<int>(command, StringTable.GetString149(), 0) == 0)
					{
						target = GetWorldVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString178(), 0), null);
					}
					else
					{
						target = string.Format(StringTable.nbe(), GetWorldVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString180(), 0), null), GetWorldVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString179(), 0), null));
					}
				}
				else if (command.type == 84)
				{
					if (Helpers.GetArg<int>(command, StringTable.GetString149(), 0) == 0)
					{
						target = GetFieldVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString178(), 0), null);
					}
					else
					{
						target = string.Format(StringTable.nbe(), GetFieldVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString180(), 0), null), GetFieldVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString179(), 0), null));
					}
				}
				// Operation codes 0 to 5 map to StringTable strings. Code 0 and any unknown code
				// both end up with GetString2().
				string operation = StringTable.GetString2();
				int operationType = Helpers.GetArg<int>(command, StringTable.GetString181(), 0);
				if (operationType == 0)
				{
					operation = StringTable.GetString2();
				}
				else if (operationType == 1)
				{
					operation = StringTable.nbs();
				}
				else if (operationType == 2)
				{
					operation = StringTable.nbt();
				}
				else if (operationType == 3)
				{
					operation = StringTable.nbu();
				}
				else if (operationType == 4)
				{
					operation = StringTable.nbv();
				}
				else if (operationType == 5)
				{
					operation = StringTable.nbw();
				}
				int operandType = Helpers.GetArg<int>(command, StringTable.GetString182(), 0);
				// The operand starts as the operand type number. An unknown type, or a pet value
				// other than 0 and 1, therefore shows that number.
				string operand = operandType.ToString();
				if (operandType == 0)
				{
					operand = Helpers.GetArg<int>(command, StringTable.GetString183(), 0).ToString();
				}
				else if (operandType == 1)
				{
					// Variable operands show the variable-type word, nbx() and the raw id number,
					// not the looked-up label. Operand types 8 and 9 do the same for world and
					// field variables.
					operand = Strings.Variable + StringTable.nbx() + Helpers.GetArg<int>(command, StringTable.GetString184(), 0).ToString();
				}
				else if (operandType == 2)
				{
					// Random range: the bounds under GetString185() and GetString186() fill the
					// Strings.Random plus nby() format.
					operand = string.Format(Strings.Random + StringTable.nby(), Helpers.GetArg<int>(command, StringTable.GetString185(), 0), Helpers.GetArg<int>(command, StringTable.GetString186(), 0));
				}
				else if (operandType == 3)
				{
					operand = string.Format(Strings.Command_SetVar_ItemQuantity, GetItemLabel(Helpers.GetArg<int>(command, StringTable.GetString187(), 0), null));
				}
				else if (operandType == 4)
				{
					// Player stat codes 0 to 10 map to fixed Strings entries; higher codes print
					// as the number.
					int playerStat = Helpers.GetArg<int>(command, StringTable.GetString188(), 0);
					if (playerStat == 0)
					{
						operand = Strings.Command_SetVar_Player_Lv;
					}
					else if (playerStat == 1)
					{
						operand = Strings.Command_SetVar_Player_EXP;
					}
					else if (playerStat == 2)
					{
						operand = Strings.Command_SetVar_Player_HP;
					}
					else if (playerStat == 3)
					{
						operand = Strings.Command_SetVar_Player_MP;
					}
					else if (playerStat == 4)
					{
						operand = Strings.Command_SetVar_Player_MaxHP;
					}
					else if (playerStat == 5)
					{
						operand = Strings.Command_SetVar_Player_MaxMP;
					}
					else if (playerStat == 6)
					{
						operand = Strings.Command_SetVar_Player_Dead;
					}
					else if (playerStat == 7)
					{
						operand = Strings.Command_SetVar_Player_TeamTag;
					}
					else if (playerStat == 8)
					{
						operand = Strings.Command_SetVar_Player_Fatigue;
					}
					else if (playerStat == 9)
					{
						operand = Strings.Command_SetVar_Player_PartyCount;
					}
					else if (playerStat == 10)
					{
						operand = Strings.Command_SetVar_Player_ClanID;
					}
					else
					{
						operand = playerStat.ToString();
					}
				}
				else if (operandType == 5)
				{
					// Event operand: the event name, or GetString34() without a map, then a suffix
					// for value codes 0 to 3. Other codes append their number directly to the name
					// text.
					operand = string.Format(Strings.Command_SetVar_Event, (map != null) ? map.GetEventName(Helpers.GetArg<string>(command, StringTable.GetString189(), null)) : StringTable.GetString34());
					int eventValue = Helpers.GetArg<int>(command, StringTable.GetString190(), 0);
					if (eventValue == 0)
					{
						operand += StringTable.nbz();
					}
					else if (eventValue == 1)
					{
						operand += StringTable.nca();
					}
					else if (eventValue == 2)
					{
						operand += Strings.Command_SetVar_Event_Dir;
					}
					else if (eventValue == 3)
					{
						operand += Strings.Command_SetVar_Event_TilesetTag;
					}
					else
					{
						operand += eventValue.ToString();
					}
				}
				else if (operandType == 6)
				{
					// Other-value codes 0 to 6 map to fixed Strings entries; higher codes print as
					// the number.
					int otherValue = Helpers.GetArg<int>(command, StringTable.GetString191(), 0);
					if (otherValue == 0)
					{
						operand = Strings.Command_SetVar_Etc_Gold;
					}
					else if (otherValue == 1)
					{
						operand = Strings.Command_SetVar_Etc_WorldTimer;
					}
					else if (otherValue == 2)
					{
						operand = Strings.Command_SetVar_Etc_MapID;
					}
					else if (otherValue == 3)
					{
						operand = Strings.Command_SetVar_Etc_MapPlayerCount;
					}
					else if (otherValue == 4)
					{
						operand = Strings.Command_SetVar_Etc_Today;
					}
					else if (otherValue == 5)
					{
						operand = Strings.Command_SetVar_Etc_MapTimer;
					}
					else if (otherValue == 6)
					{
						operand = Strings.Command_SetVar_Etc_PlayerTimer;
					}
					else
					{
						operand = otherValue.ToString();
					}
				}
				else if (operandType == 7)
				{
					operand = string.Format(Strings.Command_SetVar_Script, Helpers.GetArg<string>(command, StringTable.GetString192(), null));
				}
				else if (operandType == 8)
				{
					operand = Strings.WorldVariable + StringTable.nbx() + Helpers.GetArg<int>(command, StringTable.GetString193(), 0).ToString();
				}
				else if (operandType == 9)
				{
					operand = Strings.FieldVariable + StringTable.nbx() + Helpers.GetArg<int>(command, StringTable.GetString194(), 0).ToString();
				}
				else if (operandType == 10)
				{
					// Item slot operand. Item value codes 0 to 4 pick the field text, and any
					// other code leaves it empty. The slot is written as ncc() followed by the
					// number under GetString195().
					int itemValue = Helpers.GetArg<int>(command, StringTable.GetString196(), 0);
					string itemValueText = StringTable.GetString34();
					if (itemValue == 0)
					{
						itemValueText = StringTable.ncb();
					}
					else if (itemValue == 1)
					{
						itemValueText = Strings.ItemId;
					}
					else if (itemValue == 2)
					{
						itemValueText = Strings.Level;
					}
					else if (itemValue == 3)
					{
						itemValueText = Strings.Count;
					}
					else if (itemValue == 4)
					{
						itemValueText = Strings.OptionCount;
					}
					operand = string.Format(Strings.Command_SetVariable_Item, StringTable.ncc() + Helpers.GetArg<int>(command, StringTable.GetString195(), 0).ToString(), itemValueText);
				}
				else if (operandType == 11)
				{
					int petValue = Helpers.GetArg<int>(command, StringTable.GetString197(), 0);
					if (petValue == 0)
					{
						operand = Strings.Command_SetVar_Pet_Lv;
					}
					else if (petValue == 1)
					{
						operand = Strings.Command_SetVar_Pet_EXP;
					}
				}
				else if (operandType == 12)
				{
					// Player list operand. The stored comma list is trimmed, split with empty
					// pieces dropped, parsed into ints and passed to
					// PlayerSelectDialog.BuildLabels; 2,,5 yields ids 2 and 5. A piece that is not
					// an integer makes int.Parse throw FormatException, which propagates out of
					// this method.
					List<string> players = PlayerSelectDialog.BuildLabels(Helpers.GetArg<string>(command, StringTable.GetString198(), StringTable.GetString34()).Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select((string s) => int.Parse(s)).ToList());
					// The labels are joined with mzf() and wrapped in ncd() and ncf(). An empty
					// list shows nce() between them instead.
					operand = StringTable.ncd() + ((players.Count == 0) ? StringTable.nce() : string.Join(StringTable.mzf(), players)) + StringTable.ncf();
					string suffix = StringTable.GetString34();
					// Strings.PlayerCount is appended only when the GetString199() flag is 0;
					// otherwise the suffix stays GetString34().
					if (Helpers.GetArg<int>(command, StringTable.GetString199(), 0) == 0)
					{
						suffix = Strings.PlayerCount;
					}
					operand += suffix;
				}
				// The final template is picked by the same type code that picked the variable list
				// above.
				if (command.type == 15)
				{
					return string.Format(Strings.Command_SetVariable, target, operation, operand);
				}
				if (command.type == 69)
				{
					return string.Format(Strings.Command_SetWorldVariable, target, operation, operand);
				}
				if (command.type == 84)
				{
					return string.Format(Strings.Command_SetFieldVariable, target, operation, operand);
				}
				return StringTable.GetString34();
			}
			// Self-switch set: the name from GetAssignmentOperatorText, then nbk() when the bool
			// under GetString213() is true and nbj() otherwise. The condition in case 7 uses the
			// same pair, but with an int where 0 selects nbk().
			case 65:
			{
				string switchName = GetAssignmentOperatorText(Helpers.GetArg<int>(command, StringTable.GetString145(), 0));
				return string.Format(Strings.Command_SetSelfSwitch, switchName, Helpers.GetArg<bool>(command, StringTable.GetString213(), false) ? StringTable.nbk() : StringTable.nbj());
			}
			// Show picture. Project.instance.GetResourceName turns the stored resource key into a
			// display name. The anchor integer is cast to SolsavikAnchorType, so the nch() format
			// prints the enum member name, or the bare number when no member matches.
			case 32:
			{
				string resourceName = Project.instance.GetResourceName(Helpers.GetArg<string>(command, StringTable.GetString238(), StringTable.GetString34()));
				string text = string.Format(Strings.Command_ShowPicture, Helpers.GetArg<int>(command, StringTable.ncg(), 0), resourceName);
				text += string.Format(StringTable.nch(), (SolsavikAnchorType)Helpers.GetArg<int>(command, StringTable.nci(), 0));
				text = AppendTargetPlayers(command, text);
				return text;
			}
			case 36:
			{
				string text = string.Format(Strings.Command_HidePicture, Helpers.GetArg<int>(command, StringTable.ncg(), 0));
				text = AppendTargetPlayers(command, text);
				return text;
			}
			// Move, rotate and hide show only the picture number under ncg(). The color change in
			// case 35 does the same but without target players.
			case 33:
			{
				string text = string.Format(Strings.Command_MovePicture, Helpers.GetArg<int>(command, StringTable.ncg(), 0));
				text = AppendTargetPlayers(command, text);
				return text;
			}
			case 34:
			{
				string text = string.Format(Strings.Command_RotatePicture, Helpers.GetArg<int>(command, StringTable.ncg(), 0));
				text = AppendTargetPlayers(command, text);
				return text;
			}
			case 35:
				return string.Format(Strings.Command_ColorPicture, Helpers.GetArg<int>(command, StringTable.ncg(), 0));
			// Sound commands each read their own key and map the stored resource key to a display
			// name through Project.instance.GetResourceName.
			case 38:
			{
				string resourceName = Project.instance.GetResourceName(Helpers.GetArg<string>(command, StringTable.GetString231(), StringTable.GetString34()));
				return string.Format(Strings.Command_PlayBGM, resourceName);
			}
			case 40:
			{
				string resourceName = Project.instance.GetResourceName(Helpers.GetArg<string>(command, StringTable.GetString233(), StringTable.GetString34()));
				return string.Format(Strings.Command_PlayBGS, resourceName);
			}
			case 44:
			{
				string resourceName = Project.instance.GetResourceName(Helpers.GetArg<string>(command, StringTable.ncj(), StringTable.GetString34()));
				return string.Format(Strings.Command_PlayME, resourceName);
			}
			case 45:
			{
				string resourceName = Project.instance.GetResourceName(Helpers.GetArg<string>(command, StringTable.muq(), StringTable.GetString34()));
				return string.Format(Strings.Command_PlaySE, resourceName);
			}
			// The animation id defaults to -1 when absent. If GetAtOrDefault returns null, the
			// animation name argument is null and prints empty.
			case 23:
			{
				Animation animation = Helpers.GetAtOrDefault<Animation>(Project.instance.ProjectData.animations, Helpers.GetArg<int>(command, StringTable.nck(), -1), null);
				return string.Format(Strings.Command_ShowAnimation, (animation != null) ? animation.Name : null, (map != null) ? map.GetEventName(Helpers.GetArg<string>(command, StringTable.GetString215(), null)) : null);
			}
			case 61:
			{
				string text = StringTable.GetString34();
				text = string.Format(Strings.Command_ShowEmoticon, Helpers.GetArg<int>(command, StringTable.GetString236(), 0), (map != null) ? map.GetEventName(Helpers.GetArg<string>(command, StringTable.GetString215(), null)) : null);
				text = AppendTargetPlayers(command, text);
				return text;
			}
			// Team tags are a uint bit set. A value of 0 shows mzg(); otherwise
			// EventCommandDialog_SetTeamTag.FlagsToNames turns the set bits into names joined with
			// ncl().
			case 67:
			{
				string text = StringTable.GetString34();
				uint teamTags = Helpers.GetArg<uint>(command, StringTable.GetString262(), 0u);
				text = string.Format(Strings.Command_SetTeamTag, (teamTags == 0u) ? StringTable.mzg() : string.Join(StringTable.ncl(), EventCommandDialog_SetTeamTag.FlagsToNames(teamTags)));
				text = AppendTargetPlayers(command, text);
				return text;
			}
			case 59:
				return string.Format(Strings.Command_Heal, new object[0]);
			case 47:
				return string.Format(Strings.Command_Shop, Helpers.GetArg<int>(command, StringTable.GetString176(), 0));
			case 28:
				return string.Format(Strings.Command_FadeScreenIn, new object[0]);
			case 27:
				return string.Format(Strings.Command_FadeScreenOut, new object[0]);
			case 39:
				return string.Format(Strings.Command_FadeBGM, new object[0]);
			case 41:
				return string.Format(Strings.Command_FadeBGS, new object[0]);
			case 46:
				return string.Format(Strings.Command_StopSE, new object[0]);
			case 50:
				return string.Format(Strings.Command_SetDead, new object[0]);
			case 25:
				return string.Format(Strings.Command_MovePath, Helpers.GetArg<int>(command, StringTable.ncm(), 0));
			case 26:
				return string.Format(Strings.Command_WaitForMovePath, new object[0]);
			case 51:
			{
				string text = StringTable.GetString34();
				text = string.Format(Strings.Command_Script, Helpers.GetArg<string>(command, StringTable.GetString167(), StringTable.GetString34()));
				text = AppendTargetPlayers(command, text);
				return text;
			}
			// Notification scope codes 0 to 3 name world, map, player or party; other codes leave
			// the scope empty.
			case 70:
			{
				int scope = Helpers.GetArg<int>(command, StringTable.GetString149(), 0);
				string text = StringTable.GetString34();
				if (scope == 0)
				{
					text = Strings.World;
				}
				else if (scope == 1)
				{
					text = Strings.Map;
				}
				else if (scope == 2)
				{
					text = Strings.Player;
				}
				else if (scope == 3)
				{
					text = Strings.Party;
				}
				return string.Format(Strings.Command_Notification, text, Helpers.GetArg<string>(command, StringTable.GetString208(), StringTable.GetString34()));
			}
			// Controller visibility. The GetString213() argument is read here as an int: 0 means
			// show and any other value means hide.
			case 83:
				if (Helpers.GetArg<int>(command, StringTable.GetString213(), 0) == 0)
				{
					return string.Format(Strings.Command_Show, Strings.Command_Controller);
				}
				return string.Format(Strings.Command_Hide, Strings.Command_Controller);
			case 77:
				return string.Format(Strings.Command_ShowSellShop, new object[0]);
			// Fog and panorama append the resource name directly to the template instead of
			// formatting it into a placeholder.
			case 62:
			{
				string resourceName = Project.instance.GetResourceName(Helpers.GetArg<string>(command, StringTable.GetString238(), StringTable.GetString34()));
				return Strings.Command_Fog + resourceName;
			}
			case 55:
			{
				string resourceName = Project.instance.GetResourceName(Helpers.GetArg<string>(command, StringTable.GetString238(), StringTable.GetString34()));
				return Strings.Command_Panorama + resourceName;
			}
			// Say. The speaker is the event name from the map, or mzg() when no map is given. The
			// message may be null and then prints empty.
			case 66:
			{
				string text = StringTable.GetString34();
				string speaker = (map != null) ? map.GetEventName(Helpers.GetArg<string>(command, StringTable.GetString215(), null)) : StringTable.mzg();
				text = string.Format(Strings.Command_Say, speaker, Helpers.GetArg<string>(command, StringTable.GetString208(), null));
				text = AppendTargetPlayers(command, text);
				return text;
			}
			// Home position uses the same mode layout as teleport. Mode 0 gives a literal map and
			// coordinates, mode 1 three variable labels, and any other mode returns empty text
			// without target players.
			case 72:
			{
				int mode = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
				string text = StringTable.GetString34();
				if (mode == 0)
				{
					string mapName = GetMapLabel(Helpers.GetArg<int>(command, StringTable.GetString248(), 0), null);
					text = string.Format(Strings.Command_HomePosition, mapName, Helpers.GetArg<int>(command, StringTable.GetString216(), 0), Helpers.GetArg<int>(command, StringTable.GetString217(), 0));
					text = AppendTargetPlayers(command, text);
					return text;
				}
				if (mode == 1)
				{
					text = string.Format(Strings.Command_HomePosition, GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString249(), 0), null), GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString250(), 0), null), GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString251(), 0), null));
					text = AppendTargetPlayers(command, text);
					return text;
				}
				return text;
			}
			case 76:
				return Strings.Command_ResetPlayer;
			// Quick slot. Slot numbers 0 to 7 pick a StringTable name, the first four being the
			// strings GetAssignmentOperatorText returns; other slots leave the name empty.
			// slotType 1 and 2 extend the format with GetString305(), the Item or Skill word and
			// ncr(), then fill it with the slot name and entity label. Any other type formats the
			// slot name alone.
			case 78:
			{
				string text = StringTable.GetString34();
				int slot = Helpers.GetArg<int>(command, StringTable.GetString268(), 0);
				int slotType = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
				string slotName = StringTable.GetString34();
				string format = Strings.Command_SetQuickSlot;
				switch (slot)
				{
				case 0:
					slotName = StringTable.mzp();
					break;
				case 1:
					slotName = StringTable.GetString8();
					break;
				case 2:
					slotName = StringTable.mzq();
					break;
				case 3:
					slotName = StringTable.mzr();
					break;
				case 4:
					slotName = StringTable.ncn();
					break;
				case 5:
					slotName = StringTable.nco();
					break;
				case 6:
					slotName = StringTable.ncp();
					break;
				case 7:
					slotName = StringTable.ncq();
					break;
				}
				if (slotType == 1)
				{
					text = string.Format(format + StringTable.GetString305() + Strings.Item + StringTable.ncr(), slotName, GetItemLabel(Helpers.GetArg<int>(command, StringTable.GetString221(), 0), null));
				}
				else if (slotType == 2)
				{
					text = string.Format(format + StringTable.GetString305() + Strings.Skill + StringTable.ncr(), slotName, GetSkillLabel(Helpers.GetArg<int>(command, StringTable.GetString224(), 0), null));
				}
				else
				{
					text = string.Format(Strings.Command_SetQuickSlot, slotName);
				}
				text = AppendTargetPlayers(command, text);
				return text;
			}
			case 80:
				return string.Format(Strings.Command_Reg_Ranking, Helpers.GetArg<int>(command, StringTable.GetString268(), 0));
			case 81:
				return string.Format(Strings.Command_Show_Ranking, Helpers.GetArg<int>(command, StringTable.GetString268(), 0));
			// Storage shows the id under GetString268(). It then shows either the literal value
			// under GetString269(), when GetString18() is 0, or the label of the variable under
			// GetString270().
			case 88:
				return string.Format(Strings.Command_Show_Storage, Helpers.GetArg<int>(command, StringTable.GetString268(), 0), (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0) ? Helpers.GetArg<int>(command, StringTable.GetString269(), 0).ToString() : GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString270(), 0), null));
			// Weather intensity is multiplied by 100 for display, so 0.35 prints as 35. Codes 0 to
			// 2 have their own templates. Any other code appends its number to
			// Strings.Command_SetWeather, which is then formatted with no arguments.
			case 37:
			{
				int weather = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
				float intensity = Helpers.GetArg<float>(command, StringTable.nbq(), 0f);
				if (weather == 0)
				{
					return string.Format(Strings.Command_Weather_Sunny, new object[0]);
				}
				if (weather == 1)
				{
					return string.Format(Strings.Command_Weather_Rain, intensity * 100f);
				}
				if (weather == 2)
				{
					return string.Format(Strings.Command_Weather_Snow, intensity * 100f);
				}
				return string.Format(Strings.Command_SetWeather + weather.ToString(), new object[0]);
			}
			// Fatigue. Mode 0 adds and mode 1 subtracts, each showing a variable label when the
			// GetString271() flag is set and a literal amount otherwise. Any other mode keeps the
			// initial ncs() text, still with target players appended.
			case 86:
			{
				string text = StringTable.ncs();
				int mode = Helpers.GetArg<int>(command, StringTable.GetString182(), 0);
				bool useVariable = Helpers.GetArg<bool>(command, StringTable.GetString271(), false);
				if (mode == 0)
				{
					if (useVariable)
					{
						text = string.Format(Strings.Command_SetFatigueAdd, GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString220(), 0), null));
					}
					else
					{
						text = string.Format(Strings.Command_SetFatigueAdd, Helpers.GetArg<int>(command, StringTable.GetString202(), 0));
					}
				}
				else if (mode == 1)
				{
					if (useVariable)
					{
						text = string.Format(Strings.Command_SetFatigueSub, GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString220(), 0), null));
					}
					else
					{
						text = string.Format(Strings.Command_SetFatigueSub, Helpers.GetArg<int>(command, StringTable.GetString202(), 0));
					}
				}
				text = AppendTargetPlayers(command, text);
				return text;
			}
			// Pet spawn. The name comes from the literal text (nameMode 0) or a variable label
			// (nameMode 1). The position uses the same three modes as monster spawning. Character
			// and job labels fill the remaining template slots.
			case 89:
			{
				string position = null;
				int nameMode = Helpers.GetArg<int>(command, StringTable.GetString149(), 0);
				int positionMode = Helpers.GetArg<int>(command, StringTable.nbo(), 0);
				string petName = StringTable.GetString34();
				if (nameMode == 0)
				{
					petName = Helpers.GetArg<string>(command, StringTable.GetString273(), null);
				}
				else if (nameMode == 1)
				{
					petName = GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString178(), 0), null);
				}
				if (positionMode == 0)
				{
					position = ((map != null) ? map.GetEventName(Helpers.GetArg<string>(command, StringTable.GetString215(), null)) : null);
				}
				else if (positionMode == 1)
				{
					position = string.Format(StringTable.nbp(), Helpers.GetArg<int>(command, StringTable.GetString252(), 0), Helpers.GetArg<int>(command, StringTable.GetString253(), 0));
				}
				else if (positionMode == 2)
				{
					position = Strings.Random;
				}
				return string.Format(Strings.Command_SpawnPet, new object[]
				{
					petName,
					GetCharacterLabel(Helpers.GetArg<int>(command, StringTable.GetString272(), 0), null),
					GetJobLabel(Helpers.GetArg<int>(command, StringTable.GetString258(), 0), null),
					position
				});
			}
			case 90:
				return string.Format(Strings.Command_CancelPetSummon, new object[0]);
			// Unregister pet. The same integer is shown as a literal id when GetString149() is 0,
			// and otherwise as the label of the variable with that id.
			case 91:
			{
				int petId = Helpers.GetArg<int>(command, StringTable.GetString202(), 0);
				if (Helpers.GetArg<int>(command, StringTable.GetString149(), 0) == 0)
				{
					return string.Format(Strings.Command_UnregisterPet, petId);
				}
				return string.Format(Strings.Command_UnregisterPet, GetVariableLabel(petId, null));
			}
			// Pet change. Each enabled part appends its text to changes in the order character,
			// job, name, EXP. changes starts null, and C# string concatenation treats null as
			// empty, so with no part enabled the template is Strings.Command_ChangePet alone.
			case 92:
			{
				int idMode = Helpers.GetArg<int>(command, StringTable.GetString149(), 0);
				int petId = 0;
				if (idMode == 0)
				{
					petId = Helpers.GetArg<int>(command, StringTable.GetString273(), 0);
				}
				else if (idMode == 1)
				{
					petId = Helpers.GetArg<int>(command, StringTable.GetString178(), 0);
				}
				string changes = null;
				bool changeCharacter = Helpers.GetArg<bool>(command, StringTable.GetString274(), false);
				bool changeJob = Helpers.GetArg<bool>(command, StringTable.GetString275(), false);
				bool changeName = Helpers.GetArg<bool>(command, StringTable.GetString276(), false);
				bool changeExp = Helpers.GetArg<bool>(command, StringTable.GetString277(), false);
				if (changeCharacter)
				{
					changes += string.Format(Strings.Command_ChangeCharacter, GetCharacterLabel(Helpers.GetArg<int>(command, StringTable.GetString261(), 0), null));
				}
				if (changeJob)
				{
					changes += string.Format(Strings.Command_ChangeJob, GetJobLabel(Helpers.GetArg<int>(command, StringTable.GetString258(), 0), null));
				}
				if (changeName)
				{
					// The assembled changes become part of the format string passed to the final
					// string.Format. Braces inside the formatted name text are therefore doubled
					// here, or a name such as a{b} would be parsed as a format item there.
					changes += string.Format(Strings.Command_ChangeName, Helpers.GetArg<string>(command, StringTable.GetString278(), null)).Replace("{", "{{").Replace("}", "}}");
				}
				if (changeExp)
				{
					// EXP part. expMode 0 adds a literal amount or a variable label, depending on
					// GetString280(). expMode 1 appends the reset text. Other modes add nothing.
					int expMode = Helpers.GetArg<int>(command, StringTable.GetString279(), 0);
					if (expMode == 0)
					{
						int valueMode = Helpers.GetArg<int>(command, StringTable.GetString280(), 0);
						if (valueMode == 0)
						{
							changes += string.Format(Strings.Command_AddEXP, Helpers.GetArg<int>(command, StringTable.GetString281(), 0));
						}
						else if (valueMode == 1)
						{
							changes += string.Format(Strings.Command_AddEXP, GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString282(), 0), null));
						}
					}
					else if (expMode == 1)
					{
						changes += Strings.Command_ResetPet;
					}
				}
				// The pet id fills the first format item: as a variable label when idMode is 1,
				// otherwise as the number. That number is 0 when idMode is neither 0 nor 1.
				if (idMode == 1)
				{
					return string.Format(Strings.Command_ChangePet + changes, GetVariableLabel(petId, null));
				}
				return string.Format(Strings.Command_ChangePet + changes, petId);
			}
			// Shows or hides the nct() element for values 0 and 1; any other value returns nct()
			// alone.
			case 87:
				switch (Helpers.GetArg<int>(command, StringTable.GetString213(), 0))
				{
				case 0:
					return string.Format(Strings.Command_Show, StringTable.nct());
				case 1:
					return string.Format(Strings.Command_Hide, StringTable.nct());
				default:
					return StringTable.nct();
				}
			case 94:
				return string.Format(Strings.Command_Reg_ClanRanking, Helpers.GetArg<int>(command, StringTable.GetString268(), 0));
			case 95:
				return string.Format(Strings.Command_Show_ClanRanking, Helpers.GetArg<int>(command, StringTable.GetString268(), 0));
			// Skill level change mirrors the item level case. It shows one skill label, or two
			// skill labels joined by nbe() when GetString149() is not 0, then an operation chosen
			// by mode that defaults to mze().
			case 96:
			{
				string text = StringTable.GetString34();
				string skillText = StringTable.GetString34();
				string operation = StringTable.mze();
				int level = Helpers.GetArg<int>(command, StringTable.GetString263(), 0);
				int mode = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
				if (Helpers.GetArg<int>(command, StringTable.GetString149(), 0) == 0)
				{
					skillText = GetSkillLabel(Helpers.GetArg<int>(command, StringTable.GetString224(), 0), null);
				}
				else
				{
					skillText = string.Format(StringTable.nbe(), GetSkillLabel(Helpers.GetArg<int>(command, StringTable.GetString288(), 0), null), GetSkillLabel(Helpers.GetArg<int>(command, StringTable.GetString287(), 0), null));
				}
				if (mode == 0)
				{
					operation = StringTable.mze();
				}
				else if (mode == 1)
				{
					operation = StringTable.mzo();
				}
				else if (mode == 2)
				{
					operation = StringTable.GetString2();
				}
				text = string.Format(Strings.Command_SetSkillLevel, skillText, operation, level);
				text = AppendTargetPlayers(command, text);
				return text;
			}
			// Skill action description built in sections: skill type, animation or play type, end
			// wait, action wait, target, optional action time, trigger type, then trigger time. An
			// unknown code in a switch adds no section text, but the ncl() separator after it is
			// still written. The trigger-type switch is the exception: it adds its separator only
			// for codes 1 and 2.
			case 99:
			{
				StringBuilder sb = new StringBuilder();
				switch (Helpers.GetArg<int>(command, StringTable.mwa(), 0))
				{
				case 0:
					sb.AppendFormat(Strings.SkillType, Strings.Damage);
					break;
				case 1:
					sb.AppendFormat(Strings.SkillType, Strings.Heal);
					break;
				case 2:
					sb.AppendFormat(Strings.SkillType, Strings.Dash);
					break;
				case 3:
					sb.AppendFormat(Strings.SkillType, Strings.Stun);
					break;
				case 4:
					sb.AppendFormat(Strings.SkillType, Strings.Stealth);
					break;
				case 5:
					sb.AppendFormat(Strings.SkillType, Strings.Speed);
					break;
				case 6:
					sb.AppendFormat(Strings.SkillType, Strings.Knockback);
					break;
				}
				sb.AppendFormat(StringTable.ncl(), new object[0]);
				if (Helpers.GetArg<bool>(command, StringTable.ncu(), false))
				{
					int animationId = Helpers.GetArg<int>(command, StringTable.ncv(), 0);
					// Negative animation ids are clamped to 0 before the lookup, so -1 shows the
					// label of animation 0 when one exists.
					sb.AppendFormat(Strings.SkillType_Animation, GetAnimationLabel((animationId < 0) ? 0 : animationId, null));
				}
				else
				{
					sb.AppendFormat(Strings.SkillType_PlayType, Helpers.GetArg<float>(command, StringTable.ncw(), 0f));
				}
				sb.AppendFormat(StringTable.ncl(), new object[0]);
				switch (Helpers.GetArg<int>(command, StringTable.ncx(), 0))
				{
				case 0:
					sb.AppendFormat(Strings.SkillType_WaitEndType, Strings.Immediately);
					break;
				case 1:
					sb.AppendFormat(Strings.SkillType_WaitEndType, Strings.Cmd_Branch_Action_Hit);
					break;
				case 2:
					sb.AppendFormat(Strings.SkillType_WaitEndType, Strings.Animation_Time);
					break;
				}
				sb.AppendFormat(StringTable.ncl(), new object[0]);
				int waitActionType = Helpers.GetArg<int>(command, StringTable.ncy(), 0);
				switch (waitActionType)
				{
				case 0:
					sb.AppendFormat(Strings.SkillType_WaitActionType, Strings.Immediately);
					break;
				case 1:
					sb.AppendFormat(Strings.SkillType_WaitActionType, Strings.Cmd_Branch_Action_Hit);
					break;
				case 2:
					sb.AppendFormat(Strings.SkillType_WaitActionType, Strings.Animation_Time);
					break;
				case 3:
					sb.AppendFormat(Strings.SkillType_WaitActionType, Strings.SkillType_StayArea);
					break;
				case 4:
					sb.AppendFormat(Strings.SkillType_WaitActionType, Strings.SkillType_StayAreaOnTime);
					break;
				}
				sb.AppendFormat(StringTable.ncl(), new object[0]);
				switch (Helpers.GetArg<int>(command, StringTable.ncz(), 0))
				{
				case 0:
					sb.AppendFormat(Strings.SkillType_TargetType, Strings.All);
					break;
				case 1:
					sb.AppendFormat(Strings.SkillType_TargetType, Strings.Player);
					break;
				case 2:
					sb.AppendFormat(Strings.SkillType_TargetType, Strings.SkillType_SameTeamTarget);
					break;
				case 3:
					sb.AppendFormat(Strings.SkillType_TargetType, Strings.SkillType_SameTeamAll);
					break;
				case 4:
					sb.AppendFormat(Strings.SkillType_TargetType, Strings.SkillType_OtherTeamTarget);
					break;
				case 5:
					sb.AppendFormat(Strings.SkillType_TargetType, Strings.SkillType_OtherTeamAll);
					break;
				case 6:
					sb.AppendFormat(Strings.SkillType_TargetType, Strings.Enemy);
					break;
				case 7:
					sb.AppendFormat(Strings.SkillType_TargetType, Strings.SkillType_HitByParent);
					break;
				}
				sb.AppendFormat(StringTable.ncl(), new object[0]);
				// Action time and the loop flag appear only when the action wait type is 2, the
				// same value that selects Animation_Time in the switch above.
				if (waitActionType == 2)
				{
					sb.AppendFormat(Strings.SkillType_ActionTimeAndLoop, Helpers.GetArg<float>(command, StringTable.nda(), 0f), Helpers.GetArg<bool>(command, StringTable.ndb(), false));
					sb.AppendFormat(StringTable.ncl(), new object[0]);
				}
				switch (Helpers.GetArg<int>(command, StringTable.ndc(), 0))
				{
				case 1:
					sb.AppendFormat(Strings.SkillType_WaitTriggerType, Strings.Cmd_Branch_Action_Hit);
					sb.AppendFormat(StringTable.ncl(), new object[0]);
					break;
				case 2:
					sb.AppendFormat(Strings.SkillType_WaitTriggerType, Strings.Animation_Time);
					sb.AppendFormat(StringTable.ncl(), new object[0]);
					break;
				}
				// The trigger time is always written last and has no separator after it.
				float value = Helpers.GetArg<float>(command, StringTable.ndd(), 0f);
				sb.AppendFormat(Strings.SkillType_TriggerTime, value);
				return sb.ToString();
			}
			// Scoreboard. Visibility defaults to 1. Values other than 0 and 1 add no header, but
			// GetString305() is still appended, followed by the source part for sources 0 to 2.
			case 98:
			{
				StringBuilder sb3 = new StringBuilder();
				int visibility = Helpers.GetArg<int>(command, StringTable.GetString213(), 1);
				if (visibility == 0)
				{
					sb3.Append(Strings.Command_HideScoreboard);
				}
				else if (visibility == 1)
				{
					sb3.Append(Strings.Command_ShowScoreboard);
				}
				sb3.Append(StringTable.GetString305());
				int source = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
				if (source == 0)
				{
					sb3.AppendFormat(Strings.Command_Scoreboard_PlayerStat, Helpers.GetArg<string>(command, StringTable.GetString283(), StringTable.GetString34()));
				}
				else if (source == 1)
				{
					sb3.AppendFormat(Strings.Command_Scoreboard_PlayerVar, GetVariableLabel(Helpers.GetArg<int>(command, StringTable.GetString130(), 0), null));
				}
				else if (source == 2)
				{
					sb3.AppendFormat(Strings.Command_Scoreboard_PlayerItemCount, GetItemLabel(Helpers.GetArg<int>(command, StringTable.GetString286(), 0), null));
				}
				return sb3.ToString();
			}
			// End game. Outcome codes 1 to 3 select victory, defeat or draw, and the code defaults
			// to 1 when absent. Code 0 or any other code gives empty text, still followed by the
			// target players.
			case 97:
			{
				string text = StringTable.GetString34();
				StringBuilder sb2 = new StringBuilder();
				int outcome = Helpers.GetArg<int>(command, StringTable.GetString213(), 1);
				if (outcome == 1)
				{
					sb2.AppendFormat(Strings.EndGame, Strings.Victory);
				}
				else if (outcome == 2)
				{
					sb2.AppendFormat(Strings.EndGame, Strings.Defeat);
				}
				else if (outcome == 3)
				{
					sb2.AppendFormat(Strings.EndGame, Strings.Draw);
				}
				text = sb2.ToString();
				text = AppendTargetPlayers(command, text);
				return text;
			}
			// The video ad template always receives false as its only argument.
			case 100:
				return string.Format(Strings.Command_ShowVideoAD, false);
			// Camera. When GetString18() is 0 the movement type is described: fixed, or smooth
			// with its speed. Any other value describes the follow target: an event name, a target
			// id via ndj(), or the player. Both sections end with ndi(), and without a map the
			// event name is string.Empty.
			case 103:
			{
				StringBuilder sb4 = new StringBuilder();
				sb4.Append(Strings.Command_CameraSetting);
				if (Helpers.GetArg<int>(command, StringTable.GetString18(), 0) == 0)
				{
					sb4.Append(Strings.MoveType + StringTable.nde());
					int moveType = Helpers.GetArg<int>(command, StringTable.ndf(), 0);
					if (moveType == 0)
					{
						sb4.Append(Strings.Fixed);
					}
					else if (moveType == 1)
					{
						sb4.Append(string.Format(StringTable.ndg(), Strings.SmoothMove, Strings.Speed, Helpers.GetArg<float>(command, StringTable.ndh(), 0f)));
					}
					sb4.Append(StringTable.ndi());
				}
				else
				{
					sb4.Append(Strings.TargetType + StringTable.nde());
					int targetType = Helpers.GetArg<int>(command, StringTable.GetString149(), 0);
					if (targetType == 0)
					{
						sb4.Append(Strings.Event + StringTable.GetString301() + ((map != null) ? map.GetEventName(Helpers.GetArg<string>(command, StringTable.GetString292(), null)) : string.Empty));
					}
					else if (targetType == 1)
					{
						sb4.Append(string.Format(StringTable.ndj(), Strings.TargetID, Helpers.GetArg<int>(command, StringTable.GetString293(), 0)));
					}
					else if (targetType == 2)
					{
						sb4.Append(Strings.Player);
					}
					sb4.Append(StringTable.ndi());
				}
				return sb4.ToString();
			}
			// Orthographic size. Modes 0 and 1 name landscape or portrait, and mode 2 shows the
			// stored size, defaulting to 200 when absent. Other modes return empty text.
			case 104:
			{
				string text = StringTable.GetString34();
				int mode = Helpers.GetArg<int>(command, StringTable.GetString18(), 0);
				if (mode == 0)
				{
					text = string.Format(Strings.SetOrthographicSize, Strings.SetLandScape);
				}
				else if (mode == 1)
				{
					text = string.Format(Strings.SetOrthographicSize, Strings.SetPortrait);
				}
				else if (mode == 2)
				{
					text = string.Format(Strings.SetOrthographicSize, Helpers.GetArg<float>(command, StringTable.ndk(), 200f));
				}
				return text;
			}
			default:
				// Unlisted type codes fall back to the bare number; type 250 yields 250.
				return command.type.ToString();
			}
		}
		/// <summary>
		/// Adds a target-player suffix only when Project.instance.ProjectData.gameType is 1; for
		/// other game types the text is returned unchanged. There is no project parameter, so the
		/// singleton must be loaded. In that game type the GetString305() separator is always
		/// added. Strings.Target and the player labels follow only when the command has at least
		/// one selector entry.
		/// </summary>
		public static string AppendTargetPlayers(GameMapEventCommand command, string text = "")
		{
			string result;
			if (Project.instance.ProjectData.gameType != 1)
			{
				result = text;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(text);
				stringBuilder.Append(StringTable.GetString305());
				if (command.targetPlayerSelector.Count <= 0)
				{
					result = stringBuilder.ToString();
				}
				else
				{
					// Labels come from PlayerSelectDialog.BuildLabels. A null label is written as
					// GetString34(), so every selector entry still takes one position in the list.
					List<string> list = PlayerSelectDialog.BuildLabels(command.targetPlayerSelector);
					stringBuilder.Append(Strings.Target);
					// Commas go only between labels: three labels produce two commas, with no
					// spaces and no trailing comma.
					for (int i = 0; i < list.Count; i++)
					{
						stringBuilder.Append(list[i] ?? StringTable.GetString34());
						if (i != list.Count - 1)
						{
							stringBuilder.Append(',');
						}
					}
					result = stringBuilder.ToString();
				}
			}
			return result;
		}
	}
}
