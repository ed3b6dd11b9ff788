/*
 * Turns project objects into NameData entries that pair a display name with the object itself. The
 * class keeps no state, and each method takes one argument and returns one value. That shape fits
 * a LINQ Select projection or a predicate. The shared Instance lets callers reuse the same object
 * rather than build one each time.
 */
using System.Collections.Generic;

using Creator.Components;
using GameData;
using Localization;

namespace Creator
{
    internal sealed class DelegateCache
    {
        /// <summary>
        /// Single shared instance; the class stores nothing else, so every caller sees the same
        /// behaviour.
        /// </summary>
        public static readonly DelegateCache Instance = new DelegateCache();

        internal NameData<Animation> AnimationNameData(Animation animation)
        {
            return new NameData<Animation>(animation.Name, animation);
        }

        internal NameData<GameMonster> AnimationNameData(GameMonster monster)
        {
            return new NameData<GameMonster>(monster.name, monster);
        }

        internal NameData<network.TGameItem> AnimationNameData(network.TGameItem item)
        {
            return new NameData<network.TGameItem>(item.name, item);
        }

        internal NameData<Animation> AnimationEntryNameData(Animation animation)
        {
            return new NameData<Animation>(animation.Name, animation);
        }

        internal NameData<GameJob> AnimationNameDataSecondary(GameJob job)
        {
            return new NameData<GameJob>(job.name, job);
        }

        internal NameData<network.TGameItem> ItemNameData(network.TGameItem item)
        {
            return new NameData<network.TGameItem>(item.name, item);
        }

        internal NameData<GameCollection> CollectionNameData(GameCollection collection)
        {
            return new NameData<GameCollection>(collection.name, collection);
        }

        internal NameData<GameSkill> SkillNameData(GameSkill skill)
        {
            return new NameData<GameSkill>(skill.name, skill);
        }

        internal NameData<GameBuff> BuffNameData(GameBuff buff)
        {
            return new NameData<GameBuff>(buff.name, buff);
        }

        internal NameData<AnimationCommand> AnimationCommandNameData(AnimationCommand command)
        {
            // The label is the command's Time, formatted with a format string from StringTable.
            // The action name is passed as a third NameData argument beside the command.
            return new NameData<AnimationCommand>(command.Time.ToString(StringTable.GetString31()), command, command.actionName);
        }

        internal bool IsAnimationDestroyed(KeyValuePair<AnimationCommand, DatabaseDialog.AnimationInstance> pair)
        {
            // Reads only the destroyed flag of the pair's value and ignores the key. Its parameter
            // matches an entry of a Dictionary<AnimationCommand,
            // DatabaseDialog.AnimationInstance>, so it can filter such entries.
            return pair.Value.destroyed;
        }
    }
}
