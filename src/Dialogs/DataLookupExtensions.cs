/*
 * Extension helpers that look up entries of a GameProject: they find an entry's position in its
 * list, resolve names through stored indices, and resolve tileset images and tile rectangles
 * against Project.instance's resources. The image helpers read Project.instance directly, so
 * calling them with a non-null tileset requires a current project.
 */
namespace Dialogs
{
    using Dapper;
    using GameData;
    using network;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.IO.Compression;
    using Localization;
    using ProtoBuf;
    using Actions;
    using System.Drawing;
    public static class DataLookupExtensions
    {
        /// <summary>
        /// Each IndexOf helper returns the position of that exact entry in the matching list,
        /// compared with ==, or -1 when it is absent.
        /// </summary>
        public static int IndexOfItem(this TGameItem item, GameProject project)
        {
            return project.items.FindIndex(a => a == item);
        }

        public static int IndexOfCharacter(this GameCharacter character, GameProject project)
        {
            return project.characters.FindIndex(a => a == character);
        }

        public static int IndexOfTileset(this Tileset tileset, GameProject project)
        {
            return project.tilesets.FindIndex(a => a == tileset);
        }

        public static int IndexOfAnimation(this Animation tileset, GameProject project)
        {
            return project.animations.FindIndex(a => a == tileset);
        }

        public static int IndexOfJob(this GameJob tileset, GameProject project)
        {
            return project.jobs.FindIndex(a => a == tileset);
        }

        public static int IndexOfSkill(this GameSkill tileset, GameProject project)
        {
            return project.skills.FindIndex(a => a == tileset);
        }

        public static int IndexOfCommonEvent(this CommonEvent tileset, GameProject project)
        {
            return project.commonEvents.FindIndex(a => a == tileset);
        }

        public static int IndexOfVariable(this GameVariable tileset, GameProject project)
        {
            return project.variables.FindIndex(a => a == tileset);
        }

        /// <summary>
        /// Returns null when the entry is null or Helpers.GetAtOrDefault finds no skill at its
        /// dataID.
        /// </summary>
        public static string GetSkillName(this SkillData tileset, GameProject project)
        {
            if (tileset == null)
                return null;
            GameSkill skill = Helpers.GetAtOrDefault(project.skills, tileset.dataID, null);
            if (skill == null)
                return null;
            return skill.name;
        }

        /// <summary>
        /// Same pattern as GetSkillName, using the item list and itemDataID.
        /// </summary>
        public static string GetItemName(this DropItem item, GameProject project)
        {
            if (item == null)
                return null;
            TGameItem gameItem = Helpers.GetAtOrDefault(project.items, item.itemDataID, null);
            if (gameItem == null)
                return null;
            return gameItem.name;
        }

        public static Image GetTilesetImage(this Tileset tileset)
        {
            if (tileset == null)
            {
                return null;
            }

            // A tileset whose imageID is empty or unknown yields null through GetResource.
            var res = Project.instance.GetResource(tileset.imageID);
            return res?.image;
        }

        public static Image GetAutotileImage(this Tileset t, int d)
        {
            if (t == null)
            {
                return null;
            }

            var i = t.GetAutotileResource(d);
            return i?.autotileImage;
        }

        /// <summary>
        /// Slot numbers 1 to 7 pick autoTile1ID to autoTile7ID; any other number returns null.
        /// </summary>
        public static ImageAsset GetAutotileResource(this Tileset t, int d)
        {
            if (t == null)
                return null;
            string id;
            switch (d)
            {
                case 1:
                    id = t.autoTile1ID;
                    break;

                case 2:
                    id = t.autoTile2ID;
                    break;

                case 3:
                    id = t.autoTile3ID;
                    break;

                case 4:
                    id = t.autoTile4ID;
                    break;

                case 5:
                    id = t.autoTile5ID;
                    break;

                case 6:
                    id = t.autoTile6ID;
                    break;

                case 7:
                    id = t.autoTile7ID;
                    break;

                default:
                    return null;
            }
            return Project.instance.GetResource(id);
        }

        /// <summary>
        /// Reads as "d contains m": true when m is d itself or appears anywhere in d's subtree.
        /// </summary>
        public static bool ContainsMap(this MapNode m, MapNode d)
        {
            if (d == m)
            {
                return true;
            }

            foreach (MapNode c in d.children)
            {
                if (m.ContainsMap(c))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tile ids fall into ranges. 0 means no tile and returns null. Ids 1 to 336 come from the
        /// autotile image whose slot is GridMath.RowOf(id). Larger ids come from the base tileset
        /// image. Each image is cut into 32-pixel tiles, eight per row.
        /// </summary>
        public static KeyValuePair<Image, Rectangle>? GetTileRegion(this Tileset t, int id)
        {
            if (id == 0)
            {
                return null;
            }

            if (id <= 336)
            {
                int tileSet = GridMath.RowOf(id);
                Image image = t.GetAutotileImage(tileSet);
                if (image == null)
                {
                    return null;
                }
                int i = GridMath.ColumnOf(id);
                // GridMath.ColumnOf's result is split into column i % 8 and row i / 8 inside the
                // autotile image.
                return new KeyValuePair<Image, Rectangle>(image, new Rectangle((i % 8) * 32, (i / 8) * 32, 32, 32));
            }
            else
            {
                // For example, id 345 becomes 8, giving column 0 and row 1, that is Rectangle(0,
                // 32, 32, 32).
                id -= 337;
                Image image = Project.instance.GetResourceImage(t.imageID);
                if (image == null)
                {
                    return null;
                }
                return new KeyValuePair<Image, Rectangle>(image, new Rectangle((id % 8) * 32, (id / 8) * 32, 32, 32));
            }
        }
    }
}
