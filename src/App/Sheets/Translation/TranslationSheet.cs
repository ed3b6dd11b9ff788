/*
 * Exports a project's translatable text to a two-column Excel workbook of keys and text, and reads
 * such a workbook back to overwrite that text. Both directions run the same traversal in
 * exportCore: the game name, the map tree with each event's pages and commands, the database
 * lists, common events, variables and the strings object. The static importData selects the mode.
 * While it is null, each exportCell call appends a row to exportSheet; while it is set, each call
 * looks up its key and returns the translation for the caller to store back. Keys are built from
 * list positions, so an import matches only while the project's order is the one it had at export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Actions;
using AutoSave;
using GameData;
using Localization;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace App.Sheets.Translation {
	/// <summary>
	/// 一括翻訳用Excelシートの入出力
	/// </summary>
	class TranslationSheet {
		/// <summary>
		/// Sheet that exportCell appends rows to; it is set only for the length of an Export call.
		/// </summary>
		private static ISheet exportSheet;
		/// <summary>
		/// Maps each key to its translated text and is filled by Import. Its being non-null is what
		/// switches every exportCell call from writing rows to replacing values.
		/// </summary>
		private static IDictionary<string, string> importData;
		private static bool isImport { get { return importData != null; } }

		#region export
		/// <summary>
		/// 一括翻訳用ExcelSheet作成
		/// </summary>
		/// <param name="path"></param>
		public static void Export( string path) {
			var project = Project.instance;

			var book = new XSSFWorkbook();
			exportSheet = book.CreateSheet( StringTable.GetString2014());

			try {
				// A new sheet reports LastRowNum 0, so the header goes into row 0, and
				// exportCell's LastRowNum + 1 puts the first entry in row 1.
				IRow row = exportSheet.CreateRow( exportSheet.LastRowNum);
				// A列 id
				row.CreateCell( 0).SetCellValue( StringTable.GetString390());
				// B列 原文
				row.CreateCell( 1).SetCellValue( StringTable.GetString684());

				// With importData null, the traversal only appends rows, and the values it assigns
				// back are the unchanged originals.
				exportCore();

				// ここで保存
				using( var file = File.Create( path)) {
					book.Write( file);
				}
			} finally {
				// Cleared even if the traversal or the save throws, so the static field never
				// outlives this call.
				exportSheet = null;
			}
		}
		#endregion export

		#region import
		/// <summary>
		/// 一括翻訳結果ファイル読み込み
		/// </summary>
		/// <param name="path"></param>
		public static void Import( string path) {
			IWorkbook book = WorkbookFactory.Create( path);

			// 翻訳後の文章を格納した辞書作成
			importData = new Dictionary<string, string>();

			try {
				int index = 0;
				// Only the first sheet is read, with the key in column A and the text in column B,
				// the layout Export writes.
				foreach( IRow row in book.GetSheetAt( 0)) {
					if( index++ == 0)
						continue; // header行

					var cellID = Helpers.GetAtOrDefault<ICell>( row.Cells, 0, null);
					var cellText = Helpers.GetAtOrDefault<ICell>( row.Cells, 1, null);
					// Rows without a key are ignored, and a key that repeats keeps the text of its
					// last row.
					if( cellID != null && !string.IsNullOrEmpty(cellID.StringCellValue)) {
						// If the text cell is missing or its string can't be read, the exception
						// is swallowed and the key is left out, so that entry keeps its current
						// text.
						try {
							importData[ cellID.StringCellValue] = cellText.StringCellValue;
						} catch {}
					}
				}

				// Runs the same traversal as Export. It now replaces each value whose key was read
				// and leaves every other value as it is.
				exportCore();
			} finally {
				// Resetting importData puts the class back into export mode, even when the
				// traversal throws.
				importData = null;
			}
		}
		#endregion import


		#region common core
		private static void exportCore() {
			var project = Project.instance;

			// ゲーム名
			project.ProjectData.name = exportCell( StringTable.GetString2015(), project.ProjectData.name);

			// マップ
			exportCore( project, project.ProjectData.maps);

			// Each list gets its own prefix plus the item's position from 0, so the third item
			// gets prefix + 2. exportCell(string, object) then adds each string property name to
			// that key.
			int index = 0;
			foreach( var character in project.ProjectData.characters) {
				exportCell( StringTable.GetString1998() + index++, character);
			}
			index = 0;
			foreach( var job in project.ProjectData.jobs) {
				exportCell( StringTable.GetString1999() + index++, job);
			}
			index = 0;
			foreach( var item in project.ProjectData.items) {
				exportCell( StringTable.GetString2000() + index++, item);
			}
			index = 0;
			foreach( var monster in project.ProjectData.monsters) {
				exportCell( StringTable.GetString2001() + index++, monster);
			}
			index = 0;
			foreach( var skill in project.ProjectData.skills) {
				exportCell( StringTable.GetString2002() + index++, skill);
			}
			index = 0;
			foreach( var animation in project.ProjectData.animations) {
				exportCell( StringTable.GetString2003() + index++, animation);
			}
			index = 0;
			foreach( var buff in project.ProjectData.buffs) {
				exportCell( StringTable.GetString2004() + index++, buff);
			}
			index = 0;
			foreach( var collection in project.ProjectData.collection) {
				exportCell( StringTable.GetString2006() + index++, collection);
			}
			index = 0;
			foreach( var tileset in project.ProjectData.tilesets) {
				exportCell( StringTable.GetString2016() + index++, tileset);
			}

			// コモンイベント
			index = 0;
			foreach( var e in project.ProjectData.commonEvents) {
				// Command numbering restarts at 0 for each common event. The event's key, its
				// prefix plus index, also prefixes its commands' keys.
				var eventIndex = 0;
				exportCell( StringTable.GetString2017() + index, e);
				if( e.page != null) {
					exportCore( project, StringTable.GetString2017() + index, e.page.commands, ref eventIndex);
				}
				index++;
			}

			index = 0;
			foreach( var variable in project.ProjectData.variables) {
				exportCell( StringTable.GetString2018() + index++, variable);
			}
			index = 0;
			foreach( var variable in project.ProjectData.fieldVariables) {
				exportCell( StringTable.GetString2019() + index++, variable);
			}
			index = 0;
			foreach( var variable in project.ProjectData.worldVariables) {
				exportCell( StringTable.GetString2020() + index++, variable);
			}

			exportCell( StringTable.GetString2021(), project.ProjectData.strings);
		}

		/// <summary>
		/// マップのコマンド内容を再帰検索して設定
		/// </summary>
		/// <param name="project"></param>
		/// <param name="assets"></param>
		private static void exportCore( Project project, IEnumerable<MapNode> assets) {
			// A map node's name is keyed by its id rather than its position. Its children are
			// visited after its own map.
			foreach( var asset in assets) {
				asset.name = exportCell( StringTable.GetString1991() + asset.id.ToString(), asset.name);
				// The third argument is true on export and false on import. A null map skips the
				// grid, but the node's children are still searched.
				var map = project.LoadMapData( asset.id, false, isImport == false);
				if( map != null)  {
					// map.yポイント
					for( var y = 0; y < map.height; y++) {
						// map.xポイント
						for( var x = 0; x < map.width; x++) {
							var @event = map.events[ x, y];
							if( @event != null) {
								// Each event is keyed by the map Id and the event id through a
								// format string.
								var indexPath = string.Format( StringTable.GetString1992(), map.Id, @event.id);

								// event名前
								@event.name = exportCell( indexPath ?? StringTable.GetString34(), @event.name);

								// ページ数
								var pageCount = 1;
								// Pages are numbered from 1 in the key, and command numbering
								// restarts at 0 on each page.
								foreach( var page in @event.pages) {
									int eventIndex = 0;

									// イベント内
									exportCore( project, string.Format( StringTable.GetString1993(), indexPath, pageCount++), page.commands, ref eventIndex);
								} // ページ
							}
						} // x ポイントここまで
					} // y ポイントここまで
				}

				// 再帰的にフォルダー検索
				exportCore( project, asset.children);
			}
		}

		/// <summary>
		/// マップのコマンド内容を再帰検索して設定
		/// </summary>
		/// <param name="project"></param>
		/// <param name="indexPath"></param>
		/// <param name="commands"></param>
		/// <param name="index"></param>
		private static void exportCore( Project project, string indexPath, IEnumerable<GameMapEventCommand> commands, ref int index) {
			// index is shared by reference with the recursive calls for branches, so numbering
			// runs depth-first through a whole page. For commands A (with a branch holding B and
			// C) and then D, the numbers are A 0, B 1, C 2, D 3, with B and C keyed under A's key.
			foreach( var command in commands) {
				var keyPath = string.Format( StringTable.GetString1993(), indexPath, index++);
				// The command type selects which named text arguments become rows. Other types
				// contribute nothing themselves, but their branches are still searched.
				switch( command.type) {
				case 0: {
					exportCell( keyPath, command, StringTable.GetString208());
				}
				break;
				case 1: {
					exportCell( keyPath, command, StringTable.GetString209());
					exportCell( keyPath, command, StringTable.GetString210());
					exportCell( keyPath, command, StringTable.GetString211());
					exportCell( keyPath, command, StringTable.GetString212());
				}
				break;
				case 66: {
					exportCell( keyPath, command, StringTable.GetString208());
				}
				break;
				case 70: {
					exportCell( keyPath, command, StringTable.GetString208());
				}
				break;
				case 88: {
					exportCell( keyPath, command, StringTable.GetString278());
				}
				break;
				case 92: {
					exportCell( keyPath, command, StringTable.GetString278());
				}
				break;
				case 81:
				case 95: {
					exportCell( keyPath, command, StringTable.GetString278());
				}
				break;
				default: break;
				}

				foreach( var branch in command.branches) {
					// 枝分かれ命令を検索
					exportCore( project, keyPath, branch.children, ref index);
				} // 枝
			}
		}

		/// <summary>
		/// 生データセル記録 core
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		private static string exportCell(string key, string value) {
			// On import, a key that is missing from the sheet leaves the value unchanged, so rows
			// left out of the sheet keep the project's text.
			if( isImport) {
				string translated;
				if( importData.TryGetValue( key, out translated)) {
					value = translated;
				}
			} else {
				// On export, appends a key/text row below the last one and returns the value
				// unchanged, so the caller's assignment changes nothing.
				IRow rowInf = exportSheet.CreateRow( exportSheet.LastRowNum + 1);
				rowInf.CreateCell( 0).SetCellValue( key);
				rowInf.CreateCell( 1).SetCellValue( value);
			}
			return value;
		}

		/// <summary>
		/// コマンド引数のセル書き込み、読み込みを行う core
		/// </summary>
		/// <param name="key"></param>
		/// <param name="command"></param>
		/// <param name="name"></param>
		private static void exportCell( string key, GameMapEventCommand command, string name) {
			if( isImport) {
				string text;
				// The cell key is the command key plus a separator and the argument name, the same
				// form the export branch writes.
				if( importData.TryGetValue( key + StringTable.GetString395() + name, out text)) {
					// Only type 0 commands get this substitution on the imported text before it is
					// stored in the argument.
					if( command.type == 0) {
						text = text.Replace( StringTable.GetString33(), StringTable.GetString2008());
					}
					Helpers.SetArg<string>( command, name, text);
				}
			} else {
				var text = Helpers.GetArg<string>( command, name, null);
				// Arguments that are absent or empty produce no row.
				if( !string.IsNullOrEmpty( text)) {
					exportCell( key + StringTable.GetString395() + name, text);
				}
			}
		}

		/// <summary>
		/// オブジェクトの文字列プロパティのセル書き込み、読み込みを行う core
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		private static void exportCell( string key, object value) {
			if( value == null) {
				return;
			}
			// Only public string properties are handled, skipping any whose name contains either
			// excluded marker.
			foreach( var property in value.GetType().GetProperties()) {
				if( property.PropertyType == typeof(string) && !property.Name.Contains( StringTable.GetString616()) && !property.Name.Contains( StringTable.GetString2022())) {
					var text = (string)property.GetValue( value);
					// On export, empty text writes no row. On import, every eligible property is
					// looked up, and without a match it is set back to its own value.
					if( isImport || !string.IsNullOrEmpty( text)) {
						property.SetValue( value, exportCell( key + StringTable.GetString395() + property.Name, text));
					}
				}
			}
		}
		#endregion common core
	}
}
