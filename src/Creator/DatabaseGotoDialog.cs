/*
 * Shows a modal picker over a list of named entries and returns the position of the entry the user
 * double-clicks. ChooseIndex loads each entry's name keyed by its position, then Refresh fills the
 * list view with every entry, or only those whose number equals or whose name contains the search
 * text. The search re-runs when Enter is pressed or the box loses focus, column clicks re-sort
 * through ListItemComparer, and the pick comes back through the static SelectedIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Localization;
using App.Sheets.Translation;
using Dialogs;
using Creator.Components;

namespace Creator
{
 /// <summary>
 /// Lets the user search a list of entries by number or name and pick one.
 /// </summary>
 public class DatabaseGotoDialog : Form {
  //
  // 変数
  //
  public static int SelectedIndex = -1;

  private bool sortToggled;
  private IContainer components;
  private TextBox textBox_Search;
  private Label label1;
  private BufferedListView listView_Items;
  private ColumnHeader columnHeader_Name;
  private ColumnHeader columnHeader_ID;
  private List<KeyValuePair<int, string>> items = new List<KeyValuePair<int, string>>();
  /// <summary>
  /// Holds the filter text used by the last Refresh; when the same text comes again, Refresh
  /// returns without refilling the list.
  /// </summary>
  private string lastFilter = StringTable.oep();
  private int sortColumn = -1;

  //
  // インスタンス化
  //
  public DatabaseGotoDialog() {
   InitializeComponent();
   KeyDown += OnFormKeyDown;
  }

  /// <summary>
  /// Keys are assigned 0, 1, 2 and so on in enumeration order, so the return value is a position in
  /// entries, or -1 on cancel or close.
  /// </summary>
  public int ChooseIndex<T>(IEnumerable<NameData<T>> entries) {
   SelectedIndex = -1;
   int index = 0;
   foreach (NameData<T> entry in entries) {
    items.Add(new KeyValuePair<int, string>(index++, entry.name));
   }
   Refresh();

   // ダイアログを表示
   if (ShowDialog() != DialogResult.OK) return -1;
   return SelectedIndex;
  }

  public override void Refresh() {
   base.Refresh();
   if (items == null) return;

   string filter = textBox_Search.Text.ToLower();
   if (lastFilter == filter) return;
   lastFilter = filter;

   if (string.IsNullOrEmpty(filter)) {
    ControlExtensions.FillListView(listView_Items, items.Select(pair => new NameData<int>(string.Format(StringTable.qvo(), pair.Key), pair.Key, pair.Value)), false);
    return;
   }

   HashSet<int> matchedIds = new HashSet<int>();
   List<KeyValuePair<int, string>> matches = new List<KeyValuePair<int, string>>();
   int id = -1;
   // Non-numeric text leaves id at -1, which turns the number match off; typing -1 itself behaves
   // the same way.
   if (!int.TryParse(filter, out id)) id = -1;
   foreach (KeyValuePair<int, string> pair in items) {
    // An entry whose number equals the text is placed first. For example, the text 12 puts entry
    // 12 at the top, followed in list order by the names that contain 12.
    if (id != -1 && pair.Key == id) {
     matchedIds.Add(pair.Key);
     matches.Insert(0, pair);
    } else if (!matchedIds.Contains(pair.Key) && pair.Value.ToLower().Contains(filter)) {
     matches.Add(pair);
    }
   }
   ControlExtensions.FillListView(listView_Items, matches.Select(pair => new NameData<int>(string.Format(StringTable.qvo(), pair.Key), pair.Key, pair.Value)), false);
  }

  //---------------------------------------------------------------------------
  // コントロールイベント
  //---------------------------------------------------------------------------
  private void OnListDoubleClick(object sender, MouseEventArgs e) {
   if (listView_Items.SelectedItems.Count > 0) {
    // The item's Tag is read as the entry number and becomes ChooseIndex's return value.
    SelectedIndex = (int)listView_Items.SelectedItems[0].Tag;
    DialogResult = DialogResult.OK;
   }
  }

  private void OnSearchLeave(object sender, EventArgs e) {
   Refresh();
  }

  private void OnSearchKeyDown(object sender, KeyEventArgs e) {
   if (e.KeyCode == Keys.Enter) Refresh();
  }

  private void OnColumnClick(object sender, ColumnClickEventArgs e) {
   // A repeat click on the same column flips the direction, and a click on a new column starts
   // with toggled set to true.
   if (e.Column == sortColumn) sortToggled = !sortToggled;
   else sortToggled = true;
   sortColumn = e.Column;
   listView_Items.ListViewItemSorter = new ListItemComparer(e.Column, sortToggled);
   listView_Items.Sort();
  }

  private void OnFormKeyDown(object sender, KeyEventArgs e) {
   // Works from any control because InitializeComponent sets KeyPreview, so the form sees keys
   // first.
   if (e.KeyCode == Keys.Escape) Close();
  }

  protected override void Dispose(bool disposing) {
   if (disposing && components != null) components.Dispose();
   base.Dispose(disposing);
  }

  private void InitializeComponent() {
   ComponentResourceManager resources = new ComponentResourceManager(typeof(DatabaseGotoDialog));
   textBox_Search = new TextBox();
   label1 = new Label();
   listView_Items = new BufferedListView();
   columnHeader_ID = new ColumnHeader();
   columnHeader_Name = new ColumnHeader();
   SuspendLayout();
   resources.ApplyResources(textBox_Search, StringTable.oeq());
   textBox_Search.Name = StringTable.oeq();
   textBox_Search.KeyDown += OnSearchKeyDown;
   textBox_Search.Leave += OnSearchLeave;
   resources.ApplyResources(label1, StringTable.IntensityLabelName());
   label1.Name = StringTable.IntensityLabelName();
   resources.ApplyResources(listView_Items, StringTable.ItemListName());
   listView_Items.Columns.AddRange(new ColumnHeader[] { columnHeader_ID, columnHeader_Name });
   listView_Items.Name = StringTable.ItemListName();
   listView_Items.ShowGroups = false;
   listView_Items.UseCompatibleStateImageBehavior = false;
   listView_Items.View = View.Details;
   listView_Items.ColumnClick += OnColumnClick;
   listView_Items.MouseDoubleClick += OnListDoubleClick;
   resources.ApplyResources(columnHeader_ID, StringTable.oes());
   resources.ApplyResources(columnHeader_Name, StringTable.nwy());
   resources.ApplyResources(this, StringTable.FormResourceName());
   AutoScaleMode = AutoScaleMode.Font;
   Controls.Add(listView_Items);
   Controls.Add(label1);
   Controls.Add(textBox_Search);
   KeyPreview = true;
   MaximizeBox = false;
   MinimizeBox = false;
   Name = StringTable.oet();
   ShowIcon = false;
   SizeGripStyle = SizeGripStyle.Hide;
   ResumeLayout(false);
   PerformLayout();
  }

  private class ListItemComparer : IComparer {
   private int column;
   private bool toggled;

   public ListItemComparer(int column, bool toggled) {
    this.column = column;
    this.toggled = toggled;
   }

   public int Compare(object x, object y) {
    ListViewItem itemX = x as ListViewItem;
    ListViewItem itemY = y as ListViewItem;
    // Column 0 compares entry numbers, and toggled gives descending order, so the first click on
    // it sorts from high to low.
    if (column == 0) {
     if (toggled) return ((int)itemY.Tag).CompareTo((int)itemX.Tag);
     return ((int)itemX.Tag).CompareTo((int)itemY.Tag);
    }
    // Items whose name text equals StringTable.GetString34() sort after all others in both
    // directions.
    if (itemX.SubItems[1].Text == StringTable.GetString34()) return 1;
    if (itemY.SubItems[1].Text == StringTable.GetString34()) return -1;
    // For names, toggled gives ascending order, the reverse of the number column.
    if (toggled) return itemX.SubItems[1].Text.CompareTo(itemY.SubItems[1].Text);
    return itemY.SubItems[1].Text.CompareTo(itemX.SubItems[1].Text);
   }
  }
 }
}
