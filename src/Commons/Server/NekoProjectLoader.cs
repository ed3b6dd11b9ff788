/*
 * Deserializes a game project from a protobuf stream and then repairs its teams so there are at
 * least four and each slot below maxPlayers sits in exactly one team.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Commons.Server
{
	public static class NekoProjectLoader
	{
		public static network.TGameProject Load(Stream ms) {
			var tproject = ProtoBuf.Serializer.Deserialize<network.TGameProject>(ms);
			tproject.teams.InitValues(tproject);
			return tproject;
		}

		/// <summary>
		/// teamsが足りないときにplayerslostをすべてteam1におくなど、
		/// 基本的にチームの整合性が悪かったときすべてteam1に寄せるのでチーム整合性が悪い、あるいはチームがないプロジェクトの読み込みは推奨できない
		/// </summary>
		public static bool InitValues(this List<network.TGameTeam> teams, network.TGameProject tproject) {
			// チームの初期化チェック
			var result = false;
			var added = new List<int>();
			// Pads the list to four teams and tags each new one by index with 1, 2, 4 or 8; with
			// two existing teams, tags 4 and 8 are added.
			for (var i = teams.Count; i < 4; ++i) {
				var team = new network.TGameTeam();
				if (i == 0) {
					team.teamTag = 1u;
				} else if (i == 1) {
					team.teamTag = 2u;
				} else if (i == 2) {
					team.teamTag = 4u;
				} else if (i == 3) {
					team.teamTag = 8u;
				}
				teams.Add(team);
			}
			foreach (var team in teams) {
				for(var i = 0; i < team.playerSlots.Count; ++i) {
					var slot = team.playerSlots[i];
					// Out-of-range slots, and slots already claimed by an earlier team, are
					// dropped; i-- revisits the shifted element.
					if (slot >= tproject.maxPlayers || added.Contains(slot)) {
						// playerslotsの上限をオーバーしているか
						// もしくは他チームに登録されているネコはすべて除く
						team.playerSlots.RemoveAt(i--);
						result = true;
						continue;
					}
					added.Add(team.playerSlots[i]);
				}
			}
			// Unclaimed slots go to the first team; with maxPlayers 3 and only slot 1 assigned,
			// slots 0 and 2 are added there.
			for (var i = 0; i < tproject.maxPlayers; ++i) {
				if (!added.Contains(i)) {
					teams[0].playerSlots.Add(i);
					result = true;
				}
			}
			// Only slot removals or additions set this; adding teams alone does not.
			return result;
		}
	}
}
