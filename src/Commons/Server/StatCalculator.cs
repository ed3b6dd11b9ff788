using network;

namespace Commons.Server
{
    /// <summary>
    /// Builds a player's stat array in place: job growth for the level first, then job traits, then
    /// each equipped item's flat stats, traits and options. baseStats is snapshotted after job
    /// growth and again after traits, so percentage bonuses scale from a snapshot instead of
    /// compounding on one another. Slots 0 to 7 hold attack, defense, magic attack, magic defense,
    /// agility, luck, max HP and max MP.
    /// </summary>
    class StatCalculator
    {
        public static void CalculatePlayerStats(Room room, int level, int job, float[] stats, ref float[] baseStats, TOnlinePlayerData onlineData = null, PlayerUnit unit = null)
        {
            network.TGameJob gameJob = Utility.GetJob(room.data, job);
            if (gameJob != null)
            {
                // Growth tables are indexed by level - 1, so level 1 reads the first entry.
                stats[0] += Utility.GetSafe(gameJob.attacks, level - 1);
                stats[1] += Utility.GetSafe(gameJob.defenses, level - 1);
                stats[2] += Utility.GetSafe(gameJob.magicAttacks, level - 1);
                stats[3] += Utility.GetSafe(gameJob.magicDefenses, level - 1);
                stats[5] += Utility.GetSafe(gameJob.luckies, level - 1);
                stats[4] += Utility.GetSafe(gameJob.agilities, level - 1);
                stats[6] += Utility.GetSafe(gameJob.maxHPs, level - 1);
                stats[7] += Utility.GetSafe(gameJob.maxMPs, level - 1);
                // First snapshot: traits compute percentages from this copy, so two +10% traits on
                // base 100 give 120, not 121.
                baseStats = (float[])stats.Clone();
                foreach (network.TGameMapEventCommand srt in gameJob.traits)
                {
                    string type = Utility.GetArg<string>(srt, "type");
                    if (type == "addStat")
                    {
                        string addStatType = Utility.GetArg<string>(srt, "addStatType");
                        int addStatItemLevel = Utility.GetArg<int>(srt, "addStatItemLevel");

                        int stat = SolsavikStats.FromString(addStatType);
                        // Negative stat indexes are skipped.
                        if (stat >= 0)
                        {
                            if (stats != null)
                            {
                                int method = Utility.GetArg<int>(srt, "addStatMethod");
                                // With base attack 100: method 0 with amount 10 gives 110, method
                                // 1 with 110 gives 110, method 2 with 5 gives 105, and method 3
                                // with 1.1 gives 110. Each result is truncated to a whole number,
                                // and any other method is ignored.
                                if (method == 0)
                                {
                                    stats[stat] = (int)(stats[stat] + baseStats[stat] * Utility.GetArg<float>(srt, "addStatAmount0") / 100.0f);
                                }
                                else if (method == 1)
                                {
                                    stats[stat] = (int)(stats[stat] + baseStats[stat] * ((Utility.GetArg<float>(srt, "addStatAmount1") / 100.0f) - 1.0f));
                                }
                                else if (method == 2)
                                {
                                    stats[stat] = (int)(stats[stat] + Utility.GetArg<float>(srt, "addStatAmount2"));
                                }
                                else if (method == 3)
                                {
                                    stats[stat] = (int)(stats[stat] + baseStats[stat] * ((Utility.GetArg<float>(srt, "addStatAmount3") - 1.0f)));
                                }
                            }
                        }
                    }
                }
                // Second snapshot includes trait bonuses, so percentage options on equipment scale
                // from post-trait values; when the job is not found, baseStats stays as the caller
                // passed it.
                baseStats = (float[])stats.Clone();
            }
            if (onlineData != null)
            {
                foreach (network.TItem it in onlineData.equipSlots)
                {
                    // Empty slots and items whose id is 0 or below are skipped.
                    if (it != null && it.id > 0)
                    {
                        network.TGameItem gameItem = Utility.GetItem(room.data, it.dataID);
                        if (gameItem != null)
                        {
                            stats[0] += gameItem.attack;
                            stats[1] += gameItem.defense;
                            stats[2] += gameItem.magicAttack;
                            stats[3] += gameItem.magicDefense;
                            stats[5] += gameItem.lucky;
                            stats[4] += gameItem.agility;
                            stats[6] += gameItem.maxHP;
                            stats[7] += gameItem.maxMP;

                            // A fresh zeroed array for each item, so type-4 options read only what
                            // ApplyStats leaves in it for this item.
                            float[] equipRate = new float[133];
                            for (int j = 0; j < equipRate.Length; j++)
                                equipRate[j] = 0;

                            MovableUnit.ApplyStats(room, unit, gameItem.traits, null, stats, baseStats, equipRate, it, false, null);
                            foreach (var itemOption in it.options)
                            {
                                // Types 1 and 3 add the value flatly; type 2 adds that percent of
                                // baseStats, so base 110 with value 20 adds 22; type 4 adds that
                                // percent of this item's equipRate entry; other types are ignored.
                                if (itemOption.type == 1)
                                {
                                    Utility.SetSafe(stats, itemOption.statID, Utility.GetSafe(stats, itemOption.statID, 0.0f) + itemOption.value);
                                }
                                else if (itemOption.type == 2)
                                {
                                    Utility.SetSafe(stats, itemOption.statID, Utility.GetSafe(stats, itemOption.statID, 0.0f) + Utility.GetSafe(baseStats, itemOption.statID, 0.0f) * (itemOption.value / 100.0f));
                                }
                                else if (itemOption.type == 3)
                                {
                                    Utility.SetSafe(stats, itemOption.statID, Utility.GetSafe(stats, itemOption.statID, 0.0f) + itemOption.value);
                                }
                                else if (itemOption.type == 4)
                                {
                                    Utility.SetSafe(stats, itemOption.statID, Utility.GetSafe(stats, itemOption.statID, 0.0f) + Utility.GetSafe(equipRate, itemOption.statID, 0.0f) * (itemOption.value / 100.0f));
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
