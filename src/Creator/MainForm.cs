/*
 * Runs the editor's main window. It listens for EditorState events, mirrors the map hierarchy of
 * Project.instance into the tree view, and recomputes toolbar and menu state in Refresh from the
 * project, its selected map and EditorState. Most handlers set one EditorState field and call
 * Refresh, while tree commands edit MapNode lists and then call UpdateMapTree, which Refresh also
 * calls. InitializeComponent must run before listener registration, and MainForm_Load builds the
 * context menus and the copy, paste and delete delegates that the tree handlers need.
 * Settings.Default supplies view and window state on load and receives it on closing, and event
 * pages are fetched on a background worker.
 */
using Commons;
using Newtonsoft.Json.Linq;
using Ookii.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Actions;

using Localization;

using GameData;

using Core;

using Dialogs;

using App.Sheets.Translation;

using AutoSave;
using Creator.Properties;

using File = System.IO.File;
using Keys = System.Windows.Forms.Keys;
using Directory = System.IO.Directory;
using TileMap = AutoSave.TileMap;

namespace Creator {

/// <summary>
/// Main editor window. It implements SolsavikEventListener so that, once the constructor registers
/// it, EditorState can deliver GameEvent notifications to HandleEvent.
/// </summary>
public class MainForm : Form, SolsavikEventListener {
  /// <summary>
  /// Set to the most recently constructed form in the constructor, before InitializeComponent runs.
  /// </summary>
  public static MainForm Instance;

  /// <summary>
  /// Shown for the tree's root node, which has a null Tag. It is built in MainForm_Load and chosen
  /// in mapTree_NodeMouseClick.
  /// </summary>
  private ContextMenu rootContextMenu;

  /// <summary>
  /// Shown for map nodes, whose MapNode.isFolder is false. It offers settings, add, reorder, clone,
  /// copy, paste and delete.
  /// </summary>
  private ContextMenu mapContextMenu;

  /// <summary>
  /// Shown for folder nodes, whose MapNode.isFolder is true. Unlike mapContextMenu, it has no
  /// clone, copy or paste entries.
  /// </summary>
  private ContextMenu folderContextMenu;

  /// <summary>
  /// Created by the first UpdateMapTree call, with a null Tag. SyncTreeNodes and the click, drag
  /// and delete handlers read a null Tag as this root, which stands for the project's top-level
  /// Maps list.
  /// </summary>
  private TreeNode rootNode;

  /// <summary>
  /// Bound to CopyMap in MainForm_Load. Both the Edit menu route (when the tree has focus) and the
  /// map context menu invoke it. It stays null until Load runs.
  /// </summary>
  private Action copyMapAction;

  /// <summary>
  /// Bound to PasteMap in MainForm_Load. The Edit menu route and the map context menu share it.
  /// </summary>
  private Action pasteMapAction;

  /// <summary>
  /// Bound to DeleteMap in MainForm_Load. It is also fired by the Delete key in the tree and by the
  /// delete entry of the folder context menu.
  /// </summary>
  private Action deleteMapAction;

  private System.ComponentModel.IContainer components;

  private MenuStrip menuStrip;

  private ToolStripMenuItem fileMenuItem;

  private ToolStripMenuItem editMenuItem;

  private ToolStripMenuItem viewMenuItem;

  private ToolStrip toolStrip;

  private ToolStripButton pasteButton;

  private SplitContainer mainSplitContainer;

  private SplitContainer sideSplitContainer;

  private ToolStripMenuItem gameMenuItem;

  private ToolStripMenuItem helpMenuItem;

  private StatusStrip statusStrip;

  private ToolStripStatusLabel statusLabel;

  private ToolStripStatusLabel mapInfoLabel;

  private ToolStripStatusLabel scaleLabel;

  private ToolStripButton newProjectButton;

  private ToolStripButton openProjectButton;

  private ToolStripButton saveProjectButton;

  private ToolStripButton cutButton;

  private ToolStripButton copyButton;

  private ToolStripMenuItem toolsMenuItem;

  /// <summary>
  /// Map drawing surface. MainForm_Load links it back to this form, and Refresh reads its
  /// selectedEvent and selectedEventPos for the status bar.
  /// </summary>
  public MapPanel MapView;

  public VScrollBar MapVerticalScrollBar;

  public HScrollBar MapHorizontalScrollBar;

  private ToolStripButton layer0Button;

  private ToolStripButton eventLayerButton;

  private ToolStripButton drawMode3Button;

  private ToolStripMenuItem layerView0MenuItem;

  private ToolStripMenuItem layerView1MenuItem;

  private ToolStripSeparator viewSeparator1;

  private ToolStripMenuItem focusLayerMenuItem;

  private ToolStripSeparator toolSeparator6;

  private ToolStripButton resourceManagerButton;

  private ToolStripMenuItem newProjectMenuItem;

  private ToolStripMenuItem openProjectMenuItem;

  private ToolStripMenuItem closeProjectMenuItem;

  private ToolStripMenuItem saveProjectMenuItem;

  private ToolStripSeparator fileSeparator2;

  private ToolStripMenuItem exitMenuItem;

  private ToolStripMenuItem undoMenuItem;

  private ToolStripMenuItem redoMenuItem;

  private ToolStripSeparator editSeparator;

  private ToolStripMenuItem cutMenuItem;

  private ToolStripMenuItem copyMenuItem;

  private ToolStripMenuItem pasteMenuItem;

  private ToolStripMenuItem deleteMenuItem;

  private ToolStripSeparator viewSeparator2;

  private ToolStripMenuItem layer0MenuItem;

  private ToolStripMenuItem layer1MenuItem;

  private ToolStripMenuItem layer2MenuItem;

  private ToolStripMenuItem eventLayerMenuItem;

  private ToolStripSeparator viewSeparator3;

  private ToolStripMenuItem scale1MenuItem;

  private ToolStripMenuItem scale2MenuItem;

  private ToolStripMenuItem scale4MenuItem;

  private ToolStripMenuItem playMenuItem;

  private ToolStripSeparator gameSeparator;

  private ToolStripMenuItem publishMenuItem;

  private ToolStripMenuItem aboutMenuItem;

  private ToolStripButton deleteButton;

  private ToolStripButton drawMode0Button;

  private ToolStripButton drawMode1Button;

  private ToolStripButton drawMode2Button;

  private ToolStripButton scale4Button;

  private ToolStripButton scale1Button;

  private ToolStripButton scale2Button;

  private ToolStripMenuItem resourceManagerMenuItem;

  private ToolStripSeparator toolSeparator5;

  private ToolStripButton playButton;

  private ToolStripSeparator toolSeparator1;

  private ToolStripSeparator toolSeparator2;

  private ToolStripSeparator toolSeparator3;

  private ToolStripSeparator toolSeparator4;

  private ToolStripButton drawMode4Button;

  private ToolStripButton databaseButton;

  private ToolStripMenuItem databaseMenuItem;

  private ToolStripButton layer1Button;

  private ToolStripButton layer2Button;

  private ToolStripButton layer3Button;

  private ToolStripButton openFolderButton;

  private ToolStripMenuItem openFolderMenuItem;

  private ToolStripMenuItem layer3MenuItem;

  private ExtendedTreeView mapTree;

  private TableLayoutPanel paletteLayoutPanel;

  /// <summary>
  /// Palette panel, bound to this form in MainForm_Load after InitializeComponent has created it.
  /// </summary>
  public TilePalette LayerListPanel;

  public VScrollBar LayerListScrollBar;

  private ComboBox paletteComboBox;

  private ToolStripButton layer6Button;

  private ToolStripButton layer7Button;

  private ToolStripMenuItem layer7MenuItem;

  private ToolStripMenuItem extraLayerMenuItem;

  private ToolStripMenuItem layoutManagerMenuItem;

  private ToolStripMenuItem helpLinkMenuItem;

  private ToolStripSeparator helpSeparator;

  private ToolStripMenuItem showCollisionMenuItem;

  private ToolStripMenuItem checkUpdatesMenuItem;

  private ToolStripMenuItem clearCacheMenuItem;

  /// <summary>
  /// Hidden by the constructor right after the components are created.
  /// </summary>
  private ToolStripMenuItem developerMenuItem;

  private ToolStripMenuItem devMenuItem1;

  private ToolStripMenuItem archiveProjectMenuItem;

  private ToolStripMenuItem manualMenuItem;

  private ToolStripMenuItem websiteMenuItem;

  private ToolStripMenuItem wikiMenuItem;

  /// <summary>
  /// Shows the selected event's name and cell, or just the cell, as computed in Refresh.
  /// </summary>
  private ToolStripStatusLabel eventInfoLabel;

  private ToolStripMenuItem devMenuItem3;

  private ToolStripMenuItem devMenuItem2;

  /// <summary>
  /// Popped up at the cursor by openFolderButton. Its two items share openFolder1_Click and
  /// openFolder2_Click with the open-folder submenu of the Tools menu.
  /// </summary>
  private System.Windows.Forms.ContextMenuStrip openFolderContextMenu;

  private ToolStripMenuItem openFolder1ContextMenuItem;

  private ToolStripMenuItem openFolder2ContextMenuItem;
  private ToolStripMenuItem openFolder1MenuItem;
  private ToolStripMenuItem openFolder2MenuItem;
  private ToolStripSeparator toolsSeparator1;
  private ToolStripMenuItem exportTranslationMenuItem;
  private ToolStripMenuItem importTranslationMenuItem;
  private ToolStripSeparator toolsSeparator3;
  /// <summary>
  /// MainForm_Load hides and disables this item and clears its shortcut when the executable path
  /// contains both of two StringTable values. marketButton is treated the same way.
  /// </summary>
  private ToolStripMenuItem marketMenuItem;
  private ToolStripButton marketButton;
  private ToolStripMenuItem devMenuItem4;
  private ToolStripMenuItem exportDataMenuItem;
  private ToolStripMenuItem importDataMenuItem;
  private ToolStripSeparator viewSeparator4;
  private ToolStripMenuItem showEventNameMenuItem;
  private ToolStripMenuItem exportData1MenuItem;
  private ToolStripMenuItem importData1MenuItem;
  private ToolStripMenuItem exportData2MenuItem;
  private ToolStripMenuItem importData2MenuItem;
  private ToolStripMenuItem exportData3MenuItem;
  private ToolStripMenuItem exportData4MenuItem;
  private ToolStripMenuItem exportData5MenuItem;
  private ToolStripMenuItem exportData6MenuItem;
  private ToolStripMenuItem exportData7MenuItem;
  private ToolStripMenuItem exportData8MenuItem;
  private ToolStripMenuItem importData3MenuItem;
  private ToolStripMenuItem importData4MenuItem;
  private ToolStripMenuItem importData5MenuItem;
  private ToolStripMenuItem importData6MenuItem;
  private ToolStripMenuItem importData7MenuItem;
  private ToolStripMenuItem importData8MenuItem;
  private ToolStripMenuItem updateHistoryMenuItem;
  private ToolStripSeparator toolsSeparator2;
  private ToolStripMenuItem teamEditorMenuItem;
  /// <summary>
  /// Visible only when the current culture's name equals a StringTable value. This is re-evaluated
  /// on every Refresh.
  /// </summary>
  private ToolStripMenuItem recruitMenuItem;
  private ToolStripSeparator fileSeparator1;
  private ToolStripMenuItem devMenuItem5;
  private ToolStripMenuItem recoverMenuItem;
  private ToolStripSeparator toolsSeparator4;
  private ToolStripMenuItem settingsMenuItem;
  private ToolStripMenuItem layerView2MenuItem;
  private ToolStripMenuItem eventPagesMenuItem;
  private ToolStripMenuItem devMenuItem6;

  /// <summary>
  /// Assigns Instance and builds the controls, then registers with EditorState and the AutoSaver
  /// singleton. The form-level DragDrop and DragEnter handlers are attached here rather than in
  /// InitializeComponent. Refresh later toggles AllowDrop so that file drops are accepted only
  /// while no project is open.
  /// </summary>
  public MainForm() {
    Instance = this;
    InitializeComponent();
    EditorState.AddListener(this);
    AutoSaver.GetInstance().Register();
    this.DragDrop += new System.Windows.Forms.DragEventHandler(MainForm_DragDrop);
    this.DragEnter += new System.Windows.Forms.DragEventHandler(MainForm_DragEnter);
    developerMenuItem.Visible = false;
  }

  /// <summary>
  /// Reads an index from a menu item's Tag by splitting the Tag text on '=' and parsing the second
  /// piece; for example, a Tag of "k=5" gives 5. A sender that is not a ToolStripMenuItem gives -1.
  /// exportData_Click and importData_Click switch on the result.
  /// </summary>
  private int GetTagIndex(object sender) {
    ToolStripMenuItem item = sender as ToolStripMenuItem;
    if (item == null) {
      return -1;
    }
    string[] parts = item.Tag.ToString().Split(new char[] { '=' });
    int index;
    // When parts has fewer than two elements, TryParse receives null, fails and sets index to 0,
    // so the method returns 0 rather than -1. A Tag of "a=b=2" likewise parses only "b" and gives
    // 0.
    int.TryParse((parts.Length >= 2) ? parts[1] : null, out index);
    return index;
  }

  /// <summary>
  /// Brings the tree in line with Project.instance.Maps without rebuilding it, so existing nodes
  /// keep their expansion and selection. Nodes to delete are collected during the walk and removed
  /// afterwards, because removing from a TreeNodeCollection while SyncTreeNodes enumerates it would
  /// break the enumeration. BeginUpdate and EndUpdate suppress repainting during the sync. The move
  /// handlers pass false so the root's expansion is left alone.
  /// </summary>
  private void UpdateMapTree(bool expandRoot = true) {
    if (Project.instance == null) {
      return;
    }
    if (rootNode == null) {
      // The root's image key matches the icon that MainForm_Load registers under the same
      // StringTable key. Its Text is replaced with the project name just below.
      rootNode = new TreeNode(StringTable.oel());
      rootNode.SelectedImageKey = rootNode.ImageKey = StringTable.rka();
      mapTree.Nodes.Add(rootNode);
    }
    // Renaming the project needs only this assignment, because the root node is kept once it has
    // been created.
    rootNode.Text = Project.instance.Name;
    mapTree.BeginUpdate();
    List<TreeNode> removedNodes = new List<TreeNode>();
    SyncTreeNodes(null, Project.instance.Maps, removedNodes);
    foreach (TreeNode node in removedNodes) {
      node.Remove();
    }
    if (expandRoot && !rootNode.IsExpanded) {
      rootNode.Expand();
    }
    mapTree.EndUpdate();
  }

  /// <summary>
  /// Recursively merges one level of tree nodes with a list of MapNodes, matched by id. A matched
  /// node gets the fresh MapNode as its Tag, a new name if the name changed, and a recursive pass
  /// over its children. An unmatched node is queued in removedNodes and its children are not
  /// visited. MapNodes left over get new nodes appended at the end. Example: existing nodes for ids
  /// 1 and 2 and items with ids 2 and 3 give node 1 queued, node 2 updated, and a node for 3 added
  /// after node 2.
  /// </summary>
  private void SyncTreeNodes(TreeNode parent, List<MapNode> items, List<TreeNode> removedNodes) {
    // Works on a copy so that removing matched items does not alter the project's own list.
    items = items.ToList();
    // A null parent means the root's children, that is, the project's top-level maps.
    foreach (TreeNode node in ((parent != null) ? parent.Nodes : rootNode.Nodes)) {
      if (node != null && node.Tag != null) {
        MapNode current = node.Tag as MapNode;
        MapNode match = items.Find(item => item.id == current.id);
        if (match == null) {
          removedNodes.Add(node);
        }
        else {
          items.Remove(match);
          // Re-tagging is needed because the project may hold a new MapNode instance for the same
          // id, and the handlers read mapTree.SelectedNode.Tag.
          node.Tag = match;
          if (node.Text != match.name) {
            node.Text = match.name;
          }
          SyncTreeNodes(node, match.children, removedNodes);
        }
      }
    }
    // Anything still in items had no node. Appended nodes come after existing ones, so reordering
    // items that are already shown has no effect here. That is why the move handlers clear the
    // sibling nodes first.
    foreach (MapNode item in items) {
      TreeNode newNode = new TreeNode(item.name);
      newNode.Tag = item;
      // These image keys are the ones registered in MainForm_Load's ImageList: one for folders and
      // one for maps.
      newNode.SelectedImageKey = newNode.ImageKey = item.isFolder ? StringTable.rkc() : StringTable.rkb();
      if (parent != null) {
        parent.Nodes.Add(newNode);
      }
      else {
        rootNode.Nodes.Add(newNode);
      }
      SyncTreeNodes(newNode, item.children, removedNodes);
      // Expanding the parent makes a newly added child visible. Top-level additions rely on
      // UpdateMapTree expanding the root.
      if (parent != null) {
        parent.Expand();
      }
    }
  }

