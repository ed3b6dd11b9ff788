/*
 * Exports one database category to an Excel sheet with one row per entry and one column per
 * property name, and imports such a sheet back into the same entries. Both directions call
 * exportCore, which walks the chosen list and passes each entry to the reflection-based exportCell
 * overloads; importData being non-null selects import. On export, values gather in exportData, one
 * array per column key indexed by entry position, and go to the sheet after the walk, with the
 * header last. On import, the sheet is first read into importData by column key and row, then each
 * property takes its imported value, converted to its type. Primitive lists share one cell that is
 * split on commas when read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using Actions;
using Localization;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Dialogs {
	/// <summary>
	/// データベース項目のExcelシート入出力
	/// </summary>
	class DataSheetExporter {
		public enum DataCategory {
			Characters,
			Jobs,
			Items,
			Monsters,
			Skills,
			Animations,
			Buffs,
			Achievements,
			/// <summary>
			/// Each of these names is given an earlier member's value, so it is equal to one of the
			/// eight categories and selects the same case in exportCore.
			/// </summary>
			dgo = Characters, dgp = Jobs, dgq = Items, dgr = Monsters, dgs = Skills, dgt = Animations, dgu = Buffs, dgv = Achievements
		}

		private static ISheet exportSheet;
		/// <summary>
		/// Maps each column key to its per-row values read from the sheet. It is non-null only
		/// during ImportCategory, which is what makes isImport true.
		/// </summary>
		private static IDictionary<string, string[]> importData;
		/// <summary>
		/// Maps each column key to its per-row values gathered during export, with one slot per
		/// entry in the category.
		/// </summary>
		private static IDictionary<string, string[]> exportData;
		private static bool isImport { get { return importData != null; } }

		#region export
		/// <summary>
		/// 項目別ExcelSheet作成
		/// </summary>
		/// <param name="path"></param>
		/// <param name="type"></param>
		public static void ExportCategory( string path, DataCategory type) {
			var project = Project.instance;

			var book = new XSSFWorkbook();
			exportSheet = book.CreateSheet( type.ToString());

			try {
				exportData = new Dictionary<string, string[]>();
				// Row 0 is created first but filled only after exportCore, because the column keys
				// are known only after every entry has been visited.
				IRow row = exportSheet.CreateRow( exportSheet.LastRowNum);

				exportCore( type);

				// 1行目に項目名
				var entries = exportData.ToList();
				// The header keys come from enumerating the same dictionary that exportCore used
				// for the data cells, so each header sits above its column's values.
				for( int column = 0; column < exportData.Count; column++) {
					row.CreateCell( column).SetCellValue( entries[ column].Key);
				}

				// ここで保存
				using( var file = File.Create( path)) {
					book.Write( file);
				}
			} catch( Exception ex) {
				// Failures are shown to the user instead of being rethrown, and the finally block
				// still clears the shared state.
				MessageBox.Show( StringTable.GetString1994() + ex.Message);
			} finally {
				exportSheet = null;
				exportData = null;
			}
		}
		#endregion export

		#region import
		/// <summary>
		/// 項目別ファイル読み込み
		/// </summary>
		/// <param name="path"></param>
		/// <param name="type"></param>
		public static void ImportCategory( string path, DataCategory type) {
			IWorkbook book = WorkbookFactory.Create( path);

			importData = new Dictionary<string, string[]>();

			try {
				ISheet sheet = book.GetSheetAt( 0);
				// Row 0 holds the column keys, and data rows 1 to LastRowNum fill array slots 0 to
				// LastRowNum - 1. For example, three entries give LastRowNum 3 and arrays of
				// length 3.
				for( int rowIndex = 1; rowIndex <= sheet.LastRowNum; rowIndex++) {
					for( int column = 0; column < sheet.GetRow( 0).Cells.Count; column++) {
						ICell cellKey = sheet.GetRow( 0)?.GetCell( column);
						ICell cellValue = sheet.GetRow( rowIndex)?.GetCell( column);
						// Columns with an empty header are skipped. A repeated header key shares
						// one array, and the later column overwrites it row by row.
						if( cellKey != null && !string.IsNullOrEmpty( cellKey.StringCellValue)) {
							if( !importData.ContainsKey( cellKey.StringCellValue)) {
								importData.Add( cellKey.StringCellValue, new string[ sheet.LastRowNum]);
							}
							try {
								string resourceId = StringTable.GetString34();
								// A column is a resource column when its key contains either
								// marker. The cell text is split on backslashes and the first two
								// parts go to FindResource; if a resource is found, its Id is
								// stored instead of the text.
								if( cellKey.StringCellValue.Contains( StringTable.GetString238()) || cellKey.StringCellValue.Contains( StringTable.GetString1995())) {
									string[] names = cellValue.ToString().Split( '\\');
									var resource = Project.instance.FindResource( names[0], names[1]);
									resourceId = resource == null ? StringTable.GetString34() : resource.Id;
								}
								// A missing cell stores the default string and a formula cell its
								// string result. Otherwise a resolved resource stores its Id, and
								// anything else the cell's text.
								importData[ cellKey.StringCellValue][ rowIndex - 1] = cellValue == null ? StringTable.GetString34()
									: cellValue.CellType == CellType.Formula ? cellValue.StringCellValue
									: resourceId != StringTable.GetString34() ? resourceId : cellValue.ToString();
							} catch {
								// A failed cell is only logged, and its slot stays null, so that
								// entry keeps its current value.
								Console.WriteLine( StringTable.GetString1996());
							}
						}
					}
				}

				exportCore( type);
			} catch( Exception ex) {
				MessageBox.Show( StringTable.GetString1997() + ex.Message);
			} finally {
				importData = null;
				exportData = null;
			}
		}
		#endregion import


		#region common core
		/// <summary>
		/// Entries are visited in list order, and each position is its row slot, so import depends
		/// on the sheet's rows being in the project's order.
		/// </summary>
		private static void exportCore( DataCategory type) {
			var project = Project.instance;
			int index = 0;

			switch( type) {
			case DataCategory.Characters: {
				foreach( var character in project.ProjectData.characters) {
					if( isImport == false) {
						// On export, an empty row is created per entry here; its cells are written
						// after the walk from exportData.
						exportSheet.CreateRow( exportSheet.LastRowNum + 1);
					}
					// Column keys come from property names, not from this first argument, so all
					// entries of a category share columns. The category's Count sets the size of
					// each new column array.
					exportCell( StringTable.GetString1998() + index, character, index++, project.ProjectData.characters.Count);
				}
				break;
			}
			case DataCategory.Jobs: {
				foreach( var job in project.ProjectData.jobs) {
					if( isImport == false) {
						exportSheet.CreateRow( exportSheet.LastRowNum + 1);
					}
					exportCell( StringTable.GetString1999() + index, job, index++, project.ProjectData.jobs.Count);
				}
				break;
			}
			case DataCategory.Items: {
				foreach( var item in project.ProjectData.items) {
					if( isImport == false) {
						exportSheet.CreateRow( exportSheet.LastRowNum + 1);
					}
					exportCell( StringTable.GetString2000() + index, item, index++, project.ProjectData.items.Count);
				}
				break;
			}
			case DataCategory.Monsters: {
				foreach( var monster in project.ProjectData.monsters) {
					if( isImport == false) {
						exportSheet.CreateRow( exportSheet.LastRowNum + 1);
					}
					exportCell( StringTable.GetString2001() + index, monster, index++, project.ProjectData.monsters.Count);
				}
				break;
			}
			case DataCategory.Skills: {
				foreach( var skill in project.ProjectData.skills) {
					if( isImport == false) {
						exportSheet.CreateRow( exportSheet.LastRowNum + 1);
					}
					exportCell( StringTable.GetString2002() + index, skill, index++, project.ProjectData.skills.Count);
				}
				break;
			}
			case DataCategory.Animations: {
				foreach( var animation in project.ProjectData.animations) {
					if( isImport == false) {
						exportSheet.CreateRow( exportSheet.LastRowNum + 1);
					}
					exportCell( StringTable.GetString2003() + index, animation, index++, project.ProjectData.animations.Count);
				}
				break;
			}
			case DataCategory.Buffs: {
				foreach( var buff in project.ProjectData.buffs) {
					if( isImport == false) {
						exportSheet.CreateRow( exportSheet.LastRowNum + 1);
					}
					exportCell( StringTable.GetString2004() + index, buff, index++, project.ProjectData.buffs.Count);
				}
				break;
			}
			case DataCategory.Achievements: {
				foreach( var collection in project.ProjectData.collection) {
					if( isImport == false) {
						exportSheet.CreateRow( exportSheet.LastRowNum + 1);
					}
					exportCell( StringTable.GetString2006() + index, collection, index++, project.ProjectData.collection.Count);
				}
				break;
			}
			}

			if( isImport == false) {
				// Each data row gets one cell per dictionary entry in enumeration order, read from
				// slot rowIndex - 1.
				for( int rowIndex = 1; rowIndex < exportSheet.LastRowNum + 1; rowIndex++) {
					int column = 0;
					foreach( var entry in exportData) {
						exportSheet.GetRow( rowIndex).CreateCell( column).SetCellValue( entry.Value[ rowIndex - 1]);
						column++;
					}
				}
			}
		}

		/// <summary>
		/// パラメータ内容をexcelに書き込む、または読み込む core
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		/// <param name="row"></param>
		/// <param name="count"></param>
		private static string exportCell( string key, string value, int row, int count ) {
			if( isImport) {
				// The imported value is used only if the column exists, the row lies inside its
				// array and the cell is not empty. Otherwise the current value stays.
				value = importData.ContainsKey(key) && row < importData[key].Length && !string.IsNullOrEmpty( importData[key][row]) ? importData[key][row] : value;
				// For these two keys, the text gets a string substitution before it is returned.
				if (key == StringTable.GetString2007() || key == StringTable.GetString504()) {
					value = value.Replace( StringTable.GetString33(), StringTable.GetString2008());
				}
			} else {
				if( exportData.ContainsKey(key) == false ) {
					// A new column starts with every slot set to the default string, so entries
					// that lack this property still get a cell.
					exportData[key] = Enumerable.Repeat( StringTable.GetString34(), count).ToArray();
				}

				if(!string.IsNullOrEmpty(value)){
					// リソースの場合はフォルダー名とファイル名で記録
					if ( key.Contains( StringTable.GetString238()) || key.Contains( StringTable.GetString1995())){
						var resource = Project.instance.GetResource(value.ToString());
						exportData[key][row] = resource == null ? StringTable.GetString34() : $"{resource.Data?.folder}{StringTable.GetString1348()}{resource.Data?.name}";
					}
					else{
						exportData[key][row] = value;
					}
				}
			}

			return value;
		}

		/// <summary>
		/// 配列の値を1セルにまとめて書き込む、または読み込む core
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		/// <param name="row"></param>
		/// <param name="count"></param>
		/// <param name="attributeRow"></param>
		/// <param name="attributeRow_"></param>
		private static string exportCell( string key, string value, int row, int count, int attributeRow, ref string[] attributeRow_ ) {
			if( isImport) {
				// attributeRow_ starts all null. The first element splits the imported cell on
				// commas into it, and later elements of the same list reuse that split: the cell
				// "7,9" gives element 0 "7" and element 1 "9".
				if( attributeRow_.FirstOrDefault( str => str != null) == null) {
					if(importData.ContainsKey(key) && row < importData[key].Length && !string.IsNullOrEmpty( importData[key][row])) {
						attributeRow_ = importData[key][row].ToString().Split( ',');
					}
				}
				// A position outside the split gives the default string, and a null slot keeps the
				// current value.
				value = attributeRow >= 0 && attributeRow < attributeRow_.Length ? attributeRow_[ attributeRow] ?? value : StringTable.GetString34();
			} else {
				if( exportData.ContainsKey(key) == false) {
					// Here slots start null, and each element's text plus a separator is appended
					// to the entry's slot.
					exportData.Add( key, new string[ count]);
				}

				if( !string.IsNullOrEmpty(value)) {
					exportData[key][row] += value + StringTable.GetString542();
				}
			}

			return value;
		}
		#endregion common core

		#region Export(import)Cell(...)
		/// <summary>
		/// True only for properties declared as List&lt;T&gt;; all other types are handled as
		/// single values.
		/// </summary>
		private static bool isExportPropertyList( PropertyInfo info) {
			Type type = info.PropertyType;
			if( type.IsGenericType && type.GetGenericTypeDefinition() == typeof( List<>)) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// リスト型プロパティの書き込み、読み込み
		/// </summary>
		/// <param name="key"></param>
		/// <param name="info"></param>
		/// <param name="command"></param>
		/// <param name="i"></param>
		/// <param name="size"></param>
		private static void exportCell( string key, PropertyInfo info, object command, int i, int size ) {
			IList list = info.GetValue( command) as IList ;

			IList projects = null;

			string[] attributes = null;

			int point = 0;

			// This list property is skipped entirely, in both directions.
			if( info.Name == StringTable.GetString2011()) {
				return;
			}

			// 要素数の書き込み、読み込み
			if( info.Name == StringTable.GetString2012()) {
				int size_ = list.Count;
				if( isImport == false) {
					exportCell( StringTable.GetString2013(), size_.ToString(), i, size);
				} else {
					var size2 = Convert.ToInt32( exportCell( StringTable.GetString2013(), size_.ToString(), i, size));
					var arg = info.PropertyType.GetGenericArguments().Single();

					for( int ii = list.Count; ii < size2; ii++) {
						list.Add( Activator.CreateInstance( arg));
					}
				}
			}

			foreach( var c in list) {
				var type = c.GetType();
				var property = type.GetProperties();
				// Elements with no public properties are handled as primitives. int, long, float
				// and double values are collected into projects through the shared attributes
				// cell, and any other type ends the loop.
				if( property.Length == 0) {
					if( projects == null) {
						if( type == typeof(int)) {
							projects = new List<int>( list.Count);
						} else if( type == typeof(long)) {
							projects = new List<long>( list.Count);
						} else if( type == typeof(float)) {
							projects = new List<float>( list.Count);
						} else if( type == typeof(double)) {
							projects = new List<double>( list.Count);
						} else {
							break;
						}

						attributes = new string[list.Count];
					}
					projects.Add( Convert.ChangeType( exportCell( info.Name, c.ToString(), i, size, point, ref attributes), type));
				}

				// 値の入っている項目のみ調べる
				foreach( var p in property) {
					var value = p.GetValue( c);
					if( isExportPropertyList( p)) {
						return;
					} else if( value != null) {
						p.SetValue( c, Convert.ChangeType( exportCell( string.Format( StringTable.GetString2009(), info.Name, point, p.Name), value.ToString(), i, size), p.PropertyType));
					}
				}
				point++;
			}

			// On import, the converted primitive values are written back into the list by
			// position.
			if( projects != null) {
				if( isImport) {
					for( int ii = 0; ii < list.Count; ii++) {
						list[ii] = projects[ii];
					}
					return;
				}
				// 末尾の要らないカンマ削除
				exportData[info.Name][i] = exportData[info.Name][i].Remove( exportData[info.Name][i].Length - 1);
			}
		}

		/// <summary>
		/// 編集オブジェクトのプロパティを書き込む、または読み込む
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		/// <param name="i"></param>
		/// <param name="size"></param>
		private static void exportCell( string key, object value, int i, int size) {
			var type = value.GetType();

			// Null properties are skipped in both directions, and key is passed on only to the
			// list handler.
			foreach( var property in type.GetProperties()) {
				var propertyValue = property.GetValue( value);
				if( propertyValue != null) {
					if( isExportPropertyList( property)) {
						exportCell( key, property, value, i, size);
					} else {
						// Each scalar property round-trips through its string form: exportCell
						// returns the stored or imported text, and Convert.ChangeType parses it
						// back to the property type, so on export each property is set to its own
						// value.
						property.SetValue( value, Convert.ChangeType( exportCell( property.Name ?? StringTable.GetString34(), propertyValue.ToString(), i, size), property.PropertyType));
					}
				}
			}
		}
		#endregion Export(import)Cell(...)
	}
}
