    /*
     * Loads a lobby project from a protobuf stream and normalizes its teams before returning it.
     * Balancing runs in place on the project's own team list. Teams are padded to four,
     * out-of-range and duplicate slots are dropped, and unassigned slots are given to the first
     * team.
     */
    using GameData;
    using ProtoBuf;
    using System.Collections.Generic;
    using System.IO;
    namespace Core
    {
        public static class TeamBalancer
        {
            public static GameProject LoadLobby(Stream stream)
            {
                // The stream is read to a GameProject, then its teams are balanced in place; the
                // boolean result of BalanceTeams is discarded here.
                GameProject mapChunk = Serializer.Deserialize<GameProject>(stream);
                TeamBalancer.BalanceTeams(mapChunk.teams, mapChunk);
                return mapChunk;
            }

            /// <summary>
            /// Fills the list up to four teams and makes every player slot below the maximum belong to exactly one team
            /// </summary>
            /// <param name="teams"></param>
            /// <param name="project"></param>
            /// <returns>True if teams has changed</returns>
            public static bool BalanceTeams(this List<GameTeam> teams, GameProject project)
            {
                bool changed = false;
                List<int> usedSlots = new List<int>();
                // Starting at the current count keeps existing teams and appends only the missing
                // ones: with one team present, indices 1 to 3 get tags 2, 4 and 8.
                for (int i = teams.Count; i < 4; i++)
                {
                    GameTeam teamInfo = new GameTeam();
                    if (i == 0)
                    {
                        teamInfo.teamTag = 1u;
                    }
                    else if (i == 1)
                    {
                        teamInfo.teamTag = 2u;
                    }
                    else if (i == 2)
                    {
                        teamInfo.teamTag = 4u;
                    }
                    else if (i == 3)
                    {
                        teamInfo.teamTag = 8u;
                    }
                    teams.Add(teamInfo);
                }
                foreach (GameTeam teamInfo2 in teams)
                {
                    for (int j = 0; j < teamInfo2.playerSlots.Count; j++)
                    {
                        int slot = teamInfo2.playerSlots[j];
                        // Earlier teams keep a shared slot: if slot 3 is in team 0 and team 2,
                        // team 2 loses it.
                        if (slot >= project.maxPlayers || usedSlots.Contains(slot))
                        {
                            // Decrementing j after RemoveAt stops the loop from skipping the
                            // element that shifted into position j.
                            teamInfo2.playerSlots.RemoveAt(j--);
                            changed = true;
                        }
                        else
                        {
                            usedSlots.Add(slot);
                        }
                    }
                }
                for (int j = 0; j < project.maxPlayers; j++)
                {
                    if (!usedSlots.Contains(j))
                    {
                        // The padding loop leaves at least four teams, so teams[0] always exists
                        // here.
                        teams[0].playerSlots.Add(j);
                        changed = true;
                    }
                }
                // The flag is set only by slot removals or additions, not by teams appended
                // earlier.
                return changed;
            }
        }
    }