  /// <summary>
  /// Undo and redo are enabled only when a map is selected and its helper reports history in that
  /// direction. Called from Refresh and on UndoUpdated.
  /// </summary>
  private void UpdateUndoRedo() {
    Project project = Project.instance;
    undoMenuItem.Enabled = project != null && project.selectedMap != null && project.selectedMap.helper.canUndo;
    redoMenuItem.Enabled = project != null && project.selectedMap != null && project.selectedMap.helper.canRedo;
  }

  /// <summary>
  /// Recursively paints every node white, which clears the Aquamarine highlight that
  /// mapTree_DragOver sets.
  /// </summary>
  private void ResetNodeColors(TreeNodeCollection nodes) {
    foreach (TreeNode node in nodes) {
      node.BackColor = Color.White;
      ResetNodeColors(node.Nodes);
    }
  }

  /// <summary>
  /// Reacts to EditorState notifications. Map list changes resync the tree, many state changes
  /// repaint through Refresh, undo changes update the Edit menu, and save events set the status
  /// text. A second check runs after the first chain, so ProjectLoaded and
  /// ProjectManagerSelectedProjectChanged both refresh the form and then select a map.
  /// </summary>
  public virtual void HandleEvent(GameEvent gameEvent) {
    if (gameEvent.type == PacketId.MapListChanged) {
      UpdateMapTree();
    }
    else if (gameEvent.type == PacketId.ProjectLoaded || gameEvent.type == PacketId.MapUpdated || gameEvent.type == PacketId.MapManagerSelectedMapChanged || gameEvent.type == PacketId.ProjectManagerSelectedProjectChanged) {
      this.Refresh();
    }
    else if (gameEvent.type == PacketId.ScaleChanged || gameEvent.type == PacketId.TileLayer) {
      this.Refresh();
    }
    else if (gameEvent.type == PacketId.MapEventSelected) {
      this.Refresh();
    }
    else if (gameEvent.type == PacketId.UndoUpdated) {
      UpdateUndoRedo();
    }
    else if (gameEvent.type == PacketId.LayerChanged) {
      this.Refresh();
    }
    else if (gameEvent.type == PacketId.ProjectSaved) {
      statusLabel.Text = Strings.ProjectSaved;
    }
    else if (gameEvent.type == PacketId.ProjectRecoveryFileSaved) {
      statusLabel.Text = Strings.RecoveryFileSaved;
    }
    // For a newly loaded or switched project, the tree is fully expanded, the first non-folder map
    // found by Helpers.FirstLeafMap is loaded and selected, and DatabaseDialog's cache is reset.
    // The import handlers raise ProjectLoaded to reuse this path.
    if (gameEvent.type == PacketId.ProjectLoaded || gameEvent.type == PacketId.ProjectManagerSelectedProjectChanged) {
      mapTree.ExpandAll();
      if (Project.instance != null) {
        MapNode firstMap = Helpers.FirstLeafMap(Project.instance.Maps);
        if (firstMap != null) {
          // If the project has no leaf map, selectedMap keeps its previous value.
          Project.instance.selectedMap = Project.instance.LoadMapData(firstMap.id, false, false);
        }
      }
      DatabaseDialog.ResetCache();
    }
  }

  /// <summary>
  /// Descends through nested container controls by following ActiveControl until it reaches a
  /// control that is not a container, and returns that focused leaf. If a container has no active
  /// control, the null fails the cast and null is returned. Copy, cut, paste and delete use this to
  /// tell whether the map panel or the tree has focus.
  /// </summary>
  public static Control GetActiveLeafControl(Control control) {
    IContainerControl container;
    while ((container = control as IContainerControl) != null) {
      control = container.ActiveControl;
    }
    return control;
  }

  /// <summary>
  /// Repaints, then recomputes all UI state from Project.instance, its selectedMap and EditorState,
  /// so handlers only need to change state and call Refresh. It also resyncs the map tree and the
  /// undo and redo items, so each call touches many controls.
  /// </summary>
  public override void Refresh() {
    base.Refresh();
    Project project = Project.instance;
    // With no project open, the whole map editing area is hidden.
    this.mainSplitContainer.Visible = project != null;
    // Every toolbar button except new and open depends on an open project. The lines below narrow
    // the map-specific buttons further.
    foreach (object item in toolStrip.Items) {
      if (item is ToolStripButton) {
        ToolStripButton button = item as ToolStripButton;
        if (button != newProjectButton && button != openProjectButton) {
          button.Enabled = project != null;
        }
      }
    }
    // File drops on the form are accepted only when no project is open.
    this.AllowDrop = project == null;
    recoverMenuItem.Enabled = project != null;
    copyButton.Enabled = project != null && project.selectedMap != null;
    pasteButton.Enabled = project != null && project.selectedMap != null;
    cutButton.Enabled = project != null && project.selectedMap != null;
    deleteButton.Enabled = project != null && project.selectedMap != null;
    layer0Button.Enabled = project != null && project.selectedMap != null;
    layer1Button.Enabled = project != null && project.selectedMap != null;
    layer2Button.Enabled = project != null && project.selectedMap != null;
    layer3Button.Enabled = project != null && project.selectedMap != null;
    layer7Button.Enabled = project != null && project.selectedMap != null;
    eventLayerButton.Enabled = project != null && project.selectedMap != null;
    layer6Button.Enabled = project != null && project.selectedMap != null;
    // Drawing tools are disabled while the Event layer is current, and their checked state below
    // is cleared in that case too.
    drawMode0Button.Enabled = project != null && project.selectedMap != null && (EditorState.currentLayer != Difficulty.Event);
    drawMode1Button.Enabled = project != null && project.selectedMap != null && (EditorState.currentLayer != Difficulty.Event);
    drawMode2Button.Enabled = project != null && project.selectedMap != null && (EditorState.currentLayer != Difficulty.Event);
    drawMode3Button.Enabled = project != null && project.selectedMap != null && (EditorState.currentLayer != Difficulty.Event);
    drawMode4Button.Enabled = project != null && project.selectedMap != null && (EditorState.currentLayer != Difficulty.Event);
    scale1Button.Enabled = project != null && project.selectedMap != null;
    scale2Button.Enabled = project != null && project.selectedMap != null;
    scale4Button.Enabled = project != null && project.selectedMap != null;
    recruitMenuItem.Visible = CultureInfo.CurrentCulture.Name == StringTable.ngp();
    this.drawMode4Button.Checked = (EditorState.defaultTileKind == SortOrder2.Select);
    this.layer0Button.Checked = (EditorState.currentLayer == Difficulty.Tile1);
    this.layer1Button.Checked = (EditorState.currentLayer == Difficulty.Tile2);
    this.layer2Button.Checked = (EditorState.currentLayer == Difficulty.Tile3);
    this.layer3Button.Checked = (EditorState.currentLayer == Difficulty.Tile4);
    this.layer7Button.Checked = (EditorState.currentLayer == Difficulty.TileAll);
    this.eventLayerButton.Checked = (EditorState.currentLayer == Difficulty.Event);
    this.layer6Button.Checked = (EditorState.currentLayer == Difficulty.Object);
    this.drawMode0Button.Checked = (EditorState.defaultTileKind == SortOrder2.Pen && (EditorState.currentLayer != Difficulty.Event));
    this.drawMode1Button.Checked = (EditorState.defaultTileKind == SortOrder2.Rectangle && (EditorState.currentLayer != Difficulty.Event));
    this.drawMode2Button.Checked = (EditorState.defaultTileKind == SortOrder2.Ellipse && (EditorState.currentLayer != Difficulty.Event));
    this.drawMode3Button.Checked = (EditorState.defaultTileKind == SortOrder2.Fill && (EditorState.currentLayer != Difficulty.Event));
    this.scale1Button.Checked = (EditorState.scale == 1);
    this.scale2Button.Checked = (EditorState.scale == 2);
    this.scale4Button.Checked = (EditorState.scale == 4);
    // The title is the project name plus a StringTable separator and the app name, followed by
    // another separator and the version number formatted by Helpers.FormatMilliseconds.
    this.Text = ((project != null) ? (project.Name + StringTable.rkd()) : string.Empty) + Strings.AppName;
    this.Text = this.Text + StringTable.rke() + Helpers.FormatMilliseconds(Helpers.GetVersionNumber(), false);
    // Shows the inverse of the scale as a percentage: scale 1 gives 100, 2 gives 50 and 4 gives
    // 25. The int cast truncates, so a scale of 3 would give 33.
    this.scaleLabel.Text = string.Format(
      StringTable.rkf(),
      (int)(1f / EditorState.scale * 100)
    );
    this.statusLabel.Text = string.Empty;
    TileMap selectedMap = Project.instance?.selectedMap;
    if (selectedMap != null) {
      this.mapInfoLabel.Text = string.Format(StringTable.rkg(), selectedMap.Id, selectedMap.data.name, selectedMap.width, selectedMap.height);
      // Event info shows name and position when an event is selected, position alone when only a
      // position is set, and is cleared otherwise.
      if (MapView.selectedEvent != null && MapView.selectedEventPos != null) {
        this.eventInfoLabel.Text = string.Format(StringTable.qti(), MapView.selectedEvent.name, MapView.selectedEventPos.Value.X, MapView.selectedEventPos.Value.Y);
      }
      else if (MapView.selectedEventPos != null) {
        this.eventInfoLabel.Text = string.Format(StringTable.rkh(), MapView.selectedEventPos.Value.X, MapView.selectedEventPos.Value.Y);
      }
      else {
        this.eventInfoLabel.Text = string.Empty;
      }
    }
    else {
      this.mapInfoLabel.Text = string.Empty;
      this.eventInfoLabel.Text = string.Empty;
    }
    // Resyncs the tree on every refresh so that node names and structure follow the project.
    UpdateMapTree();
    saveProjectMenuItem.Enabled = project != null;
    closeProjectMenuItem.Enabled = project != null;
    copyMenuItem.Enabled = project != null && project.selectedMap != null;
    cutMenuItem.Enabled = project != null && project.selectedMap != null;
    pasteMenuItem.Enabled = project != null && project.selectedMap != null;
    deleteMenuItem.Enabled = project != null && project.selectedMap != null;
    // View menu entries need a selected map, while the Tools and Game entries below need only an
    // open project.
    foreach (object item in viewMenuItem.DropDown.Items) {
      if (item is ToolStripMenuItem) {
        (item as ToolStripMenuItem).Enabled = project != null && project.selectedMap != null;
      }
    }
    foreach (object item in toolsMenuItem.DropDown.Items) {
      if (item is ToolStripMenuItem) {
        (item as ToolStripMenuItem).Enabled = project != null;
      }
    }
    foreach (object item in gameMenuItem.DropDown.Items) {
      if (item is ToolStripMenuItem) {
        (item as ToolStripMenuItem).Enabled = project != null;
      }
    }
    // Check marks mirror EditorState. Toggles such as showCollision_Click, which do not call
    // Refresh themselves, therefore show their new state at the next Refresh.
    layerView0MenuItem.Checked = (EditorState.layerViewMode == Direction.All);
    layerView1MenuItem.Checked = (EditorState.layerViewMode == Direction.Below);
    layerView2MenuItem.Checked = (EditorState.layerViewMode == Direction.Current);
    showCollisionMenuItem.Checked = EditorState.showCollision;
    focusLayerMenuItem.Checked = EditorState.focusCurrentLayer;
    layer0MenuItem.Checked = (EditorState.currentLayer == Difficulty.Tile1);
    layer1MenuItem.Checked = (EditorState.currentLayer == Difficulty.Tile2);
    layer2MenuItem.Checked = (EditorState.currentLayer == Difficulty.Tile3);
    layer3MenuItem.Checked = (EditorState.currentLayer == Difficulty.Tile4);
    eventLayerMenuItem.Checked = (EditorState.currentLayer == Difficulty.Event);
    scale1MenuItem.Checked = (EditorState.scale == 1);
    scale2MenuItem.Checked = (EditorState.scale == 2);
    scale4MenuItem.Checked = (EditorState.scale == 4);
    showEventNameMenuItem.Checked = EditorState.bShowEventName;
    UpdateUndoRedo();
  }

  /// <summary>
  /// Links the map panel and palette back to this form and restores personal view settings when the
  /// user keeps them. It then restores the window, hides the market entries when the path test
  /// matches, and builds the three tree context menus and the copy, paste and delete delegates.
  /// Finally it installs the tree icons and refreshes.
  /// </summary>
  private void MainForm_Load(object sender, System.EventArgs e) {
    MapView.AttachMainForm(this);
    LayerListPanel.BindMainForm(this);
    if (Settings.Default.KeepEditorPersonalSettings) {
      EditorState.layerViewMode = (Direction)Settings.Default.LayerViewMode;
      EditorState.focusCurrentLayer = Settings.Default.UseBlurOnNotCurrentLayer;
      EditorState.showCollision = Settings.Default.UseCollisionArea;
      EditorState.scale = Settings.Default.TileMapScale;
      EditorState.bShowEventName = Settings.Default.UseShowEventName;
    }
    // A negative X or Y in the stored location counts as no saved position, and the window is
    // centred. Otherwise the stored bounds and the window state, which is stored as a
    // FormWindowState name, are reapplied.
    Point location = Settings.Default.Location;
    if (location.X < 0 || location.Y < 0) {
      this.CenterToScreen();
    }
    else {
      this.DesktopBounds = new Rectangle(location, Settings.Default.Size);
      this.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), Settings.Default.WindowState);
    }
    // Reading the main module path can throw. The failure is only written to the console, and the
    // market entries stay visible.
    try {
      string executablePath = Process.GetCurrentProcess().MainModule.FileName;
      if (executablePath.Contains(StringTable.myv()) && executablePath.Contains(StringTable.oxk()))
      {
        this.marketMenuItem.Visible = false;
        this.marketMenuItem.Enabled = false;
        this.marketMenuItem.ShortcutKeys = Keys.None;
        this.marketButton.Visible = false;
        this.marketButton.Enabled = false;
      }
    }
    catch (Exception ex) {
      Console.WriteLine(StringTable.oxl() + ex.Message);
    }

