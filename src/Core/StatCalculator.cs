/*
 * Computes a character's stat array from job growth, job traits and equipped items, and reads
 * encrypted data files into memory. ApplyStats adds to the caller's stats in place. Through its
 * ref parameter it replaces baseStats with a snapshot taken after the job traits, and equipment
 * percentage options then use that snapshot as their base. The reader methods load a whole file,
 * decrypt it through a shared helper and return either raw bytes or UTF-8 text.
 */
namespace Core
{
    using System.IO;
    using Game;
    using Game.Pets;
    using GameData;
    using Localization;
    using Unit = Game.Unit;

    internal class StatCalculator
    {
        public static void ApplyStats(GameInstance game, int level, int jobId, float[] stats, ref float[] baseStats, PlayerData playerData = null, PlayerCharacter character = null)
        {
            GameJob job = Helpers.FindJob(game.data, jobId);

            if (job != null)
            {
                // Growth tables are indexed by level - 1, so level 1 reads entry 0, and a missing
                // entry adds 0. Slots 0 to 7 hold attack, defense, magic attack, magic defense,
                // agility, luck, max HP and max MP; luck is slot 5 and agility is slot 4.
                stats[0] += Helpers.GetAtOrDefault(job.attacks, level - 1, 0);
                stats[1] += Helpers.GetAtOrDefault(job.defenses, level - 1, 0);
                stats[2] += Helpers.GetAtOrDefault(job.magicAttacks, level - 1, 0);
                stats[3] += Helpers.GetAtOrDefault(job.magicDefenses, level - 1, 0);
                stats[5] += Helpers.GetAtOrDefault(job.luckies, level - 1, 0);
                stats[4] += Helpers.GetAtOrDefault(job.agilities, level - 1, 0);
                stats[6] += Helpers.GetAtOrDefault(job.maxHPs, level - 1, 0);
                stats[7] += Helpers.GetAtOrDefault(job.maxMPs, level - 1, 0);

                // The snapshot is taken before the traits, so every percentage trait scales the
                // pre-trait value and traits do not compound on each other.
                baseStats = (float[])stats.Clone();
                foreach (GameMapEventCommand trait in job.traits)
                {
                    if (Helpers.GetArg<string>(trait, StringTable.GetString18(), null) == StringTable.GetString351())
                    {
                        string text = Helpers.GetArg<string>(trait, StringTable.GetString125(), null);
                        Helpers.GetArg(trait, StringTable.GetString352(), 0);
                        int statIndex = StatCodes.ParseStatName(text);
                        if (statIndex >= 0 && stats != null)
                        {
                            int mode = Helpers.GetArg(trait, StringTable.GetString126(), 0);
                            // Worked on a base of 50: mode 0 with 20 adds 10, mode 1 with 120 adds
                            // 10, mode 2 with 10 adds 10, and mode 3 with 1.2 adds 10. Each result
                            // is truncated to an integer, and any other mode changes nothing.
                            switch (mode)
                            {
                                case 0:
                                    stats[statIndex] = (int)(stats[statIndex] + (float)baseStats[statIndex] * Helpers.GetArg(trait, StringTable.GetString128(), 0.0f) / 100.0f);
                                    break;
                                case 1:
                                    stats[statIndex] = (int)(stats[statIndex] + (float)baseStats[statIndex] * (Helpers.GetArg(trait, StringTable.GetString353(), 0.0f) / 100.0f - 1f));
                                    break;
                                case 2:
                                    stats[statIndex] = (int)(stats[statIndex] + Helpers.GetArg(trait, StringTable.GetString129(), 0.0f));
                                    break;
                                case 3:
                                    stats[statIndex] = (int)(stats[statIndex] + (float)baseStats[statIndex] * (Helpers.GetArg(trait, StringTable.GetString354(), 0.0f) - 1f));
                                    break;
                            }
                        }
                    }
                }

                // A second snapshot, so the baseStats handed back includes the job traits; when no
                // job is found, baseStats keeps the caller's value.
                baseStats = (float[])stats.Clone();
            }

            if (playerData != null)
            {
                foreach (network.TItem item in playerData.equipSlots)
                {
                    // Empty slots and items with id 0 or less contribute nothing.
                    if (item == null || item.id <= 0)
                    {
                        continue;
                    }

                    network.TGameItem tGameItem = Helpers.FindItem(game.data, item.dataID);
                    // Items whose data is not found add no stats, and their options are skipped.
                    if (tGameItem != null)
                    {
                        stats[0] += tGameItem.attack;
                        stats[1] += tGameItem.defense;
                        stats[2] += tGameItem.magicAttack;
                        stats[3] += tGameItem.magicDefense;
                        stats[5] += tGameItem.lucky;
                        stats[4] += tGameItem.agility;
                        stats[6] += tGameItem.maxHP;
                        stats[7] += tGameItem.maxMP;

                        // Collects trait values for this item only, starting at zero; type-4
                        // options read their percentages from these.
                        float[] traitStats = new float[133];
                        for (int j = 0; j < traitStats.Length; j++)
                        {
                            traitStats[j] = 0f;
                        }

                        Unit.ApplyTraits(game, character, tGameItem.traits, null, stats, baseStats, traitStats, item, false, null);
                        foreach (ItemOption option in item.options)
                        {
                            // Types 1 and 3 add flat values. Type 2 adds a percentage of
                            // baseStats, so a base of 200 with value 15 adds 30. Type 4 adds a
                            // percentage of this item's trait total. Any other type is ignored.
                            if (option.type == 1)
                            {
                                Helpers.SetAt(stats, option.statID, Helpers.GetAtOrDefault(stats, option.statID, 0f) + (float)option.value);
                            }
                            else if (option.type == 2)
                            {
                                float baseValue = Helpers.GetAtOrDefault(baseStats, option.statID, 0f);
                                Helpers.SetAt(stats, option.statID, Helpers.GetAtOrDefault(stats, option.statID, 0f) + baseValue * ((float)option.value / 100f));
                            }
                            else if (option.type == 3)
                            {
                                Helpers.SetAt(stats, option.statID, Helpers.GetAtOrDefault(stats, option.statID, 0f) + (float)option.value);
                            }
                            else if (option.type == 4)
                            {
                                float traitValue = Helpers.GetAtOrDefault(traitStats, option.statID, 0f);
                                Helpers.SetAt(stats, option.statID, Helpers.GetAtOrDefault(stats, option.statID, 0f) + traitValue * ((float)option.value / 100f));
                            }
                        }
                    }
                }
            }
        }
    }

    internal class EncryptedFileReader
    {
        public static byte[] ReadDecrypted(string path)
        {
            // Backslashes become forward slashes, and the same normalized path is used both to
            // read the file and as an input to decryption.
            path = path.Replace('\\', '/');
            using (var stream = new MemoryStream())
            {
                // The whole file is read into memory and decrypted into a second buffer.
                using (var file = new MemoryStream(File.ReadAllBytes(path)))
                    Helpers.DecryptStreamTo(file, stream, path, 149);
                return stream.ToArray();
            }
        }

        public static string ReadDecryptedText(string path)
        {
            path = path.Replace('\\', '/');
            using (var stream = new MemoryStream())
            {
                using (var file = new MemoryStream(File.ReadAllBytes(path)))
                    Helpers.DecryptStreamTo(file, stream, path, 149);
                // The decrypted bytes are decoded as UTF-8.
                return System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
