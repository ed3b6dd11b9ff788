using System;

namespace Localization {
	internal partial class StringTable {
		public static String AboutTitle() { return "About"; }
		public static String AboutVersionFormat() { return "Version {0}"; }
		public static String AlternateImageFolder() { return "Spines"; }
		public static String AlternateImageSuffix() { return ".png"; }
		public static String AudioCategoryName() { return "Database"; }
		public static String DefaultFolderName() { return "New folder"; }
		public static String DistanceXInputName() { return "distanceXInput"; }
		public static String DistanceXLabelName() { return "distanceXLabel"; }
		public static String DistanceYInputName() { return "distanceYInput"; }
		public static String DistanceYLabelName() { return "distanceYLabel"; }
		public static String EditorCategoryName() { return "Editor"; }
		public static String FogPropertyName() { return "enablePVP"; }
		public static String FolderNameLabel() { return "Name:"; }
		public static String GapXInputName() { return "gapXInput"; }
		public static String GapXLabelName() { return "gapXLabel"; }
		public static String GapYInputName() { return "gapYInput"; }
		public static String GapYLabelName() { return "gapYLabel"; }
		public static String GridSettingsDialogName() { return "GridSettingsDialog"; }
		public static String ImageFileFilter() { return "PNG file(*.png)|*.png"; }
		public static String InfoLabelName() { return "infoLabel"; }
		public static String LoginAccountLabel() { return "Account:"; }
		public static String LoginButtonText() { return "Sign in"; }
		public static String LoginPasswordLabel() { return "Password:"; }
		public static String LoginTitle() { return "Sign in"; }
		public static String LoopXCheckBoxName() { return "loopXCheckBox"; }
		public static String LoopYCheckBoxName() { return "loopYCheckBox"; }
		public static String ModelsCategoryName() { return "Auto save"; }
		public static String mto() { return "_"; }
		public static String mts() { return "Korean"; }
		public static String mtu() { return "English"; }
		public static String mvu() { return "Game.neko"; }
		public static String mwe() { return "TestServer.db"; }
		public static String myv() { return "steamapps"; }
		public static String mzm() { return ".neko"; }
		public static String NameTextBoxName() { return "nameTextBox"; }
		public static String nbn() { return "(Player)"; }
		public static String nee() { return "$this"; }
		public static String nfz() { return "BGM"; }
		public static String nga() { return "BGS"; }
		public static String ngb() { return "SampleGame"; }
		public static String ngp() { return "ko-KR"; }
		public static String njg() { return "Characters"; }
		public static String noe() { return "index=0"; }
		public static String nog() { return "index=1"; }
		public static String NoUpdateMessage() { return "You are using the latest version."; }
		public static String npe() { return "index=2"; }
		public static String npo() { return "Player #"; }
		public static String ntr() { return "startDate"; }
		public static String nts() { return "time"; }
		public static String nuf() { return "activated"; }
		public static String num() { return "Pictures"; }
		public static String nuz() { return "yyyy-MM-dd HH:mm:ss"; }
		public static String nvz() { return "viewSeparator1"; }
		public static String nwc() { return "toolStrip"; }
		public static String nxd() { return "ME"; }
		public static String oeg() { return ".bytes"; }
		public static String oek() { return ".png"; }
		public static String oel() { return "Maps"; }
		public static String oen() { return "ServerScripts"; }
		public static String OffsetXInputName() { return "offsetXInput"; }
		public static String OffsetYInputName() { return "offsetYInput"; }
		public static String OffsetYLabelName() { return "offsetYLabel"; }
		public static String ojf() { return "paletteLayoutPanel"; }
		public static String orb() { return "scale1Button"; }
		public static String orc() { return "scale2Button"; }
		public static String ord() { return "scale4Button"; }
		public static String oug() { return "deleteButton"; }
		public static String ouu() { return Environment.OSVersion.Platform == PlatformID.Unix ? "xdg-open" : "explorer.exe"; }
		public static String oxk() { return "common"; }
		public static String oxl() { return "Could not read the executable path: "; }
		public static String oxn() { return "Spines"; }
		public static String oxo() { return "Animations"; }
		public static String oxq() { return "Icons"; }
		public static String oxr() { return "Tilesets"; }
		public static String oyf() { return "marketButton"; }
		public static String PromptCancelText() { return "Cancel"; }
		public static String PromptOkText() { return "OK"; }
		public static String pwn() { return "Start point by player"; }
		public static String pwo() { return "TGameMapEventMapID"; }
		public static String pwp() { return "TGameMapEvent"; }
		public static String pwq() { return "S"; }
		public static String pwr() { return "P"; }
		public static String qti() { return "{0} ({1}, {2})"; }
		public static String quf() { return "category"; }
		public static String quh() { return "startDate"; }
		public static String qui() { return "endDate"; }
		public static String qun() { return "/"; }
		public static String qwf() { return "index=7"; }
		public static String qws() { return "index=6"; }
		public static String qyb() { return "index=3"; }
		public static String qyh() { return "index=5"; }
		public static String qyo() { return "index=4"; }
		public static String RenameFormName() { return "RenameDialog"; }
		public static String rhb() { return " ({0}, {1})"; }
		public static String rhy() { return "mainSplitContainer"; }
		public static String rka() { return "root"; }
		public static String rkb() { return "map"; }
		public static String rkc() { return "folder"; }
		public static String rkd() { return " - "; }
		public static String rke() { return " v"; }
		public static String rkf() { return "{0}%"; }
		public static String rkg() { return "Map {0}: {1} ({2} x {3})"; }
		public static String rkh() { return "({0}, {1})"; }
		public static String rki() { return "Project file (*.neko)|*.neko"; }
		public static String rkj() { return ndl() + "help"; }
		public static String rkk() { return "Game.zip"; }
		public static String rkl() { return "Manual.pdf"; }
		public static String rkm() { return ndl(); }
		public static String rkn() { return "Excel file (*.xlsx)|*.xlsx"; }
		public static String rko() { return "Excel file (*.xlsx)|*.xlsx"; }
		public static String rkp() { return "Excel file (*.xlsx)|*.xlsx"; }
		public static String rkq() { return "Unknown data type."; }
		public static String rkr() { return "Excel file (*.xlsx)|*.xlsx"; }
		public static String rks() { return "Unknown data type."; }
		public static String rkt() { return "The team editor is only available for team battle games."; }
		public static String rku() { return "Event pages"; }
		public static String rkv() { return "sideSplitContainer"; }
		public static String rkw() { return "paletteComboBox"; }
		public static String rkx() { return "LayerListPanel"; }
		public static String rky() { return "LayerListScrollBar"; }
		public static String rkz() { return "mapTree"; }
		public static String rla() { return "MapView"; }
		public static String rlb() { return "MapVerticalScrollBar"; }
		public static String rlc() { return "MapHorizontalScrollBar"; }
		public static String rld() { return "menuStrip"; }
		public static String rle() { return "fileMenuItem"; }
		public static String rlf() { return "newProjectMenuItem"; }
		public static String rlg() { return "openProjectMenuItem"; }
		public static String rlh() { return "closeProjectMenuItem"; }
		public static String rli() { return "saveProjectMenuItem"; }
		public static String rlj() { return "fileSeparator1"; }
		public static String rlk() { return "recoverMenuItem"; }
		public static String rll() { return "fileSeparator2"; }
		public static String rlm() { return "exitMenuItem"; }
		public static String rln() { return "editMenuItem"; }
		public static String rlo() { return "undoMenuItem"; }
		public static String rlp() { return "redoMenuItem"; }
		public static String rlq() { return "editSeparator"; }
		public static String rlr() { return "cutMenuItem"; }
		public static String rls() { return "copyMenuItem"; }
		public static String rlt() { return "pasteMenuItem"; }
		public static String rlu() { return "deleteMenuItem"; }
		public static String rlv() { return "viewMenuItem"; }
		public static String rlw() { return "layerView0MenuItem"; }
		public static String rlx() { return "layerView1MenuItem"; }
		public static String rly() { return "layerView2MenuItem"; }
		public static String rlz() { return "focusLayerMenuItem"; }
		public static String rma() { return "showCollisionMenuItem"; }
		public static String rmb() { return "viewSeparator2"; }
		public static String rmc() { return "layer0MenuItem"; }
		public static String rmd() { return "layer1MenuItem"; }
		public static String rme() { return "layer2MenuItem"; }
		public static String rmf() { return "layer3MenuItem"; }
		public static String rmg() { return "layer7MenuItem"; }
		public static String rmh() { return "eventLayerMenuItem"; }
		public static String rmi() { return "extraLayerMenuItem"; }
		public static String rmj() { return "viewSeparator3"; }
		public static String rmk() { return "scale1MenuItem"; }
		public static String rml() { return "scale2MenuItem"; }
		public static String rmm() { return "scale4MenuItem"; }
		public static String rmn() { return "viewSeparator4"; }
		public static String rmo() { return "showEventNameMenuItem"; }
		public static String rmp() { return "gameMenuItem"; }
		public static String rmq() { return "playMenuItem"; }
		public static String rmr() { return "clearCacheMenuItem"; }
		public static String rms() { return "gameSeparator"; }
		public static String rmt() { return "publishMenuItem"; }
		public static String rmu() { return "toolsMenuItem"; }
		public static String rmv() { return "databaseMenuItem"; }
		public static String rmw() { return "resourceManagerMenuItem"; }
		public static String rmx() { return "layoutManagerMenuItem"; }
		public static String rmy() { return "eventPagesMenuItem"; }
		public static String rmz() { return "teamEditorMenuItem"; }
		public static String rna() { return "openFolderMenuItem"; }
		public static String rnb() { return "openFolder1MenuItem"; }
		public static String rnc() { return "openFolder2MenuItem"; }
		public static String rnd() { return "websiteMenuItem"; }
		public static String rne() { return "toolsSeparator1"; }
		public static String rnf() { return "exportTranslationMenuItem"; }
		public static String rng() { return "importTranslationMenuItem"; }
		public static String rnh() { return "toolsSeparator2"; }
		public static String rni() { return "marketMenuItem"; }
		public static String rnj() { return "toolsSeparator3"; }
		public static String rnk() { return "exportDataMenuItem"; }
		public static String rnl() { return "exportData1MenuItem"; }
		public static String rnm() { return "exportData2MenuItem"; }
		public static String rnn() { return "exportData3MenuItem"; }
		public static String rno() { return "exportData4MenuItem"; }
		public static String rnp() { return "exportData5MenuItem"; }
		public static String rnq() { return "exportData6MenuItem"; }
		public static String rnr() { return "exportData7MenuItem"; }
		public static String rns() { return "exportData8MenuItem"; }
		public static String rnt() { return "importDataMenuItem"; }
		public static String rnu() { return "importData1MenuItem"; }
		public static String rnv() { return "importData2MenuItem"; }
		public static String rnw() { return "importData3MenuItem"; }
		public static String rnx() { return "importData4MenuItem"; }
		public static String rny() { return "importData5MenuItem"; }
		public static String rnz() { return "importData6MenuItem"; }
		public static String roa() { return "importData7MenuItem"; }
		public static String rob() { return "importData8MenuItem"; }
		public static String roc() { return "toolsSeparator4"; }
		public static String rod() { return "settingsMenuItem"; }
		public static String roe() { return "helpMenuItem"; }
		public static String rof() { return "wikiMenuItem"; }
		public static String rog() { return "manualMenuItem"; }
		public static String roh() { return "checkUpdatesMenuItem"; }
		public static String roi() { return "updateHistoryMenuItem"; }
		public static String roj() { return "helpLinkMenuItem"; }
		public static String rok() { return "helpSeparator"; }
		public static String rol() { return "aboutMenuItem"; }
		public static String rom() { return "developerMenuItem"; }
		public static String ron() { return "devMenuItem1"; }
		public static String roo() { return "archiveProjectMenuItem"; }
		public static String rop() { return "devMenuItem2"; }
		public static String roq() { return "devMenuItem3"; }
		public static String ror() { return "devMenuItem4"; }
		public static String ros() { return "devMenuItem5"; }
		public static String rot() { return "devMenuItem6"; }
		public static String rou() { return "recruitMenuItem"; }
		public static String rov() { return "newProjectButton"; }
		public static String row() { return "openProjectButton"; }
		public static String rox() { return "saveProjectButton"; }
		public static String roy() { return "toolSeparator1"; }
		public static String roz() { return "cutButton"; }
		public static String rpa() { return "copyButton"; }
		public static String rpb() { return "pasteButton"; }
		public static String rpc() { return "toolSeparator2"; }
		public static String rpd() { return "layer0Button"; }
		public static String rpe() { return "layer1Button"; }
		public static String rpf() { return "layer2Button"; }
		public static String rpg() { return "layer3Button"; }
		public static String rph() { return "layer7Button"; }
		public static String rpi() { return "eventLayerButton"; }
		public static String rpj() { return "layer6Button"; }
		public static String rpk() { return "toolSeparator3"; }
		public static String rpl() { return "drawMode0Button"; }
		public static String rpm() { return "drawMode1Button"; }
		public static String rpn() { return "drawMode2Button"; }
		public static String rpo() { return "drawMode3Button"; }
		public static String rpp() { return "drawMode4Button"; }
		public static String rpq() { return "toolSeparator4"; }
		public static String rpr() { return "toolSeparator5"; }
		public static String rps() { return "databaseButton"; }
		public static String rpt() { return "resourceManagerButton"; }
		public static String rpu() { return "openFolderButton"; }
		public static String rpv() { return "toolSeparator6"; }
		public static String rpw() { return "playButton"; }
		public static String rpx() { return "statusStrip"; }
		public static String rpy() { return "statusLabel"; }
		public static String rpz() { return "mapInfoLabel"; }
		public static String rqa() { return "eventInfoLabel"; }
		public static String rqb() { return "scaleLabel"; }
		public static String rqc() { return "openFolderContextMenu"; }
		public static String rqd() { return "openFolder1ContextMenuItem"; }
		public static String rqe() { return "openFolder2ContextMenuItem"; }
		public static String rqf() { return "MainForm"; }
		public static String rqg() { return "TGameMap"; }
		public static String rqh() { return "events"; }
		public static String rqi() { return "data"; }
		public static String rqj() { return "message"; }
		public static String rqk() { return "_m.png"; }
		public static String rql() { return "(This event)"; }
		public static String rqm() { return "This project is already open!"; }
		public static String rqn() { return "Mina"; }
		public static String rqo() { return "Character_1.png"; }
		public static String rqp() { return "Town"; }
		public static String rqq() { return "Map_06.png"; }
		public static String rqr() { return "Map_AutoTile_01.png"; }
		public static String rqs() { return "Map_AutoTile_02.png"; }
		public static String rqt() { return "Map_AutoTile_03.png"; }
		public static String rqu() { return "Map_AutoTile_04.png"; }
		public static String rqv() { return "Map_AutoTile_05.png"; }
		public static String rqw() { return "Map_AutoTile_06.png"; }
		public static String rqx() { return "Map_AutoTile_07.png"; }
		public static String rqy() { return "Map_1"; }
		public static String rqz() { return "Maps/"; }
		public static String rra() { return "Maps/{0}_m.png"; }
		public static String rrb() { return "Maps/{0}.bytes"; }
		public static String rrc() { return "Creator Recovery Files/"; }
		public static String rrd() { return "Game.rfneko"; }
		public static String rsy() { return "solsavik-api/event_game/"; }
		public static String rsz() { return "Japanese"; }
		public static String rta() { return "language"; }
		public static String ScaleXInputName() { return "scaleXInput"; }
		public static String ScaleYInputName() { return "scaleYInput"; }
		public static String UpdateAvailableMessage() { return "A new version ({0}) is available. Open the download page?"; }
		public static String UpdateCheckFailedMessage() { return "Could not check for updates."; }
		public static String UpdateCheckPath() { return "api/version"; }
		public static String UpdateUrlKey() { return "url"; }
		public static String UpdateVersionKey() { return "version"; }
		public static String VersionPropertyName() { return "channelCount"; }
	}
}