    {
      // The add, add-folder and move handlers are shared by several menus. They all act on
      // mapTree.SelectedNode, which mapTree_NodeMouseClick sets before showing a menu.
      EventHandler upgrade = new EventHandler(moveUp_Click);
      EventHandler downgrade = new EventHandler(moveDown_Click);
      EventHandler add = new EventHandler(addMap_Click);
      EventHandler addFolder = new EventHandler(addFolder_Click);
      EventHandler rename = new EventHandler(renameProject_Click);
      this.copyMapAction = new Action(CopyMap);
      this.pasteMapAction = new Action(PasteMap);
      this.deleteMapAction = new Action(DeleteMap);
      this.rootContextMenu = new ContextMenu();
      this.rootContextMenu.MenuItems.Add(new MenuItem(Strings.Rename, rename));
      // An entry with a StringTable caption and no handler; the same pattern appears between the
      // groups of every menu.
      this.rootContextMenu.MenuItems.Add(new MenuItem(StringTable.mzo()));
      this.rootContextMenu.MenuItems.Add(new MenuItem(Strings.AddMap, add));
      this.rootContextMenu.MenuItems.Add(new MenuItem(Strings.AddFolder, addFolder));
      this.folderContextMenu = new ContextMenu();
      this.folderContextMenu.MenuItems.Add(new MenuItem(Strings.Settings, new EventHandler(folderSettings_Click)));
      this.folderContextMenu.MenuItems.Add(new MenuItem(StringTable.mzo()));
      this.folderContextMenu.MenuItems.Add(new MenuItem(Strings.AddMap, add));
      this.folderContextMenu.MenuItems.Add(new MenuItem(Strings.AddFolder, addFolder));
      this.folderContextMenu.MenuItems.Add(new MenuItem(StringTable.mzo()));
      this.folderContextMenu.MenuItems.Add(new MenuItem(Strings.Up, upgrade));
      this.folderContextMenu.MenuItems.Add(new MenuItem(Strings.Down, downgrade));
      this.folderContextMenu.MenuItems.Add(new MenuItem(Strings.Delete, new EventHandler(folderDelete_Click)));
      this.mapContextMenu = new ContextMenu();
      this.mapContextMenu.MenuItems.Add(new MenuItem(Strings.Settings, new EventHandler(mapSettings_Click)));
      this.mapContextMenu.MenuItems.Add(new MenuItem(StringTable.mzo()));
      this.mapContextMenu.MenuItems.Add(new MenuItem(Strings.AddMap, add));
      this.mapContextMenu.MenuItems.Add(new MenuItem(Strings.AddFolder, addFolder));
      this.mapContextMenu.MenuItems.Add(new MenuItem(StringTable.mzo()));
      this.mapContextMenu.MenuItems.Add(new MenuItem(Strings.Up, upgrade));
      this.mapContextMenu.MenuItems.Add(new MenuItem(Strings.Down, downgrade));
      this.mapContextMenu.MenuItems.Add(new MenuItem(Strings.Clone, new EventHandler(cloneMap_Click)));
      this.mapContextMenu.MenuItems.Add(new MenuItem(Strings.Copy, new EventHandler(copyMap_Click)));
      this.mapContextMenu.MenuItems.Add(new MenuItem(Strings.Paste, new EventHandler(pasteMap_Click)));
      this.mapContextMenu.MenuItems.Add(new MenuItem(Strings.Delete, new EventHandler(deleteMap_Click)));
    }
    // These keys must match the image keys that UpdateMapTree and SyncTreeNodes assign to the
    // root, folder and map nodes.
    ImageList imageList = new ImageList();
    imageList.ImageSize = new Size(16, 16);
    imageList.Images.Add(StringTable.rkc(), Resources.Folder);
    imageList.Images.Add(StringTable.rkb(), Resources.File);
    imageList.Images.Add(StringTable.rka(), Resources.app_icon_1024);
    this.mapTree.ImageList = imageList;
    this.Refresh();
  }

  /// <summary>
  /// Handles each dropped file whose extension matches a StringTable value. If a project is open,
  /// the user is asked to save, and Cancel stops processing the remaining files. A new Project is
  /// then loaded from the file's folder and becomes Project.instance only if loading succeeds. With
  /// several matching files, each successful load replaces the one before it.
  /// </summary>
  private void MainForm_DragDrop(object sender, DragEventArgs e) {
    foreach (string file in (string[])e.Data.GetData(DataFormats.FileDrop)) {
      if (Path.GetExtension(file) == StringTable.mzm()) {
        if (Project.instance != null) {
          DialogResult result = MessageBox.Show(this, Strings.Alert_SaveProject, Strings.Alert, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
          if (result == DialogResult.Cancel) {
            return;
          }
          if (result == DialogResult.Yes && Project.instance != null) {
            Project.instance.SaveProject(null);
          }
        }
        Project project = new Project();
        if (project.LoadProject(Path.GetDirectoryName(file))) {
          Project.instance = project;
        }
      }
    }
  }

  /// <summary>
  /// Without a file-drop payload, Effect stays None, so the drop is refused and MainForm_DragDrop
  /// is not reached.
  /// </summary>
  private void MainForm_DragEnter(object sender, DragEventArgs e) {
    if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
      // Allow dropped files to be received
      e.Effect = DragDropEffects.Copy;
    }
  }

  /// <summary>
  /// Saves view and window state first and swallows any settings error so it cannot block closing.
  /// It then asks about unsaved changes.
  /// </summary>
  private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
    try {
      // When the window is maximized or minimized, RestoreBounds is stored, so the next launch
      // gets the normal-size rectangle.
      Rectangle bounds = (this.WindowState == FormWindowState.Normal) ? this.DesktopBounds : this.RestoreBounds;
      if (Settings.Default.KeepEditorPersonalSettings) {
        Settings.Default.LayerViewMode = (int)EditorState.layerViewMode;
        Settings.Default.UseBlurOnNotCurrentLayer = EditorState.focusCurrentLayer;
        Settings.Default.UseCollisionArea = EditorState.showCollision;
        Settings.Default.TileMapScale = EditorState.scale;
        Settings.Default.UseShowEventName = EditorState.bShowEventName;
      }
      Settings.Default.Location = bounds.Location;
      Settings.Default.Size = bounds.Size;
      Settings.Default.WindowState = Enum.GetName(typeof(FormWindowState), this.WindowState);
      Settings.Default.Save();
    }
    catch {
    }
    // There is no prompt when no project is open or it is unchanged. Cancel keeps the window open
    // through e.Cancel, No closes without saving, and Yes saves first.
    if (Project.instance == null || !Project.instance.changed) return;
    DialogResult result = MessageBox.Show(this, Strings.Alert_SaveProject, Strings.Alert, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
    if (result == DialogResult.Cancel) {
      e.Cancel = true;
      return;
    }
    if (result == DialogResult.No) {
      return;
    }
    if (result == DialogResult.Yes && Project.instance != null) {
      Project.instance.SaveProject(null);
    }
  }

  /// <summary>
  /// Selecting a map node loads that map and makes it the project's selected map; root and folder
  /// nodes are ignored. If loading returns null and the user answers Yes, the map is loaded again
  /// with the second flag set to true, and whatever that returns is selected.
  /// </summary>
  private void mapTree_AfterSelect(object sender, TreeViewEventArgs e) {
    if (Project.instance == null) {
      return;
    }
    MapNode item = e.Node.Tag as MapNode;
    if (item == null) {
      return;
    }
    if (item.isFolder) {
      return;
    }
    TileMap map = Project.instance.LoadMapData(item.id, false, false);
    if (map == null) {
      DialogResult result = MessageBox.Show(Strings.Alert_CannotFindMap, Strings.Alert, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
      if (result == DialogResult.No) {
        return;
      }
      map = Project.instance.LoadMapData(item.id, true, false);
    }
    Project.instance.selectedMap = map;
  }

  /// <summary>
  /// Opens the project from the folder that contains the chosen file. The current instance is
  /// replaced only if LoadProject succeeds.
  /// </summary>
  private void openProject_Click(object sender, System.EventArgs e) {
    using (System.Windows.Forms.OpenFileDialog dialog = new OpenFileDialog()) {
      dialog.Filter = StringTable.rki();
      if (dialog.ShowDialog() == DialogResult.OK) {
        Project project = new Project();
        if (project.LoadProject(System.IO.Path.GetDirectoryName(dialog.FileName))) {
          Project.instance = project;
        }
      }
    }
  }

  private void saveProject_Click(object sender, System.EventArgs e) {
    Project.instance.SaveProject(null);
  }

  /// <summary>
  /// Creating and opening the project happen inside CreateProjectDialog; this handler only shows
  /// it.
  /// </summary>
  private void newProject_Click(object sender, System.EventArgs e) {
    CreateProjectDialog dialog = new CreateProjectDialog();
    dialog.ShowDialog();
  }

  /// <summary>
  /// Undo goes to the selected map's own helper, so history is kept per map.
  /// </summary>
  private void undo_Click(object sender, System.EventArgs e) {
    if (Project.instance == null) {
      return;
    }
    TileMap map = Project.instance.selectedMap;
    if (map == null) {
      return;
    }
    map.helper.Undo();
  }

  private void redo_Click(object sender, System.EventArgs e) {
    if (Project.instance == null) {
      return;
    }
    TileMap map = Project.instance.selectedMap;
    if (map == null) {
      return;
    }
    map.helper.Redo();
  }

  /// <summary>
  /// A right-click first selects the clicked node, because every context-menu handler works on
  /// mapTree.SelectedNode. It then shows the menu for that kind of node: root (Tag null), folder or
  /// map.
  /// </summary>
  private void mapTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
    if (e.Button == MouseButtons.Right) {
      this.mapTree.SelectedNode = e.Node;
      MapNode item = e.Node.Tag as MapNode;
      if (item == null) {
        this.rootContextMenu.Show(this.mapTree, e.Location);
      }
      else if (item.isFolder) {
        this.folderContextMenu.Show(this.mapTree, e.Location);
      }
      else
      {
        this.mapContextMenu.Show(this.mapTree, e.Location);
      }
    }
  }

  /// <summary>
  /// Shared by the layer buttons and the View menu items, with the sender identifying the layer.
  /// layer6Button has no menu counterpart here, and the Event layer has its own handler. An
  /// unrecognised sender leaves the layer unchanged but still triggers a refresh.
  /// </summary>
  private void layer_Click(object sender, System.EventArgs e) {
    if (sender == layer0Button || sender == layer0MenuItem) {
      EditorState.currentLayer = Difficulty.Tile1;
    }
    else if (sender == layer1Button || sender == layer1MenuItem) {
      EditorState.currentLayer = Difficulty.Tile2;
    }
    else if (sender == layer2Button || sender == layer2MenuItem) {
      EditorState.currentLayer = Difficulty.Tile3;
    }
    else if (sender == layer3Button || sender == layer3MenuItem) {
      EditorState.currentLayer = Difficulty.Tile4;
    }
    else if (sender == layer7Button || sender == layer7MenuItem) {
      EditorState.currentLayer = Difficulty.TileAll;
    }
    else if (sender == layer6Button) {
      EditorState.currentLayer = Difficulty.Object;
    }
    this.Refresh();
  }

  private void eventLayer_Click(object sender, System.EventArgs e) {
    EditorState.currentLayer = Difficulty.Event;
    this.Refresh();
  }

  /// <summary>
  /// Draw-mode handlers set EditorState.defaultTileKind. Refresh then checks the matching button
  /// unless the Event layer is current.
  /// </summary>
  private void drawMode0_Click(object sender, System.EventArgs e) {
    EditorState.defaultTileKind = SortOrder2.Pen;
    this.Refresh();
  }

  private void drawMode1_Click(object sender, System.EventArgs e) {
    EditorState.defaultTileKind = SortOrder2.Rectangle;
    this.Refresh();
  }

  private void drawMode2_Click(object sender, System.EventArgs e) {
    EditorState.defaultTileKind = SortOrder2.Ellipse;
    this.Refresh();
  }

  private void drawMode3_Click(object sender, System.EventArgs e) {
    EditorState.defaultTileKind = SortOrder2.Fill;
    this.Refresh();
  }

  private void drawMode4_Click(object sender, System.EventArgs e) {
    EditorState.defaultTileKind = SortOrder2.Select;
    this.Refresh();
  }
  
  /// <summary>
  /// These handlers set the scale to 1, 2 or 4. Refresh uses the value for the check marks and the
  /// percentage label.
  /// </summary>
  private void scale1_Click(object sender, System.EventArgs e) {
    EditorState.scale = 1;
    this.Refresh();
  }

  private void scale2_Click(object sender, System.EventArgs e) {
    EditorState.scale = 2;
    this.Refresh();
  }

  private void scale4_Click(object sender, System.EventArgs e) {
    EditorState.scale = 4;
    this.Refresh();
  }

  /// <summary>
  /// Test play requires the project's start map to exist, and unsaved changes must be saved first.
  /// Declining the save cancels the launch.
  /// </summary>
  private void play_Click(object sender, System.EventArgs e) {
    Project project = Project.instance;
    if (project == null) {
      return;
    }
    // FindMap is passed a null list here. A null result means the start map id does not resolve to
    // a map.
    if (project.FindMap(project.ProjectData.startMapID, (List<MapNode>)null) == null) {
      MessageBox.Show(Strings.Alert_StartPositionEmpty, Strings.Alert, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      return;
    }
    if (Project.instance.changed) {
      if (MessageBox.Show(Strings.Alert_SaveBeforePlay, Strings.Alert, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK) {
        Project.instance.SaveProject(null);
      }
      else {
        return;
      }
    }
    new TestPlayingDialog().LaunchAndShowDialog();
  }

  private void exit_Click(object sender, System.EventArgs e) {
    this.Close();
  }

  /// <summary>
  /// Asks about unsaved changes, and Cancel keeps the project open. For a changed project, any
  /// pending auto-save is cancelled before the instance is cleared. GC.Collect runs right after the
  /// reference is dropped.
  /// </summary>
  private void closeProject_Click(object sender, System.EventArgs e) {
    if (Project.instance == null) {
      return;
    }
    if (Project.instance.changed) {
      DialogResult result = MessageBox.Show(this, Strings.Alert_SaveProject, Strings.Alert, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
      if (result == DialogResult.Cancel) {
        return;
      }
      if (result == DialogResult.Yes) {
        Project.instance.SaveProject(null);
      }
      AutoSaver.GetInstance().CancelSave();
    }
    Project.instance = null;
    GC.Collect();
  }

  /// <summary>
  /// The three layer view modes, All, Below and Current, correspond to the three View menu items
  /// that Refresh checks.
  /// </summary>
  private void layerView0_Click(object sender, System.EventArgs e) {
    EditorState.layerViewMode = Direction.All;
    this.Refresh();
  }

  private void layerView1_Click(object sender, System.EventArgs e) {
    EditorState.layerViewMode = Direction.Below;
    this.Refresh();
  }

  private void layerView2_Click(object sender, System.EventArgs e) {
    EditorState.layerViewMode = Direction.Current;
    this.Refresh();
  }

  /// <summary>
  /// A toggle that is saved on close when personal settings are kept.
  /// </summary>
  private void focusLayer_Click(object sender, System.EventArgs e) {
    EditorState.focusCurrentLayer = !EditorState.focusCurrentLayer;
    this.Refresh();
  }

  /// <summary>
  /// Copies the selected event when the map panel has focus, or the whole map when the tree has
  /// focus. Any other focused control gets nothing.
  /// </summary>
  private void copy_Click(object sender, System.EventArgs e) {
    Control activeControl = GetActiveLeafControl(this);
    if (activeControl is MapPanel) {
      this.MapView.CopySelectedEvent();
    }
    else if (activeControl == this.mapTree) {
      this.copyMapAction();
    }
  }

  /// <summary>
  /// Cut applies only to events in the map panel; with the tree focused it does nothing.
  /// </summary>
  private void cut_Click(object sender, System.EventArgs e) {
    Control activeControl = GetActiveLeafControl(this);
    if (activeControl is MapPanel) {
      this.MapView.CutSelectedEvent();
    }
  }

  /// <summary>
  /// Mirrors copy_Click: an event paste in the map panel, a map paste in the tree.
  /// </summary>
  private void paste_Click(object sender, System.EventArgs e) {
    Control activeControl = GetActiveLeafControl(this);
    if (activeControl is MapPanel) {
      this.MapView.PasteEvent();
    }
    else if (activeControl == this.mapTree) {
      this.pasteMapAction();
    }
  }

  /// <summary>
  /// The toolbar and Edit menu delete use this focus-based routing, while the tree's own Delete key
  /// goes straight to deleteMapAction.
  /// </summary>
  private void delete_Click(object sender, System.EventArgs e) {
    Control activeControl = GetActiveLeafControl(this);
    if (activeControl is MapPanel) {
      this.MapView.DeleteSelectedEvent();
    }
    else if (activeControl == this.mapTree) {
      this.deleteMapAction();
    }
  }

  /// <summary>
  /// Publishing has the same preconditions as test play: an existing start map and saved changes.
  /// </summary>
  private void publish_Click(object sender, System.EventArgs e) {
    Project project = Project.instance;
    if (project == null) {
      return;
    }
    if (project.FindMap(project.ProjectData.startMapID, (List<MapNode>)null) == null) {
      MessageBox.Show(Strings.Alert_StartPositionEmpty, Strings.Alert, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      return;
    }
    if (Project.instance.changed) {
      if (MessageBox.Show(Strings.Alert_SaveBeforePublish, Strings.Alert, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK) {
        Project.instance.SaveProject(null);
      }
      else {
        return;
      }
    }
    new PublishDialog().ShowDialog();
  }

  private void about_Click(object sender, System.EventArgs e) {
    new AboutDialog().ShowDialog();
  }

  /// <summary>
  /// Shared by the menu item and, through resourceManagerButton_Click, by the toolbar button.
  /// </summary>
  private void resourceManager_Click(object sender, System.EventArgs e) {
    ResourceManagerDialog dialog = new ResourceManagerDialog(false, null, null);
    dialog.ShowDialog();
  }
  
  /// <summary>
  /// Calls DatabaseDialog.ShowInstance rather than creating a new dialog. HandleEvent resets its
  /// cache when a project loads.
  /// </summary>
  private void databaseButton_Click(object sender, System.EventArgs e) {
    DatabaseDialog.ShowInstance();
  }

  private void databaseMenu_Click(object sender, System.EventArgs e) {
    DatabaseDialog.ShowInstance();
  }

  /// <summary>
  /// Shows the open-folder menu at the mouse position rather than under the button.
  /// </summary>
  private void openFolderButton_Click(object sender, System.EventArgs e) {
    openFolderContextMenu.Show(Cursor.Position);
  }

  /// <summary>
  /// Creates the folder under the project path if it does not exist, so the program launched
  /// through StringTable.ouu receives an existing path.
  /// </summary>
  private void openFolder1_Click(object sender, System.EventArgs e) {
    string folder = System.IO.Path.Combine(Project.instance.ProjectPath, StringTable.oem());
    System.IO.Directory.CreateDirectory(folder);
    Process.Start(StringTable.ouu(), folder);
  }

  private void openFolder2_Click(object sender, System.EventArgs e) {
    string folder = System.IO.Path.Combine(Project.instance.ProjectPath, StringTable.oen());
    System.IO.Directory.CreateDirectory(folder);
    Process.Start(StringTable.ouu(), folder);
  }

  /// <summary>
  /// Moves a dragged map or folder under the node it is dropped on. Highlights are cleared first,
  /// so a rejected drop still resets the colours. A drop onto itself, onto empty space, or where
  /// DataLookupExtensions.ContainsMap(target, dragged) is true is ignored. The item is removed from
  /// its parent's children (the top-level list when the parent is the root) and appended to the
  /// target's children or to the top-level list. This way a map node, not only a folder, can
  /// receive children.
  /// </summary>
  private void mapTree_DragDrop(object sender, DragEventArgs e) {
    // Drag coordinates arrive in screen space and must be converted before hit-testing.
    Point point = this.mapTree.PointToClient(new Point(e.X, e.Y));
    TreeNode targetNode = this.mapTree.GetNodeAt(point);
    TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
    ResetNodeColors(this.mapTree.Nodes);
    if (draggedNode == null) {
      return;
    }
    if (targetNode != null && !draggedNode.Equals(targetNode)) {
      if (draggedNode == targetNode) {
        return;
      }
      MapNode draggedItem = draggedNode.Tag as MapNode;
      MapNode targetItem = (targetNode.Tag != null) ? (targetNode.Tag as MapNode) : null;
      if (targetItem != null && DataLookupExtensions.ContainsMap(targetItem, draggedItem)) {
        return;
      }
      ((draggedNode.Parent.Tag != null) ? (draggedNode.Parent.Tag as MapNode).children : Project.instance.ProjectData.maps).Remove(draggedItem);
      ((targetNode.Tag != null) ? (targetNode.Tag as MapNode).children : Project.instance.ProjectData.maps).Add(draggedItem);
      // Resyncs the tree, expands the target to reveal the moved item, and marks the project as
      // changed.
      UpdateMapTree(true);
      targetNode.Expand();
      Project.instance.MarkChanged();
    }
  }

  /// <summary>
  /// The root node has a null Tag and cannot be dragged. Other nodes start a Move drag that carries
  /// the TreeNode itself, which mapTree_DragDrop reads back.
  /// </summary>
  private void mapTree_ItemDrag(object sender, ItemDragEventArgs e) {
    if (e.Item == null || ((TreeNode)e.Item).Tag == null) {
      return;
    }
    DoDragDrop(e.Item, DragDropEffects.Move);
  }

  /// <summary>
  /// Accepts any drag over the tree as a move; mapTree_DragDrop checks the payload later.
  /// </summary>
  private void mapTree_DragEnter(object sender, DragEventArgs e) {
    e.Effect = DragDropEffects.Move;
  }

  private void playButton_Click(object sender, System.EventArgs e) {
    play_Click(sender, e);
  }

  private void resourceManagerButton_Click(object sender, System.EventArgs e) {
    resourceManager_Click(sender, e);
  }

  /// <summary>
  /// Highlights the node under the cursor and whitens its immediate visible neighbours, so the
  /// highlight follows the cursor one row at a time. mapTree_DragDrop and mapTree_DragLeave clear
  /// every highlight.
  /// </summary>
  private void mapTree_DragOver(object sender, DragEventArgs e) {
    Point point = this.mapTree.PointToClient(new Point(e.X, e.Y));
    TreeNode node = this.mapTree.GetNodeAt(point.X, point.Y);
    if (node == null) {
      return;
    }
    if (node.PrevVisibleNode != null) {
      node.PrevVisibleNode.BackColor = Color.White;
    }
    if (node.NextVisibleNode != null) {
      node.NextVisibleNode.BackColor = Color.White;
    }
    node.BackColor = Color.Aquamarine;
  }

  private void mapTree_DragLeave(object sender, System.EventArgs e) {
    ResetNodeColors(this.mapTree.Nodes);
  }

  /// <summary>
  /// Delete in the tree goes to deleteMapAction, and DeleteMap asks for confirmation.
  /// </summary>
  private void mapTree_KeyDown(object sender, KeyEventArgs e) {
    if (e.KeyCode == Keys.Delete) {
      this.deleteMapAction();
    }
  }

  private void layoutManager_Click(object sender, System.EventArgs e) {
    new LayoutManagerDialog().ShowDialog();
  }

  private void helpLink_Click(object sender, System.EventArgs e) {
    Process.Start(StringTable.ouu(), StringTable.rkj());
  }

  /// <summary>
  /// Flips the flag without calling Refresh, so the menu check mark updates at the next Refresh.
  /// </summary>
  private void showCollision_Click(object sender, System.EventArgs e) {
    EditorState.showCollision = !EditorState.showCollision;
  }

  private void checkUpdates_Click(object sender, System.EventArgs e) {
    EditorState.CheckForUpdates(false);
  }

  /// <summary>
  /// Deletes a file under the project folder if it exists, ignoring any delete error. The
  /// confirmation message appears in either case.
  /// </summary>
  private void clearCache_Click(object sender, System.EventArgs e) {
    string path = System.IO.Path.Combine(Project.instance.ProjectPath, StringTable.mwe());
    if (File.Exists(path)) {
      try {
        File.Delete(path);
      }
      catch {
      }
    }
    MessageBox.Show(StringTable.GetString314(), Strings.Alert, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
  }

  private void devMenuItem1_Click(object sender, System.EventArgs e) {
  }

  /// <summary>
  /// The archive is written next to the editor executable under a StringTable file name, not inside
  /// the project folder.
  /// </summary>
  private void archiveProject_Click(object sender, System.EventArgs e) {
    string path = System.IO.Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), StringTable.rkk());
    ProjectArchiver.CreateArchive(Project.instance.ProjectPath, path);
  }

  /// <summary>
  /// Opens a document located beside the executable. A failed launch, such as for a file that does
  /// not exist, is ignored.
  /// </summary>
  private void manual_Click(object sender, System.EventArgs e) {
    string path = System.IO.Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), StringTable.rkl());
    try {
      Process.Start(StringTable.ouu(), path);
    }
    catch {
    }
  }

  private void website_Click(object sender, System.EventArgs e) {
    Process.Start(StringTable.ouu(), StringTable.rkm());
  }

  private void wiki_Click(object sender, System.EventArgs e) {
    Process.Start(StringTable.ouu(), Strings.WelraniawikiURL_Main);
  }

  private void devMenuItem3_Click(object sender, System.EventArgs e) {
  }

  private void devMenuItem2_Click(object sender, System.EventArgs e) {
  }

  /// <summary>
  /// Asks first, then writes the translation sheet to the chosen path and opens the folder that
  /// contains it.
  /// </summary>
  private void exportTranslation_Click(object sender, System.EventArgs e) {
    if (MessageBox.Show(Strings.Msg_ExportTranslation, Strings.Alert, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes) {
      using (System.Windows.Forms.SaveFileDialog dialog = new SaveFileDialog()) {
        dialog.Filter = StringTable.rkn();
        if (dialog.ShowDialog() == DialogResult.OK) {
          TranslationSheet.Export(dialog.FileName);
          Process.Start(StringTable.ouu(), System.IO.Path.GetDirectoryName(dialog.FileName));
        }
      }
    }
  }

  /// <summary>
  /// Asks for confirmation only after a file is chosen. On Yes it imports the file, marks the
  /// project changed, and raises ProjectLoaded, so HandleEvent reselects the first map and resets
  /// the database cache.
  /// </summary>
  private void importTranslation_Click(object sender, System.EventArgs e) {
    using (System.Windows.Forms.OpenFileDialog dialog = new OpenFileDialog()) {
      dialog.Filter = StringTable.rko();
      if (dialog.ShowDialog() == DialogResult.OK) {
        if (MessageBox.Show(Strings.Msg_ImportTranslation, Strings.Alert, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
          TranslationSheet.Import(dialog.FileName);
          Project.instance.MarkChanged();
          EditorState.NotifyListeners(PacketId.ProjectLoaded, null);
        }
      }
    }
  }

  /// <summary>
  /// The market menu item and the market button both call MarketBrowserDialog.ShowInstance with
  /// this form.
  /// </summary>
  private void marketMenu_Click(object sender, System.EventArgs e) {
    MarketBrowserDialog.ShowInstance(this);
  }

  private void marketButton_Click(object sender, System.EventArgs e) {
    MarketBrowserDialog.ShowInstance(this);
  }

  private void devMenuItem4_Click(object sender, System.EventArgs e) {
  }

  /// <summary>
  /// After confirmation and a target file, the Tag index of the menu item picks one of eight
  /// DataSheetExporter categories (0 to 7). Any other index shows a message and returns before the
  /// folder is opened. importData_Click uses the same index-to-category table, and each export item
  /// shares its Tag value with the matching import item.
  /// </summary>
  private void exportData_Click(object sender, System.EventArgs e) {
    if (MessageBox.Show(Strings.Msg_ExportData, Strings.Alert, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes) {
      using (System.Windows.Forms.SaveFileDialog dialog = new SaveFileDialog()) {
        dialog.Filter = StringTable.rkp();
        if (dialog.ShowDialog() == DialogResult.OK) {
          switch (GetTagIndex(sender)) {
          case 0:
            DataSheetExporter.ExportCategory(dialog.FileName, DataSheetExporter.DataCategory.dgr);
            break;
          case 1:
            DataSheetExporter.ExportCategory(dialog.FileName, DataSheetExporter.DataCategory.dgo);
            break;
          case 2:
            DataSheetExporter.ExportCategory(dialog.FileName, DataSheetExporter.DataCategory.dgp);
            break;
          case 3:
            DataSheetExporter.ExportCategory(dialog.FileName, DataSheetExporter.DataCategory.dgq);
            break;
          case 4:
            DataSheetExporter.ExportCategory(dialog.FileName, DataSheetExporter.DataCategory.dgs);
            break;
          case 5:
            DataSheetExporter.ExportCategory(dialog.FileName, DataSheetExporter.DataCategory.dgt);
            break;
          case 6:
            DataSheetExporter.ExportCategory(dialog.FileName, DataSheetExporter.DataCategory.dgu);
            break;
          case 7:
            DataSheetExporter.ExportCategory(dialog.FileName, DataSheetExporter.DataCategory.dgv);
            break;
          default:
            MessageBox.Show(StringTable.rkq());
            return;
          }
          Process.Start(StringTable.ouu(), System.IO.Path.GetDirectoryName(dialog.FileName));
        }
      }
    }
  }

  /// <summary>
  /// Imports the chosen sheet into the category picked by the Tag index, then marks the project
  /// changed and raises ProjectLoaded so the editor reloads its view. An unknown index shows a
  /// message and changes nothing.
  /// </summary>
  private void importData_Click(object sender, System.EventArgs e) {
    using (System.Windows.Forms.OpenFileDialog dialog = new OpenFileDialog()) {
      dialog.Filter = StringTable.rkr();
      if (dialog.ShowDialog() == DialogResult.OK) {
        if (MessageBox.Show(Strings.Msg_ImportData, Strings.Alert, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
          switch (GetTagIndex(sender)) {
          case 0:
            DataSheetExporter.ImportCategory(dialog.FileName, DataSheetExporter.DataCategory.dgr);
            break;
          case 1:
            DataSheetExporter.ImportCategory(dialog.FileName, DataSheetExporter.DataCategory.dgo);
            break;
          case 2:
            DataSheetExporter.ImportCategory(dialog.FileName, DataSheetExporter.DataCategory.dgp);
            break;
          case 3:
            DataSheetExporter.ImportCategory(dialog.FileName, DataSheetExporter.DataCategory.dgq);
            break;
          case 4:
            DataSheetExporter.ImportCategory(dialog.FileName, DataSheetExporter.DataCategory.dgs);
            break;
          case 5:
            DataSheetExporter.ImportCategory(dialog.FileName, DataSheetExporter.DataCategory.dgt);
            break;
          case 6:
            DataSheetExporter.ImportCategory(dialog.FileName, DataSheetExporter.DataCategory.dgu);
            break;
          case 7:
            DataSheetExporter.ImportCategory(dialog.FileName, DataSheetExporter.DataCategory.dgv);
            break;
          default:
            MessageBox.Show(StringTable.rks());
            return;
          }
          Project.instance.MarkChanged();
          EditorState.NotifyListeners(PacketId.ProjectLoaded, null);
        }
      }
    }
  }

  private void showEventName_Click(object sender, System.EventArgs e) {
    EditorState.bShowEventName = !EditorState.bShowEventName;
  }

  private void updateHistory_Click(object sender, System.EventArgs e) {
    Process.Start(StringTable.ouu(), Strings.UpdateHistory);
  }

  /// <summary>
  /// The team editor is allowed only for projects whose gameType is 1; any other project gets a
  /// warning.
  /// </summary>
  private void teamEditor_Click(object sender, System.EventArgs e) {
    if (Project.instance == null) {
      return;
    }
    if (Project.instance.ProjectData.gameType != 1) {
      MessageBox.Show(StringTable.rkt(), Strings.Alert, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      return;
    }
    new TeamEditorForm().ShowDialog();
  }

  private void recruit_Click(object sender, System.EventArgs e) {
    Process.Start(StringTable.ouu(), Strings.RecruitURL);
  }

  private void recover_Click(object sender, System.EventArgs e) {
    if (Project.instance != null) {
      Project.instance.RecoverProject();
    }
  }

  private void devMenuItem5_Click(object sender, System.EventArgs e) {
  }

  private void settings_Click(object sender, System.EventArgs e) {
    new CreatorSettingsDialog().ShowSettingsDialog();
  }

  /// <summary>
  /// With an empty stored login token, the user is offered a login first, and the fetch runs only
  /// if the login dialog reports success.
  /// </summary>
  private void eventPages_Click(object sender, System.EventArgs e) {
    if (!string.IsNullOrEmpty(Settings.Default.LoginToken)) {
      FetchEventPages();
    }
    else {
      if (MessageBox.Show(Strings.EventPage_Login_Necessary + StringTable.GetString33() + Strings.EventPage_Login_Necessary_Desc, StringTable.rku(), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes) {
        if (new LoginDialog().ShowLogin()) {
          FetchEventPages();
        }
      }
    }
  }

  /// <summary>
  /// Downloads the project's event pages on a ProgressDialog background worker and passes the
  /// outcome to FetchEventPages_Completed through e.Result. On success the result is the parsed
  /// JObject. Otherwise it is a string: a localized not-connected message for a status of 400 or
  /// above or an empty body, or the exception text for any thrown error. The worker blocks on
  /// .Result rather than the UI thread. With an infinite client timeout and no cancel button, a
  /// stalled server keeps the dialog open.
  /// </summary>
  private void FetchEventPages() {
    ProgressDialog progressDialog = new ProgressDialog();
    progressDialog.WindowTitle = StringTable.oux();
    progressDialog.ShowCancelButton = false;
    progressDialog.DoWork += delegate (System.Object sender, DoWorkEventArgs e) {
      // The request URI is a StringTable base address plus a path built from two StringTable
      // pieces around the project id.
      var requestUri = new Uri(new Uri(StringTable.ndl()), StringTable.rsy() + Project.instance.ProjectData.id + StringTable.qun());
      using (var client = new System.Net.Http.HttpClient()) {
        try {
          List<string> languages = new List<string>(){StringTable.mts(), StringTable.mtu(), StringTable.rsz()};
          // Picks the first of three StringTable names that appears in the culture's English name,
          // and falls back to the StringTable.mtu value when none matches.
          string language = languages.FirstOrDefault(f => CultureInfo.CurrentCulture.EnglishName.Contains(f)) ?? StringTable.mtu();
          client.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
          // The stored login token is sent after a StringTable prefix, in a header named by a
          // StringTable value.
          client.DefaultRequestHeaders.Add(StringTable.ouo(), StringTable.oup() + Settings.Default.LoginToken);
          client.DefaultRequestHeaders.Add(StringTable.rta(), language);
          try {
            System.Net.Http.HttpResponseMessage response = client.GetAsync(requestUri).Result;
            System.Net.HttpStatusCode statusCode = response.StatusCode;
            string content = response.Content.ReadAsStringAsync().Result;
            // Example: a 401 response that has a body still takes this branch, because the status
            // test and the empty-body test are joined by OR.
            if (((int)statusCode) >= 400 || string.IsNullOrEmpty(content))
            {
              e.Result = Strings.EventPage_NotConnected+ StringTable.GetString33() + Strings.EventPage_NotConnected_Desc;
              return;
            }
            else {
              // A body that is not valid JSON throws here, and the inner catch returns the
              // exception text instead.
              JObject json = JObject.Parse(content);
              e.Result = json;
            }
          }
          catch (System.Exception ex) {
            e.Result = ex.ToString();
            return;
          }
        }
        catch(System.Exception ex) {
          e.Result = ex.ToString();
          return;
        }
      }
    };
    progressDialog.RunWorkerCompleted += new RunWorkerCompletedEventHandler(FetchEventPages_Completed);
    progressDialog.ShowDialog(this);
  }

  /// <summary>
  /// Runs on the UI thread after the worker finishes. A JObject with a non-negative result code and
  /// a list field is split into event pages and other entries for EventManagerDialog. A JObject
  /// that fails this test shows its message field. A string result is shown as it is, and a null
  /// result does nothing.
  /// </summary>
  private void FetchEventPages_Completed(object sender, RunWorkerCompletedEventArgs e) {
    if (e.Result == null) {
      return;
    }
    if (e.Result is JObject) {
      JObject json = e.Result as JObject;
      if (json.Value<int>(StringTable.ndr()) >= 0 && json.ContainsKey(StringTable.rqh())) {
        JArray entries = json[StringTable.rqh()] as JArray;
        List<SolsavikGameEventCategory> pageCategories = new List<SolsavikGameEventCategory>() { SolsavikGameEventCategory.EVENT_GAME_EVENT_PAGE_CONNECTIONDAY, SolsavikGameEventCategory.EVENT_GAME_EVENT_PAGE_DAILY, SolsavikGameEventCategory.EVENT_GAME_EVENT_PAGE_LEVEL};
        List<EventPageData> pages = new List<EventPageData>();
        List<JToken> otherEntries = new List<JToken>();
        foreach (var entry in entries) {
          // Only the three page categories listed above are decoded. Every other entry is passed
          // to EventManagerDialog unchanged as raw JSON.
          SolsavikGameEventCategory category = (SolsavikGameEventCategory)entry.Value<int>(StringTable.quf());
          if (pageCategories.Contains(category)) {
            // Json.NET converts the payload field into a byte array. Entries whose payload is
            // empty or fails to deserialize are added to neither list.
            byte[] payload = entry[StringTable.rqi()].ToObject<byte[]>();
            if (payload != null && payload.Length > 0) {
              EventPageData page = Helpers.DeserializeMessage<EventPageData>(payload, false);
              if (page != null) {
                page.id = entry.Value<int>(StringTable.GetString268());
                page.activated = entry.Value<bool>(StringTable.nuf());
                // These are the defaults used when the entry's dates cannot be read: the start is
                // today's local midnight converted to UTC, and the duration is one day.
                DateTime now = DateTime.Now;
                DateTime startDate = new DateTime(now.Year, now.Month, now.Day);
                startDate = startDate.ToUniversalTime();
                int days = 1;
                // Both dates are read before either is applied, so if the end date fails, the
                // default start is kept as well. days counts whole days: a start on the 1st at
                // 00:00 and an end on the 8th at 00:00 give 7.
                try {
                  DateTime start = entry.Value<DateTime>(StringTable.quh());
                  DateTime end = entry.Value<DateTime>(StringTable.qui());
                  startDate = start;
                  days = (end - start).Days;
                }
                catch (Exception) {

                }
                Helpers.SetArg<string>(page, StringTable.ntr(), startDate.ToString(StringTable.nuz()));
                // The duration is stored as at least 1, so a same-day range (0 days) or a reversed
                // range becomes 1. The start is stored as a string in a StringTable format.
                Helpers.SetArg<int>(page, StringTable.nts(), days < 1 ? 1 : days);
                pages.Add(page);
              }
            }
          }
          else {
            otherEntries.Add(entry);
          }
        }
        // 打开事件数据管理器
        new EventManagerDialog(pages, otherEntries).ShowDialog();
      }
      else {
        MessageBox.Show(this, json.Value<string>(StringTable.rqj()), StringTable.ndt(), MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }
    else {
      MessageBox.Show(this, e.Result.ToString(), StringTable.ndt(), MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
  }

  private void devMenuItem6_Click(object sender, System.EventArgs e) {
  }

  /// <summary>
  /// Swaps the selected node's MapNode with its previous sibling in the project, then clears that
  /// sibling group's tree nodes so SyncTreeNodes rebuilds them in the new order. SyncTreeNodes
  /// alone would leave existing nodes in place. Top-level nodes have the root as Parent, so for
  /// them the root's children are cleared. The selection is dropped first, and the root's expansion
  /// is left unchanged.
  /// </summary>
  private void moveUp_Click(object sender, System.EventArgs e) {
    if (mapTree.SelectedNode == null) {
      return;
    }
    TreeNode previousNode = mapTree.SelectedNode.PrevNode;
    if (previousNode == null) {
      return;
    }
    MapNode previousItem = previousNode.Tag as MapNode;
    MapNode selectedItem = mapTree.SelectedNode.Tag as MapNode;
    if (previousItem == null || selectedItem == null) {
      return;
    }
    Project.instance.SwapMaps(previousItem, selectedItem);
    mapTree.SelectedNode = null;
    previousNode.Parent?.Nodes.Clear();
    UpdateMapTree(false);
  }

  /// <summary>
  /// Mirrors moveUp_Click, using the next sibling instead.
  /// </summary>
  private void moveDown_Click(object sender, System.EventArgs e) {
    if (mapTree.SelectedNode == null) {
      return;
    }
    TreeNode nextNode = mapTree.SelectedNode.NextNode;
    if (nextNode == null) {
      return;
    }
    MapNode nextItem = nextNode.Tag as MapNode;
    MapNode selectedItem = mapTree.SelectedNode.Tag as MapNode;
    if (nextItem == null || selectedItem == null) {
      return;
    }
    Project.instance.SwapMaps(nextItem, selectedItem);
    mapTree.SelectedNode = null;
    nextNode.Parent?.Nodes.Clear();
    UpdateMapTree(false);
  }

  /// <summary>
  /// Creates a 16 by 16 map with the next free id (largest existing id plus one) and lets
  /// CreateMapDialog edit it. On success it inserts the map under the selected node, or at top
  /// level when the root or nothing is selected. It copies channelCount and maxPlayers from the
  /// MapNode the dialog returns and selects the new map. A cancelled dialog adds nothing.
  /// </summary>
  private void addMap_Click(object sender, System.EventArgs e) {
    TileMap map = new TileMap(Project.instance.GetMaxMapId((List<MapNode>)null) + 1, 16, 16);
    MapNode mapSettings = new CreateMapDialog().EditServer(map, true);
    if (mapSettings != null) {
      MapNode parent = mapTree.SelectedNode != null ? mapTree.SelectedNode.Tag as MapNode : null;
      MapNode node = Project.instance.AddMapData(parent, map);
      node.channelCount = mapSettings.channelCount;
      node.maxPlayers = mapSettings.maxPlayers;
      Project.instance.selectedMap = map;
      UpdateMapTree();
    }
  }

  private void addFolder_Click(object sender, System.EventArgs e) {
    // The id is taken before the dialog opens. A cancelled dialog returns null and nothing is
    // added. The folder goes under the selected node, or at top level for the root.
    int id = Project.instance.GetMaxMapId((List<MapNode>)null) + 1;
    MapNode folder = new CreateFolderDialog().ShowCreate();
    if (folder == null) {
      return;
    }
    MapNode parent = mapTree.SelectedNode != null ? mapTree.SelectedNode.Tag as MapNode : null;
    Project.instance.AddFolder(parent, id, folder.name);
    UpdateMapTree();
  }

  /// <summary>
  /// Renames the project through RenameDialog. The root node picks up the new name in
  /// UpdateMapTree.
  /// </summary>
  private void renameProject_Click(object sender, System.EventArgs e) {
    if (Project.instance == null) {
      return;
    }
    RenameDialog dialog = new RenameDialog();
    if (dialog.PromptForName(Project.instance.Name) == DialogResult.OK) {
      Project.instance.Name = dialog.CacheString;
      Project.instance.MarkChanged();
      UpdateMapTree();
    }
  }

  /// <summary>
  /// Loads the selected map and puts its GameMap data on the clipboard as a base64 string, under
  /// the custom StringTable format name that PasteMap looks for.
  /// </summary>
  private void CopyMap() {
    if (mapTree.SelectedNode == null) {
      return;
    }
    MapNode item = mapTree.SelectedNode.Tag as MapNode;
    if (item != null) {
      TileMap map = Project.instance.LoadMapData(item.id, false, false);
      if (map == null) {
        return;
      }
      Clipboard.SetData(StringTable.rqg(), Helpers.SerializeToBase64<GameMap>(map.ToData(), false));
    }
  }

  /// <summary>
  /// Reads the custom clipboard format. It ends quietly when there is no data in that format, the
  /// result is null, or deserialization throws. The data goes into a new map with the next free id
  /// and a 32 by 32 starting size, so the stored id is not reused. The map is added under the
  /// selected node, or at top level when nothing or the root is selected.
  /// </summary>
  private void PasteMap() {
    if (!Clipboard.ContainsData(StringTable.rqg())) {
      return;
    }
    GameMap data;
    try {
      data = Helpers.DeserializeFromBase64<GameMap>((string)Clipboard.GetData(StringTable.rqg()), false);
      if (data == null) {
        return;
      }
    }
    catch {
      return;
    }
    TileMap map = new TileMap(Project.instance.GetMaxMapId((List<MapNode>)null) + 1, 32, 32);
    if (!map.LoadData(data)) {
      return;
    }
    MapNode parent = mapTree.SelectedNode?.Tag as MapNode;
    Project.instance.AddMapData(parent, map);
  }

  /// <summary>
  /// Asks with a message specific to a folder or a map, then removes the item by id and resyncs the
  /// tree. The root cannot be deleted this way, because its null Tag ends the method early.
  /// </summary>
  private void DeleteMap() {
    if (mapTree.SelectedNode == null) {
      return;
    }
    MapNode item = mapTree.SelectedNode.Tag as MapNode;
    if (item == null) {
      return;
    }
    if (MessageBox.Show(item.isFolder ? Strings.Msg_DeleteFolder : Strings.Msg_DeleteMap, Strings.Alert, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) {
      return;
    }
    Project.instance.RemoveMap(item.id, (List<MapNode>)null);
    UpdateMapTree();
  }

  /// <summary>
  /// Edits the folder in place through CreateFolderDialog.ShowEdit, and a non-null result triggers
  /// a tree resync.
  /// </summary>
  private void folderSettings_Click(object sender, System.EventArgs e) {
    if (mapTree.SelectedNode == null) {
      return;
    }
    MapNode item = mapTree.SelectedNode.Tag as MapNode;
    if (item == null) {
      return;
    }
    if (new CreateFolderDialog().ShowEdit(item) != null) {
      UpdateMapTree();
    }
  }

  private void folderDelete_Click(object sender, System.EventArgs e) {
    deleteMapAction();
  }

  /// <summary>
  /// Reopens CreateMapDialog with its second argument false, unlike addMap_Click, and selects the
  /// map if the dialog returns a result.
  /// </summary>
  private void mapSettings_Click(object sender, System.EventArgs e) {
    if (mapTree.SelectedNode == null) {
      return;
    }
    MapNode item = mapTree.SelectedNode.Tag as MapNode;
    if (item == null) {
      return;
    }
    TileMap map = Project.instance.LoadMapData(item.id, false, false);
    if (map != null && new CreateMapDialog().EditServer(map, false) != null) {
      Project.instance.selectedMap = map;
      UpdateMapTree();
    }
  }

  /// <summary>
  /// Copies the selected map through ToData and LoadData into a new map with the next free id. The
  /// copy becomes a sibling under the same parent, or goes to top level when the parent is the
  /// root, whereas PasteMap adds under the selected node.
  /// </summary>
  private void cloneMap_Click(object sender, System.EventArgs e) {
    MapNode item = mapTree.SelectedNode.Tag as MapNode;
    if (item == null) {
      return;
    }
    TileMap map = Project.instance.LoadMapData(item.id, false, false);
    if (map == null) {
      return;
    }
    MapNode parent = mapTree.SelectedNode.Parent != null ? mapTree.SelectedNode.Parent.Tag as MapNode : null;
    TileMap clone = new TileMap(Project.instance.GetMaxMapId((List<MapNode>)null) + 1, 32, 32);
    if (!clone.LoadData(map.ToData())) {
      return;
    }
    Project.instance.AddMapData(parent, clone);
  }

  private void copyMap_Click(object sender, System.EventArgs e) {
    copyMapAction();
  }

  private void pasteMap_Click(object sender, System.EventArgs e) {
    pasteMapAction();
  }

  private void deleteMap_Click(object sender, System.EventArgs e) {
    deleteMapAction();
  }

  /// <summary>
  /// Disposes the designer-owned components, including openFolderContextMenu, which was created
  /// with the components container.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if (disposing && components != null) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// Builds every control in designer style. Layout is suspended while controls are created,
  /// nested, named from StringTable entries, filled from the resource manager and wired to
  /// handlers, and it is resumed at the end. The export and import data items receive the matching
  /// Tag strings that GetTagIndex later parses.
  /// </summary>
  private void InitializeComponent() {
    this.components = new System.ComponentModel.Container();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
    this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
    this.sideSplitContainer = new System.Windows.Forms.SplitContainer();
    this.paletteLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
    this.paletteComboBox = new System.Windows.Forms.ComboBox();
    this.LayerListPanel = new TilePalette();
    this.LayerListScrollBar = new System.Windows.Forms.VScrollBar();
    this.mapTree = new ExtendedTreeView();
    this.MapView = new MapPanel();
    this.MapVerticalScrollBar = new System.Windows.Forms.VScrollBar();
    this.MapHorizontalScrollBar = new System.Windows.Forms.HScrollBar();
    this.menuStrip = new System.Windows.Forms.MenuStrip();
    this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.newProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.openProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.closeProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.saveProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.fileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
    this.recoverMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.fileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
    this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.undoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.redoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.editSeparator = new System.Windows.Forms.ToolStripSeparator();
    this.cutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.layerView0MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.layerView1MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.layerView2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.viewSeparator1 = new System.Windows.Forms.ToolStripSeparator();
    this.focusLayerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.showCollisionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.viewSeparator2 = new System.Windows.Forms.ToolStripSeparator();
    this.layer0MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.layer1MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.layer2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.layer3MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.layer7MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.eventLayerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.extraLayerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.viewSeparator3 = new System.Windows.Forms.ToolStripSeparator();
    this.scale1MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.scale2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.scale4MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.viewSeparator4 = new System.Windows.Forms.ToolStripSeparator();
    this.showEventNameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.gameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.playMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.clearCacheMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.gameSeparator = new System.Windows.Forms.ToolStripSeparator();
    this.publishMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.databaseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.resourceManagerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.layoutManagerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.eventPagesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.teamEditorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.openFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.openFolder1MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.openFolder2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.websiteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
    this.exportTranslationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.importTranslationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
    this.marketMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolsSeparator3 = new System.Windows.Forms.ToolStripSeparator();
    this.exportDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.exportData1MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.exportData2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.exportData3MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.exportData4MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.exportData5MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.exportData6MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.exportData7MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.exportData8MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.importDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.importData1MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.importData2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.importData3MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.importData4MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.importData5MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.importData6MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.importData7MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.importData8MenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolsSeparator4 = new System.Windows.Forms.ToolStripSeparator();
    this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.wikiMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.manualMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.checkUpdatesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.updateHistoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.helpLinkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.helpSeparator = new System.Windows.Forms.ToolStripSeparator();
    this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.developerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.devMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
    this.archiveProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.devMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
    this.devMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
    this.devMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
    this.devMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
    this.devMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
    this.recruitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStrip = new System.Windows.Forms.ToolStrip();
    this.newProjectButton = new System.Windows.Forms.ToolStripButton();
    this.openProjectButton = new System.Windows.Forms.ToolStripButton();
    this.saveProjectButton = new System.Windows.Forms.ToolStripButton();
    this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
    this.cutButton = new System.Windows.Forms.ToolStripButton();
    this.copyButton = new System.Windows.Forms.ToolStripButton();
    this.pasteButton = new System.Windows.Forms.ToolStripButton();
    this.deleteButton = new System.Windows.Forms.ToolStripButton();
    this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
    this.layer0Button = new System.Windows.Forms.ToolStripButton();
    this.layer1Button = new System.Windows.Forms.ToolStripButton();
    this.layer2Button = new System.Windows.Forms.ToolStripButton();
    this.layer3Button = new System.Windows.Forms.ToolStripButton();
    this.layer7Button = new System.Windows.Forms.ToolStripButton();
    this.eventLayerButton = new System.Windows.Forms.ToolStripButton();
    this.layer6Button = new System.Windows.Forms.ToolStripButton();
    this.toolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
    this.drawMode0Button = new System.Windows.Forms.ToolStripButton();
    this.drawMode1Button = new System.Windows.Forms.ToolStripButton();
    this.drawMode2Button = new System.Windows.Forms.ToolStripButton();
    this.drawMode3Button = new System.Windows.Forms.ToolStripButton();
    this.drawMode4Button = new System.Windows.Forms.ToolStripButton();
    this.toolSeparator4 = new System.Windows.Forms.ToolStripSeparator();
    this.scale1Button = new System.Windows.Forms.ToolStripButton();
    this.scale2Button = new System.Windows.Forms.ToolStripButton();
    this.scale4Button = new System.Windows.Forms.ToolStripButton();
    this.toolSeparator5 = new System.Windows.Forms.ToolStripSeparator();
    this.databaseButton = new System.Windows.Forms.ToolStripButton();
    this.resourceManagerButton = new System.Windows.Forms.ToolStripButton();
    this.openFolderButton = new System.Windows.Forms.ToolStripButton();
    this.marketButton = new System.Windows.Forms.ToolStripButton();
    this.toolSeparator6 = new System.Windows.Forms.ToolStripSeparator();
    this.playButton = new System.Windows.Forms.ToolStripButton();
    this.statusStrip = new System.Windows.Forms.StatusStrip();
    this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
    this.mapInfoLabel = new System.Windows.Forms.ToolStripStatusLabel();
    this.eventInfoLabel = new System.Windows.Forms.ToolStripStatusLabel();
    this.scaleLabel = new System.Windows.Forms.ToolStripStatusLabel();
    this.openFolderContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
    this.openFolder1ContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.openFolder2ContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
    this.mainSplitContainer.Panel1.SuspendLayout();
    this.mainSplitContainer.Panel2.SuspendLayout();
    this.mainSplitContainer.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.sideSplitContainer)).BeginInit();
    this.sideSplitContainer.Panel1.SuspendLayout();
    this.sideSplitContainer.Panel2.SuspendLayout();
    this.sideSplitContainer.SuspendLayout();
    this.paletteLayoutPanel.SuspendLayout();
    this.LayerListPanel.SuspendLayout();
    this.MapView.SuspendLayout();
    this.menuStrip.SuspendLayout();
    this.toolStrip.SuspendLayout();
    this.statusStrip.SuspendLayout();
    this.openFolderContextMenu.SuspendLayout();
    this.SuspendLayout();
    // 
    // mainSplitContainer
    // 
    resources.ApplyResources(this.mainSplitContainer, StringTable.rhy());
    this.mainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
    this.mainSplitContainer.Name = StringTable.rhy();
    this.mainSplitContainer.Panel1.Controls.Add(this.sideSplitContainer);
    this.mainSplitContainer.Panel2.Controls.Add(this.MapView);
    // 
    // sideSplitContainer
    // 
    resources.ApplyResources(this.sideSplitContainer, StringTable.rkv());
    this.sideSplitContainer.Name = StringTable.rkv();
    this.sideSplitContainer.Panel1.Controls.Add(this.paletteLayoutPanel);
    this.sideSplitContainer.Panel2.Controls.Add(this.mapTree);
    // 
    // paletteLayoutPanel
    // 
    resources.ApplyResources(this.paletteLayoutPanel, StringTable.ojf());
    this.paletteLayoutPanel.Controls.Add(this.paletteComboBox, 0, 0);
    this.paletteLayoutPanel.Controls.Add(this.LayerListPanel, 0, 1);
    this.paletteLayoutPanel.Name = StringTable.ojf();
    // 
    // paletteComboBox
    // 
    resources.ApplyResources(this.paletteComboBox, StringTable.rkw());
    this.paletteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.paletteComboBox.FormattingEnabled = true;
    this.paletteComboBox.Name = StringTable.rkw();
    // 
    // LayerListPanel
    // 
    this.LayerListPanel.BackColor = System.Drawing.Color.White;
    this.LayerListPanel.Controls.Add(this.LayerListScrollBar);
    resources.ApplyResources(this.LayerListPanel, StringTable.rkx());
    this.LayerListPanel.Name = StringTable.rkx();
    this.LayerListPanel.TabStop = true;
    // 
    // LayerListScrollBar
    // 
    resources.ApplyResources(this.LayerListScrollBar, StringTable.rky());
    this.LayerListScrollBar.Name = StringTable.rky();
    // 
    // mapTree
    // 
    this.mapTree.AllowDrop = true;
    resources.ApplyResources(this.mapTree, StringTable.rkz());
    this.mapTree.FullRowSelect = true;
    this.mapTree.HideSelection = false;
    this.mapTree.HotTracking = true;
    this.mapTree.ItemHeight = 24;
    this.mapTree.Name = StringTable.rkz();
    this.mapTree.ShowLines = false;
    this.mapTree.ShowRootLines = false;
    this.mapTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.mapTree_ItemDrag);
    this.mapTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mapTree_AfterSelect);
    this.mapTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.mapTree_NodeMouseClick);
    this.mapTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.mapTree_DragDrop);
    this.mapTree.DragEnter += new System.Windows.Forms.DragEventHandler(this.mapTree_DragEnter);
    this.mapTree.DragOver += new System.Windows.Forms.DragEventHandler(this.mapTree_DragOver);
    this.mapTree.DragLeave += new System.EventHandler(this.mapTree_DragLeave);
    this.mapTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mapTree_KeyDown);
    // 
    // MapView
    // 
    this.MapView.AllowDrop = true;
    this.MapView.Controls.Add(this.MapVerticalScrollBar);
    this.MapView.Controls.Add(this.MapHorizontalScrollBar);
    resources.ApplyResources(this.MapView, StringTable.rla());
    this.MapView.Name = StringTable.rla();
    this.MapView.selectedEvent = null;
    this.MapView.selectedEventPos = null;
    this.MapView.TabStop = true;
    // 
    // MapVerticalScrollBar
    // 
    resources.ApplyResources(this.MapVerticalScrollBar, StringTable.rlb());
    this.MapVerticalScrollBar.Name = StringTable.rlb();
    // 
    // MapHorizontalScrollBar
    // 
    resources.ApplyResources(this.MapHorizontalScrollBar, StringTable.rlc());
    this.MapHorizontalScrollBar.Name = StringTable.rlc();
    // 
    // menuStrip
    // 
    this.menuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
    this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.fileMenuItem,
      this.editMenuItem,
      this.viewMenuItem,
      this.gameMenuItem,
      this.toolsMenuItem,
      this.helpMenuItem,
      this.developerMenuItem,
      this.recruitMenuItem});
    resources.ApplyResources(this.menuStrip, StringTable.rld());
    this.menuStrip.Name = StringTable.rld();
    // 
    // fileMenuItem
    // 
    this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.newProjectMenuItem,
      this.openProjectMenuItem,
      this.closeProjectMenuItem,
      this.saveProjectMenuItem,
      this.fileSeparator1,
      this.recoverMenuItem,
      this.fileSeparator2,
      this.exitMenuItem});
    this.fileMenuItem.Name = StringTable.rle();
    resources.ApplyResources(this.fileMenuItem, StringTable.rle());
    // 
    // newProjectMenuItem
    // 
    this.newProjectMenuItem.Name = StringTable.rlf();
    resources.ApplyResources(this.newProjectMenuItem, StringTable.rlf());
    this.newProjectMenuItem.Click += new System.EventHandler(this.newProject_Click);
    // 
    // openProjectMenuItem
    // 
    this.openProjectMenuItem.Name = StringTable.rlg();
    resources.ApplyResources(this.openProjectMenuItem, StringTable.rlg());
    this.openProjectMenuItem.Click += new System.EventHandler(this.openProject_Click);
    // 
    // closeProjectMenuItem
    // 
    this.closeProjectMenuItem.Name = StringTable.rlh();
    resources.ApplyResources(this.closeProjectMenuItem, StringTable.rlh());
    this.closeProjectMenuItem.Click += new System.EventHandler(this.closeProject_Click);
    // 
    // saveProjectMenuItem
    // 
    this.saveProjectMenuItem.Name = StringTable.rli();
    resources.ApplyResources(this.saveProjectMenuItem, StringTable.rli());
    this.saveProjectMenuItem.Click += new System.EventHandler(this.saveProject_Click);
    // 
    // fileSeparator1
    // 
    this.fileSeparator1.Name = StringTable.rlj();
    resources.ApplyResources(this.fileSeparator1, StringTable.rlj());
    // 
    // recoverMenuItem
    // 
    this.recoverMenuItem.Name = StringTable.rlk();
    resources.ApplyResources(this.recoverMenuItem, StringTable.rlk());
    this.recoverMenuItem.Click += new System.EventHandler(this.recover_Click);
    // 
    // fileSeparator2
    // 
    this.fileSeparator2.Name = StringTable.rll();
    resources.ApplyResources(this.fileSeparator2, StringTable.rll());
    // 
    // exitMenuItem
    // 
    this.exitMenuItem.Name = StringTable.rlm();
    resources.ApplyResources(this.exitMenuItem, StringTable.rlm());
    this.exitMenuItem.Click += new System.EventHandler(this.exit_Click);
    // 
    // editMenuItem
    // 
    this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.undoMenuItem,
      this.redoMenuItem,
      this.editSeparator,
      this.cutMenuItem,
      this.copyMenuItem,
      this.pasteMenuItem,
      this.deleteMenuItem});
    this.editMenuItem.Name = StringTable.rln();
    resources.ApplyResources(this.editMenuItem, StringTable.rln());
    // 
    // undoMenuItem
    // 
    this.undoMenuItem.Name = StringTable.rlo();
    resources.ApplyResources(this.undoMenuItem, StringTable.rlo());
    this.undoMenuItem.Click += new System.EventHandler(this.undo_Click);
    // 
    // redoMenuItem
    // 
    this.redoMenuItem.Name = StringTable.rlp();
    resources.ApplyResources(this.redoMenuItem, StringTable.rlp());
    this.redoMenuItem.Click += new System.EventHandler(this.redo_Click);
    // 
    // editSeparator
    // 
    this.editSeparator.Name = StringTable.rlq();
    resources.ApplyResources(this.editSeparator, StringTable.rlq());
    // 
    // cutMenuItem
    // 
    this.cutMenuItem.Name = StringTable.rlr();
    resources.ApplyResources(this.cutMenuItem, StringTable.rlr());
    this.cutMenuItem.Click += new System.EventHandler(this.cut_Click);
    // 
    // copyMenuItem
    // 
    this.copyMenuItem.Name = StringTable.rls();
    resources.ApplyResources(this.copyMenuItem, StringTable.rls());
    this.copyMenuItem.Click += new System.EventHandler(this.copy_Click);
    // 
    // pasteMenuItem
    // 
    this.pasteMenuItem.Name = StringTable.rlt();
    resources.ApplyResources(this.pasteMenuItem, StringTable.rlt());
    this.pasteMenuItem.Click += new System.EventHandler(this.paste_Click);
    // 
    // deleteMenuItem
    // 
    this.deleteMenuItem.Name = StringTable.rlu();
    resources.ApplyResources(this.deleteMenuItem, StringTable.rlu());
    this.deleteMenuItem.Click += new System.EventHandler(this.delete_Click);
    // 
    // viewMenuItem
    // 
    this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.layerView0MenuItem,
      this.layerView1MenuItem,
      this.layerView2MenuItem,
      this.viewSeparator1,
      this.focusLayerMenuItem,
      this.showCollisionMenuItem,
      this.viewSeparator2,
      this.layer0MenuItem,
      this.layer1MenuItem,
      this.layer2MenuItem,
      this.layer3MenuItem,
      this.layer7MenuItem,
      this.eventLayerMenuItem,
      this.extraLayerMenuItem,
      this.viewSeparator3,
      this.scale1MenuItem,
      this.scale2MenuItem,
      this.scale4MenuItem,
      this.viewSeparator4,
      this.showEventNameMenuItem});
    this.viewMenuItem.Name = StringTable.rlv();
    resources.ApplyResources(this.viewMenuItem, StringTable.rlv());
    // 
    // layerView0MenuItem
    // 
    this.layerView0MenuItem.Name = StringTable.rlw();
    resources.ApplyResources(this.layerView0MenuItem, StringTable.rlw());
    this.layerView0MenuItem.Click += new System.EventHandler(this.layerView0_Click);
    // 
    // layerView1MenuItem
    // 
    this.layerView1MenuItem.Name = StringTable.rlx();
    resources.ApplyResources(this.layerView1MenuItem, StringTable.rlx());
    this.layerView1MenuItem.Click += new System.EventHandler(this.layerView1_Click);
    // 
    // layerView2MenuItem
    // 
    this.layerView2MenuItem.Name = StringTable.rly();
    resources.ApplyResources(this.layerView2MenuItem, StringTable.rly());
    this.layerView2MenuItem.Click += new System.EventHandler(this.layerView2_Click);
    // 
    // viewSeparator1
    // 
    this.viewSeparator1.Name = StringTable.nvz();
    resources.ApplyResources(this.viewSeparator1, StringTable.nvz());
    // 
    // focusLayerMenuItem
    // 
    this.focusLayerMenuItem.Name = StringTable.rlz();
    resources.ApplyResources(this.focusLayerMenuItem, StringTable.rlz());
    this.focusLayerMenuItem.Click += new System.EventHandler(this.focusLayer_Click);
    // 
    // showCollisionMenuItem
    // 
    this.showCollisionMenuItem.Name = StringTable.rma();
    resources.ApplyResources(this.showCollisionMenuItem, StringTable.rma());
    this.showCollisionMenuItem.Click += new System.EventHandler(this.showCollision_Click);
    // 
    // viewSeparator2
    // 
    this.viewSeparator2.Name = StringTable.rmb();
    resources.ApplyResources(this.viewSeparator2, StringTable.rmb());
    // 
    // layer0MenuItem
    // 
    this.layer0MenuItem.Name = StringTable.rmc();
    resources.ApplyResources(this.layer0MenuItem, StringTable.rmc());
    this.layer0MenuItem.Click += new System.EventHandler(this.layer_Click);
    // 
    // layer1MenuItem
    // 
    this.layer1MenuItem.Name = StringTable.rmd();
    resources.ApplyResources(this.layer1MenuItem, StringTable.rmd());
    this.layer1MenuItem.Click += new System.EventHandler(this.layer_Click);
    // 
    // layer2MenuItem
    // 
    this.layer2MenuItem.Name = StringTable.rme();
    resources.ApplyResources(this.layer2MenuItem, StringTable.rme());
    this.layer2MenuItem.Click += new System.EventHandler(this.layer_Click);
    // 
    // layer3MenuItem
    // 
    this.layer3MenuItem.Name = StringTable.rmf();
    resources.ApplyResources(this.layer3MenuItem, StringTable.rmf());
    this.layer3MenuItem.Click += new System.EventHandler(this.layer_Click);
    // 
    // layer7MenuItem
    // 
    this.layer7MenuItem.Name = StringTable.rmg();
    resources.ApplyResources(this.layer7MenuItem, StringTable.rmg());
    this.layer7MenuItem.Click += new System.EventHandler(this.layer_Click);
    // 
    // eventLayerMenuItem
    // 
    this.eventLayerMenuItem.Name = StringTable.rmh();
    resources.ApplyResources(this.eventLayerMenuItem, StringTable.rmh());
    this.eventLayerMenuItem.Click += new System.EventHandler(this.eventLayer_Click);
    // 
    // extraLayerMenuItem
    // 
    this.extraLayerMenuItem.Name = StringTable.rmi();
    resources.ApplyResources(this.extraLayerMenuItem, StringTable.rmi());
    // 
    // viewSeparator3
    // 
    this.viewSeparator3.Name = StringTable.rmj();
    resources.ApplyResources(this.viewSeparator3, StringTable.rmj());
    // 
    // scale1MenuItem
    // 
    this.scale1MenuItem.Name = StringTable.rmk();
    resources.ApplyResources(this.scale1MenuItem, StringTable.rmk());
    this.scale1MenuItem.Click += new System.EventHandler(this.scale1_Click);
    // 
    // scale2MenuItem
    // 
    this.scale2MenuItem.Name = StringTable.rml();
    resources.ApplyResources(this.scale2MenuItem, StringTable.rml());
    this.scale2MenuItem.Click += new System.EventHandler(this.scale2_Click);
    // 
    // scale4MenuItem
    // 
    this.scale4MenuItem.Name = StringTable.rmm();
    resources.ApplyResources(this.scale4MenuItem, StringTable.rmm());
    this.scale4MenuItem.Click += new System.EventHandler(this.scale4_Click);
    // 
    // viewSeparator4
    // 
    this.viewSeparator4.Name = StringTable.rmn();
    resources.ApplyResources(this.viewSeparator4, StringTable.rmn());
    // 
    // showEventNameMenuItem
    // 
    this.showEventNameMenuItem.Name = StringTable.rmo();
    resources.ApplyResources(this.showEventNameMenuItem, StringTable.rmo());
    this.showEventNameMenuItem.Click += new System.EventHandler(this.showEventName_Click);
    // 
    // gameMenuItem
    // 
    this.gameMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.playMenuItem,
      this.clearCacheMenuItem,
      this.gameSeparator,
      this.publishMenuItem});
    this.gameMenuItem.Name = StringTable.rmp();
    resources.ApplyResources(this.gameMenuItem, StringTable.rmp());
    // 
    // playMenuItem
    // 
    this.playMenuItem.Name = StringTable.rmq();
    resources.ApplyResources(this.playMenuItem, StringTable.rmq());
    this.playMenuItem.Click += new System.EventHandler(this.play_Click);
    // 
    // clearCacheMenuItem
    // 
    this.clearCacheMenuItem.Name = StringTable.rmr();
    resources.ApplyResources(this.clearCacheMenuItem, StringTable.rmr());
    this.clearCacheMenuItem.Click += new System.EventHandler(this.clearCache_Click);
    // 
    // gameSeparator
    // 
    this.gameSeparator.Name = StringTable.rms();
    resources.ApplyResources(this.gameSeparator, StringTable.rms());
    // 
    // publishMenuItem
    // 
    this.publishMenuItem.Name = StringTable.rmt();
    resources.ApplyResources(this.publishMenuItem, StringTable.rmt());
    this.publishMenuItem.Click += new System.EventHandler(this.publish_Click);
    // 
    // toolsMenuItem
    // 
    this.toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.databaseMenuItem,
      this.resourceManagerMenuItem,
      this.layoutManagerMenuItem,
      this.eventPagesMenuItem,
      this.teamEditorMenuItem,
      this.openFolderMenuItem,
      this.websiteMenuItem,
      this.toolsSeparator1,
      this.exportTranslationMenuItem,
      this.importTranslationMenuItem,
      this.toolsSeparator2,
      this.marketMenuItem,
      this.toolsSeparator3,
      this.exportDataMenuItem,
      this.importDataMenuItem,
      this.toolsSeparator4,
      this.settingsMenuItem});
    this.toolsMenuItem.Name = StringTable.rmu();
    resources.ApplyResources(this.toolsMenuItem, StringTable.rmu());
    // 
    // databaseMenuItem
    // 
    this.databaseMenuItem.Name = StringTable.rmv();
    resources.ApplyResources(this.databaseMenuItem, StringTable.rmv());
    this.databaseMenuItem.Click += new System.EventHandler(this.databaseMenu_Click);
    // 
    // resourceManagerMenuItem
    // 
    this.resourceManagerMenuItem.Name = StringTable.rmw();
    resources.ApplyResources(this.resourceManagerMenuItem, StringTable.rmw());
    this.resourceManagerMenuItem.Click += new System.EventHandler(this.resourceManager_Click);
    // 
    // layoutManagerMenuItem
    // 
    this.layoutManagerMenuItem.Name = StringTable.rmx();
    resources.ApplyResources(this.layoutManagerMenuItem, StringTable.rmx());
    this.layoutManagerMenuItem.Click += new System.EventHandler(this.layoutManager_Click);
    // 
    // eventPagesMenuItem
    // 
    this.eventPagesMenuItem.Name = StringTable.rmy();
    resources.ApplyResources(this.eventPagesMenuItem, StringTable.rmy());
    this.eventPagesMenuItem.Click += new System.EventHandler(this.eventPages_Click);
    // 
    // teamEditorMenuItem
    // 
    this.teamEditorMenuItem.Name = StringTable.rmz();
    resources.ApplyResources(this.teamEditorMenuItem, StringTable.rmz());
    this.teamEditorMenuItem.Click += new System.EventHandler(this.teamEditor_Click);
    // 
    // openFolderMenuItem
    // 
    this.openFolderMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.openFolder1MenuItem,
      this.openFolder2MenuItem});
    this.openFolderMenuItem.Name = StringTable.rna();
    resources.ApplyResources(this.openFolderMenuItem, StringTable.rna());
    // 
    // openFolder1MenuItem
    // 
    this.openFolder1MenuItem.Name = StringTable.rnb();
    resources.ApplyResources(this.openFolder1MenuItem, StringTable.rnb());
    this.openFolder1MenuItem.Click += new System.EventHandler(this.openFolder1_Click);
    // 
    // openFolder2MenuItem
    // 
    this.openFolder2MenuItem.Name = StringTable.rnc();
    resources.ApplyResources(this.openFolder2MenuItem, StringTable.rnc());
    this.openFolder2MenuItem.Click += new System.EventHandler(this.openFolder2_Click);
    // 
    // websiteMenuItem
    // 
    this.websiteMenuItem.Name = StringTable.rnd();
    resources.ApplyResources(this.websiteMenuItem, StringTable.rnd());
    this.websiteMenuItem.Click += new System.EventHandler(this.website_Click);
    // 
    // toolsSeparator1
    // 
    this.toolsSeparator1.Name = StringTable.rne();
    resources.ApplyResources(this.toolsSeparator1, StringTable.rne());
    // 
    // exportTranslationMenuItem
    // 
    this.exportTranslationMenuItem.Name = StringTable.rnf();
    resources.ApplyResources(this.exportTranslationMenuItem, StringTable.rnf());
    this.exportTranslationMenuItem.Click += new System.EventHandler(this.exportTranslation_Click);
    // 
    // importTranslationMenuItem
    // 
    this.importTranslationMenuItem.Name = StringTable.rng();
    resources.ApplyResources(this.importTranslationMenuItem, StringTable.rng());
    this.importTranslationMenuItem.Click += new System.EventHandler(this.importTranslation_Click);
    // 
    // toolsSeparator2
    // 
    this.toolsSeparator2.Name = StringTable.rnh();
    resources.ApplyResources(this.toolsSeparator2, StringTable.rnh());
    // 
    // marketMenuItem
    // 
    this.marketMenuItem.Name = StringTable.rni();
    resources.ApplyResources(this.marketMenuItem, StringTable.rni());
    this.marketMenuItem.Click += new System.EventHandler(this.marketMenu_Click);
    // 
    // toolsSeparator3
    // 
    this.toolsSeparator3.Name = StringTable.rnj();
    resources.ApplyResources(this.toolsSeparator3, StringTable.rnj());
    // 
    // exportDataMenuItem
    // 
    this.exportDataMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.exportData1MenuItem,
      this.exportData2MenuItem,
      this.exportData3MenuItem,
      this.exportData4MenuItem,
      this.exportData5MenuItem,
      this.exportData6MenuItem,
      this.exportData7MenuItem,
      this.exportData8MenuItem});
    this.exportDataMenuItem.Name = StringTable.rnk();
    resources.ApplyResources(this.exportDataMenuItem, StringTable.rnk());
    // 
    // exportData1MenuItem
    // 
    this.exportData1MenuItem.Name = StringTable.rnl();
    resources.ApplyResources(this.exportData1MenuItem, StringTable.rnl());
    this.exportData1MenuItem.Tag = StringTable.noe();
    this.exportData1MenuItem.Click += new System.EventHandler(this.exportData_Click);
    // 
    // exportData2MenuItem
    // 
    this.exportData2MenuItem.Name = StringTable.rnm();
    resources.ApplyResources(this.exportData2MenuItem, StringTable.rnm());
    this.exportData2MenuItem.Tag = StringTable.nog();
    this.exportData2MenuItem.Click += new System.EventHandler(this.exportData_Click);
    // 
    // exportData3MenuItem
    // 
    this.exportData3MenuItem.Name = StringTable.rnn();
    resources.ApplyResources(this.exportData3MenuItem, StringTable.rnn());
    this.exportData3MenuItem.Tag = StringTable.npe();
    this.exportData3MenuItem.Click += new System.EventHandler(this.exportData_Click);
    // 
    // exportData4MenuItem
    // 
    this.exportData4MenuItem.Name = StringTable.rno();
    resources.ApplyResources(this.exportData4MenuItem, StringTable.rno());
    this.exportData4MenuItem.Tag = StringTable.qyb();
    this.exportData4MenuItem.Click += new System.EventHandler(this.exportData_Click);
    // 
    // exportData5MenuItem
    // 
    this.exportData5MenuItem.Name = StringTable.rnp();
    resources.ApplyResources(this.exportData5MenuItem, StringTable.rnp());
    this.exportData5MenuItem.Tag = StringTable.qyo();
    this.exportData5MenuItem.Click += new System.EventHandler(this.exportData_Click);
    // 
    // exportData6MenuItem
    // 
    this.exportData6MenuItem.Name = StringTable.rnq();
    resources.ApplyResources(this.exportData6MenuItem, StringTable.rnq());
    this.exportData6MenuItem.Tag = StringTable.qyh();
    this.exportData6MenuItem.Click += new System.EventHandler(this.exportData_Click);
    // 
    // exportData7MenuItem
    // 
    this.exportData7MenuItem.Name = StringTable.rnr();
    resources.ApplyResources(this.exportData7MenuItem, StringTable.rnr());
    this.exportData7MenuItem.Tag = StringTable.qws();
    this.exportData7MenuItem.Click += new System.EventHandler(this.exportData_Click);
    // 
    // exportData8MenuItem
    // 
    this.exportData8MenuItem.Name = StringTable.rns();
    resources.ApplyResources(this.exportData8MenuItem, StringTable.rns());
    this.exportData8MenuItem.Tag = StringTable.qwf();
    this.exportData8MenuItem.Click += new System.EventHandler(this.exportData_Click);
    // 
    // importDataMenuItem
    // 
    this.importDataMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.importData1MenuItem,
      this.importData2MenuItem,
      this.importData3MenuItem,
      this.importData4MenuItem,
      this.importData5MenuItem,
      this.importData6MenuItem,
      this.importData7MenuItem,
      this.importData8MenuItem});
    this.importDataMenuItem.Name = StringTable.rnt();
    resources.ApplyResources(this.importDataMenuItem, StringTable.rnt());
    // 
    // importData1MenuItem
    // 
    this.importData1MenuItem.Name = StringTable.rnu();
    resources.ApplyResources(this.importData1MenuItem, StringTable.rnu());
    this.importData1MenuItem.Tag = StringTable.noe();
    this.importData1MenuItem.Click += new System.EventHandler(this.importData_Click);
    // 
    // importData2MenuItem
    // 
    this.importData2MenuItem.Name = StringTable.rnv();
    resources.ApplyResources(this.importData2MenuItem, StringTable.rnv());
    this.importData2MenuItem.Tag = StringTable.nog();
    this.importData2MenuItem.Click += new System.EventHandler(this.importData_Click);
    // 
    // importData3MenuItem
    // 
    this.importData3MenuItem.Name = StringTable.rnw();
    resources.ApplyResources(this.importData3MenuItem, StringTable.rnw());
    this.importData3MenuItem.Tag = StringTable.npe();
    this.importData3MenuItem.Click += new System.EventHandler(this.importData_Click);
    // 
    // importData4MenuItem
    // 
    this.importData4MenuItem.Name = StringTable.rnx();
    resources.ApplyResources(this.importData4MenuItem, StringTable.rnx());
    this.importData4MenuItem.Tag = StringTable.qyb();
    this.importData4MenuItem.Click += new System.EventHandler(this.importData_Click);
    // 
    // importData5MenuItem
    // 
    this.importData5MenuItem.Name = StringTable.rny();
    resources.ApplyResources(this.importData5MenuItem, StringTable.rny());
    this.importData5MenuItem.Tag = StringTable.qyo();
    this.importData5MenuItem.Click += new System.EventHandler(this.importData_Click);
    // 
    // importData6MenuItem
    // 
    this.importData6MenuItem.Name = StringTable.rnz();
    resources.ApplyResources(this.importData6MenuItem, StringTable.rnz());
    this.importData6MenuItem.Tag = StringTable.qyh();
    this.importData6MenuItem.Click += new System.EventHandler(this.importData_Click);
    // 
    // importData7MenuItem
    // 
    this.importData7MenuItem.Name = StringTable.roa();
    resources.ApplyResources(this.importData7MenuItem, StringTable.roa());
    this.importData7MenuItem.Tag = StringTable.qws();
    this.importData7MenuItem.Click += new System.EventHandler(this.importData_Click);
    // 
    // importData8MenuItem
    // 
    this.importData8MenuItem.Name = StringTable.rob();
    resources.ApplyResources(this.importData8MenuItem, StringTable.rob());
    this.importData8MenuItem.Tag = StringTable.qwf();
    this.importData8MenuItem.Click += new System.EventHandler(this.importData_Click);
    // 
    // toolsSeparator4
    // 
    this.toolsSeparator4.Name = StringTable.roc();
    resources.ApplyResources(this.toolsSeparator4, StringTable.roc());
    // 
    // settingsMenuItem
    // 
    this.settingsMenuItem.Name = StringTable.rod();
    resources.ApplyResources(this.settingsMenuItem, StringTable.rod());
    this.settingsMenuItem.Click += new System.EventHandler(this.settings_Click);
    // 
    // helpMenuItem
    // 
    this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.wikiMenuItem,
      this.manualMenuItem,
      this.checkUpdatesMenuItem,
      this.updateHistoryMenuItem,
      this.helpLinkMenuItem,
      this.helpSeparator,
      this.aboutMenuItem});
    this.helpMenuItem.Name = StringTable.roe();
    resources.ApplyResources(this.helpMenuItem, StringTable.roe());
    // 
    // wikiMenuItem
    // 
    this.wikiMenuItem.Name = StringTable.rof();
    resources.ApplyResources(this.wikiMenuItem, StringTable.rof());
    this.wikiMenuItem.Click += new System.EventHandler(this.wiki_Click);
    // 
    // manualMenuItem
    // 
    this.manualMenuItem.Name = StringTable.rog();
    resources.ApplyResources(this.manualMenuItem, StringTable.rog());
    this.manualMenuItem.Click += new System.EventHandler(this.manual_Click);
    // 
    // checkUpdatesMenuItem
    // 
    this.checkUpdatesMenuItem.Name = StringTable.roh();
    resources.ApplyResources(this.checkUpdatesMenuItem, StringTable.roh());
    this.checkUpdatesMenuItem.Click += new System.EventHandler(this.checkUpdates_Click);
    // 
    // updateHistoryMenuItem
    // 
    this.updateHistoryMenuItem.Name = StringTable.roi();
    resources.ApplyResources(this.updateHistoryMenuItem, StringTable.roi());
    this.updateHistoryMenuItem.Click += new System.EventHandler(this.updateHistory_Click);
    // 
    // helpLinkMenuItem
    // 
    this.helpLinkMenuItem.Name = StringTable.roj();
    resources.ApplyResources(this.helpLinkMenuItem, StringTable.roj());
    this.helpLinkMenuItem.Click += new System.EventHandler(this.helpLink_Click);
    // 
    // helpSeparator
    // 
    this.helpSeparator.Name = StringTable.rok();
    resources.ApplyResources(this.helpSeparator, StringTable.rok());
    // 
    // aboutMenuItem
    // 
    this.aboutMenuItem.Name = StringTable.rol();
    resources.ApplyResources(this.aboutMenuItem, StringTable.rol());
    this.aboutMenuItem.Click += new System.EventHandler(this.about_Click);
    // 
    // developerMenuItem
    // 
    this.developerMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.devMenuItem1,
      this.archiveProjectMenuItem,
      this.devMenuItem2,
      this.devMenuItem3,
      this.devMenuItem4,
      this.devMenuItem5,
      this.devMenuItem6});
    this.developerMenuItem.Name = StringTable.rom();
    resources.ApplyResources(this.developerMenuItem, StringTable.rom());
    // 
    // devMenuItem1
    // 
    this.devMenuItem1.Name = StringTable.ron();
    resources.ApplyResources(this.devMenuItem1, StringTable.ron());
    this.devMenuItem1.Click += new System.EventHandler(this.devMenuItem1_Click);
    // 
    // archiveProjectMenuItem
    // 
    this.archiveProjectMenuItem.Name = StringTable.roo();
    resources.ApplyResources(this.archiveProjectMenuItem, StringTable.roo());
    this.archiveProjectMenuItem.Click += new System.EventHandler(this.archiveProject_Click);
    // 
    // devMenuItem2
    // 
    this.devMenuItem2.Name = StringTable.rop();
    resources.ApplyResources(this.devMenuItem2, StringTable.rop());
    this.devMenuItem2.Click += new System.EventHandler(this.devMenuItem2_Click);
    // 
    // devMenuItem3
    // 
    this.devMenuItem3.Name = StringTable.roq();
    resources.ApplyResources(this.devMenuItem3, StringTable.roq());
    this.devMenuItem3.Click += new System.EventHandler(this.devMenuItem3_Click);
    // 
    // devMenuItem4
    // 
    this.devMenuItem4.Name = StringTable.ror();
    resources.ApplyResources(this.devMenuItem4, StringTable.ror());
    this.devMenuItem4.Click += new System.EventHandler(this.devMenuItem4_Click);
    // 
    // devMenuItem5
    // 
    this.devMenuItem5.Name = StringTable.ros();
    resources.ApplyResources(this.devMenuItem5, StringTable.ros());
    this.devMenuItem5.Click += new System.EventHandler(this.devMenuItem5_Click);
    // 
    // devMenuItem6
    // 
    this.devMenuItem6.Name = StringTable.rot();
    resources.ApplyResources(this.devMenuItem6, StringTable.rot());
    this.devMenuItem6.Click += new System.EventHandler(this.devMenuItem6_Click);
    // 
    // recruitMenuItem
    // 
    this.recruitMenuItem.Name = StringTable.rou();
    resources.ApplyResources(this.recruitMenuItem, StringTable.rou());
    this.recruitMenuItem.Click += new System.EventHandler(this.recruit_Click);
    // 
    // toolStrip
    // 
    this.toolStrip.CanOverflow = false;
    this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
    this.toolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
    this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.newProjectButton,
      this.openProjectButton,
      this.saveProjectButton,
      this.toolSeparator1,
      this.cutButton,
      this.copyButton,
      this.pasteButton,
      this.deleteButton,
      this.toolSeparator2,
      this.layer0Button,
      this.layer1Button,
      this.layer2Button,
      this.layer3Button,
      this.layer7Button,
      this.eventLayerButton,
      this.layer6Button,
      this.toolSeparator3,
      this.drawMode0Button,
      this.drawMode1Button,
      this.drawMode2Button,
      this.drawMode3Button,
      this.drawMode4Button,
      this.toolSeparator4,
      this.scale1Button,
      this.scale2Button,
      this.scale4Button,
      this.toolSeparator5,
      this.databaseButton,
      this.resourceManagerButton,
      this.openFolderButton,
      this.marketButton,
      this.toolSeparator6,
      this.playButton});
    resources.ApplyResources(this.toolStrip, StringTable.nwc());
    this.toolStrip.Name = StringTable.nwc();
    // 
    // newProjectButton
    // 
    this.newProjectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.newProjectButton, StringTable.rov());
    this.newProjectButton.Name = StringTable.rov();
    this.newProjectButton.Click += new System.EventHandler(this.newProject_Click);
    // 
    // openProjectButton
    // 
    this.openProjectButton.BackColor = System.Drawing.SystemColors.Control;
    this.openProjectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.openProjectButton, StringTable.row());
    this.openProjectButton.Name = StringTable.row();
    this.openProjectButton.Click += new System.EventHandler(this.openProject_Click);
    // 
    // saveProjectButton
    // 
    this.saveProjectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.saveProjectButton, StringTable.rox());
    this.saveProjectButton.Name = StringTable.rox();
    this.saveProjectButton.Click += new System.EventHandler(this.saveProject_Click);
    // 
    // toolSeparator1
    // 
    this.toolSeparator1.ForeColor = System.Drawing.SystemColors.ControlText;
    this.toolSeparator1.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
    this.toolSeparator1.Name = StringTable.roy();
    resources.ApplyResources(this.toolSeparator1, StringTable.roy());
    // 
    // cutButton
    // 
    this.cutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.cutButton, StringTable.roz());
    this.cutButton.Name = StringTable.roz();
    this.cutButton.Click += new System.EventHandler(this.cut_Click);
    // 
    // copyButton
    // 
    this.copyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.copyButton, StringTable.rpa());
    this.copyButton.Name = StringTable.rpa();
    this.copyButton.Click += new System.EventHandler(this.copy_Click);
    // 
    // pasteButton
    // 
    this.pasteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.pasteButton, StringTable.rpb());
    this.pasteButton.Name = StringTable.rpb();
    this.pasteButton.Click += new System.EventHandler(this.paste_Click);
    // 
    // deleteButton
    // 
    this.deleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.deleteButton, StringTable.oug());
    this.deleteButton.Name = StringTable.oug();
    this.deleteButton.Click += new System.EventHandler(this.delete_Click);
    // 
    // toolSeparator2
    // 
    this.toolSeparator2.ForeColor = System.Drawing.SystemColors.ControlText;
    this.toolSeparator2.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
    this.toolSeparator2.Name = StringTable.rpc();
    resources.ApplyResources(this.toolSeparator2, StringTable.rpc());
    // 
    // layer0Button
    // 
    this.layer0Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.layer0Button, StringTable.rpd());
    this.layer0Button.Name = StringTable.rpd();
    this.layer0Button.Click += new System.EventHandler(this.layer_Click);
    // 
    // layer1Button
    // 
    this.layer1Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.layer1Button, StringTable.rpe());
    this.layer1Button.Name = StringTable.rpe();
    this.layer1Button.Click += new System.EventHandler(this.layer_Click);
    // 
    // layer2Button
    // 
    this.layer2Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.layer2Button, StringTable.rpf());
    this.layer2Button.Name = StringTable.rpf();
    this.layer2Button.Click += new System.EventHandler(this.layer_Click);
    // 
    // layer3Button
    // 
    this.layer3Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.layer3Button, StringTable.rpg());
    this.layer3Button.Name = StringTable.rpg();
    this.layer3Button.Click += new System.EventHandler(this.layer_Click);
    // 
    // layer7Button
    // 
    this.layer7Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.layer7Button, StringTable.rph());
    this.layer7Button.Name = StringTable.rph();
    this.layer7Button.Click += new System.EventHandler(this.layer_Click);
    // 
    // eventLayerButton
    // 
    this.eventLayerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.eventLayerButton, StringTable.rpi());
    this.eventLayerButton.Name = StringTable.rpi();
    this.eventLayerButton.Click += new System.EventHandler(this.eventLayer_Click);
    // 
    // layer6Button
    // 
    this.layer6Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.layer6Button, StringTable.rpj());
    this.layer6Button.Name = StringTable.rpj();
    this.layer6Button.Click += new System.EventHandler(this.layer_Click);
    // 
    // toolSeparator3
    // 
    this.toolSeparator3.ForeColor = System.Drawing.SystemColors.ControlText;
    this.toolSeparator3.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
    this.toolSeparator3.Name = StringTable.rpk();
    resources.ApplyResources(this.toolSeparator3, StringTable.rpk());
    // 
    // drawMode0Button
    // 
    this.drawMode0Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.drawMode0Button, StringTable.rpl());
    this.drawMode0Button.Name = StringTable.rpl();
    this.drawMode0Button.Click += new System.EventHandler(this.drawMode0_Click);
    // 
    // drawMode1Button
    // 
    this.drawMode1Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.drawMode1Button, StringTable.rpm());
    this.drawMode1Button.Name = StringTable.rpm();
    this.drawMode1Button.Click += new System.EventHandler(this.drawMode1_Click);
    // 
    // drawMode2Button
    // 
    this.drawMode2Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.drawMode2Button, StringTable.rpn());
    this.drawMode2Button.Name = StringTable.rpn();
    this.drawMode2Button.Click += new System.EventHandler(this.drawMode2_Click);
    // 
    // drawMode3Button
    // 
    this.drawMode3Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.drawMode3Button, StringTable.rpo());
    this.drawMode3Button.Name = StringTable.rpo();
    this.drawMode3Button.Click += new System.EventHandler(this.drawMode3_Click);
    // 
    // drawMode4Button
    // 
    this.drawMode4Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.drawMode4Button, StringTable.rpp());
    this.drawMode4Button.Name = StringTable.rpp();
    this.drawMode4Button.Click += new System.EventHandler(this.drawMode4_Click);
    // 
    // toolSeparator4
    // 
    this.toolSeparator4.ForeColor = System.Drawing.SystemColors.ControlText;
    this.toolSeparator4.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
    this.toolSeparator4.Name = StringTable.rpq();
    resources.ApplyResources(this.toolSeparator4, StringTable.rpq());
    // 
    // scale1Button
    // 
    this.scale1Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.scale1Button, StringTable.orb());
    this.scale1Button.Name = StringTable.orb();
    this.scale1Button.Click += new System.EventHandler(this.scale1_Click);
    // 
    // scale2Button
    // 
    this.scale2Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.scale2Button, StringTable.orc());
    this.scale2Button.Name = StringTable.orc();
    this.scale2Button.Click += new System.EventHandler(this.scale2_Click);
    // 
    // scale4Button
    // 
    this.scale4Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.scale4Button, StringTable.ord());
    this.scale4Button.Name = StringTable.ord();
    this.scale4Button.Click += new System.EventHandler(this.scale4_Click);
    // 
    // toolSeparator5
    // 
    this.toolSeparator5.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
    this.toolSeparator5.Name = StringTable.rpr();
    resources.ApplyResources(this.toolSeparator5, StringTable.rpr());
    // 
    // databaseButton
    // 
    this.databaseButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.databaseButton, StringTable.rps());
    this.databaseButton.Name = StringTable.rps();
    this.databaseButton.Click += new System.EventHandler(this.databaseButton_Click);
    // 
    // resourceManagerButton
    // 
    this.resourceManagerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.resourceManagerButton, StringTable.rpt());
    this.resourceManagerButton.Name = StringTable.rpt();
    this.resourceManagerButton.Click += new System.EventHandler(this.resourceManagerButton_Click);
    // 
    // openFolderButton
    // 
    this.openFolderButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.openFolderButton, StringTable.rpu());
    this.openFolderButton.Name = StringTable.rpu();
    this.openFolderButton.Click += new System.EventHandler(this.openFolderButton_Click);
    // 
    // marketButton
    // 
    this.marketButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.marketButton, StringTable.oyf());
    this.marketButton.Name = StringTable.oyf();
    this.marketButton.Click += new System.EventHandler(this.marketButton_Click);
    // 
    // toolSeparator6
    // 
    this.toolSeparator6.ForeColor = System.Drawing.SystemColors.ControlText;
    this.toolSeparator6.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
    this.toolSeparator6.Name = StringTable.rpv();
    resources.ApplyResources(this.toolSeparator6, StringTable.rpv());
    // 
    // playButton
    // 
    this.playButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.playButton, StringTable.rpw());
    this.playButton.Name = StringTable.rpw();
    this.playButton.Click += new System.EventHandler(this.playButton_Click);
    // 
    // statusStrip
    // 
    this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
    this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.statusLabel,
      this.mapInfoLabel,
      this.eventInfoLabel,
      this.scaleLabel});
    resources.ApplyResources(this.statusStrip, StringTable.rpx());
    this.statusStrip.Name = StringTable.rpx();
    // 
    // statusLabel
    // 
    resources.ApplyResources(this.statusLabel, StringTable.rpy());
    this.statusLabel.Name = StringTable.rpy();
    // 
    // mapInfoLabel
    // 
    resources.ApplyResources(this.mapInfoLabel, StringTable.rpz());
    this.mapInfoLabel.Name = StringTable.rpz();
    // 
    // eventInfoLabel
    // 
    resources.ApplyResources(this.eventInfoLabel, StringTable.rqa());
    this.eventInfoLabel.Name = StringTable.rqa();
    // 
    // scaleLabel
    // 
    resources.ApplyResources(this.scaleLabel, StringTable.rqb());
    this.scaleLabel.Name = StringTable.rqb();
    // 
    // openFolderContextMenu
    // 
    this.openFolderContextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
    this.openFolderContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.openFolder1ContextMenuItem,
      this.openFolder2ContextMenuItem});
    this.openFolderContextMenu.Name = StringTable.rqc();
    resources.ApplyResources(this.openFolderContextMenu, StringTable.rqc());
    // 
    // openFolder1ContextMenuItem
    // 
    this.openFolder1ContextMenuItem.Name = StringTable.rqd();
    resources.ApplyResources(this.openFolder1ContextMenuItem, StringTable.rqd());
    this.openFolder1ContextMenuItem.Click += new System.EventHandler(this.openFolder1_Click);
    // 
    // openFolder2ContextMenuItem
    // 
    this.openFolder2ContextMenuItem.Name = StringTable.rqe();
    resources.ApplyResources(this.openFolder2ContextMenuItem, StringTable.rqe());
    this.openFolder2ContextMenuItem.Click += new System.EventHandler(this.openFolder2_Click);
    // 
    // MainForm
    // 
    this.AllowDrop = true;
    resources.ApplyResources(this, StringTable.nee());
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.mainSplitContainer);
    this.Controls.Add(this.toolStrip);
    this.Controls.Add(this.menuStrip);
    this.Controls.Add(this.statusStrip);
    this.MainMenuStrip = this.menuStrip;
    this.Name = StringTable.rqf();
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
    this.Load += new System.EventHandler(this.MainForm_Load);
    this.mainSplitContainer.Panel1.ResumeLayout(false);
    this.mainSplitContainer.Panel2.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
    this.mainSplitContainer.ResumeLayout(false);
    this.sideSplitContainer.Panel1.ResumeLayout(false);
    this.sideSplitContainer.Panel2.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.sideSplitContainer)).EndInit();
    this.sideSplitContainer.ResumeLayout(false);
    this.paletteLayoutPanel.ResumeLayout(false);
    this.LayerListPanel.ResumeLayout(false);
    this.MapView.ResumeLayout(false);
    this.menuStrip.ResumeLayout(false);
    this.menuStrip.PerformLayout();
    this.toolStrip.ResumeLayout(false);
    this.toolStrip.PerformLayout();
    this.statusStrip.ResumeLayout(false);
    this.statusStrip.PerformLayout();
    this.openFolderContextMenu.ResumeLayout(false);
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}

}
