using System;

namespace Localization {
	internal partial class StringTable {
		public static String DropItemUpdateFailed() { return "Field.Update:dropItems"; }
		public static String EffectUpdateFailed() { return "Field.Update:Interpreters"; }
		public static String FirstLanguageCode() { return "ko"; }
		public static String FirstLanguageContext() { return "Korean"; }
		public static String FormatByIdFailed() { return "Localizer.Get"; }
		public static String FormatFailedPrefix() { return "Localizer.Get key="; }
		public static String GetString1565() { return "weaponType"; }
		public static String GetString2478() { return "paths"; }
		public static String GetString2479() { return "ignoreCantGo"; }
		public static String GetString2480() { return "loop"; }
		public static String GetString404() { return "goDown"; }
		public static String GetString405() { return "goUp"; }
		public static String GetString406() { return "goLeft"; }
		public static String GetString407() { return "goRight"; }
		public static String GetString408() { return "goRandom"; }
		public static String GetString409() { return "goForward"; }
		public static String GetString410() { return "goBackward"; }
		public static String GetString411() { return "goto"; }
		public static String GetString412() { return "lookDown"; }
		public static String GetString413() { return "lookLeft"; }
		public static String GetString414() { return "lookUp"; }
		public static String GetString415() { return "lookRight"; }
		public static String GetString416() { return "rotateRight"; }
		public static String GetString417() { return "rotateLeft"; }
		public static String GetString418() { return "rotate180"; }
		public static String GetString419() { return "rotate90"; }
		public static String GetString420() { return "rotateRandom"; }
		public static String GetString421() { return "wait"; }
		public static String GetString422() { return "playSE"; }
		public static String GetString423() { return "seID"; }
		public static String GetString424() { return "jump"; }
		public static String GetString425() { return "changeGraphic"; }
		public static String GetString426() { return "imagePartX"; }
		public static String GetString427() { return "imagePartY"; }
		public static String GetString428() { return "imagePartWidth"; }
		public static String GetString429() { return "imagePartHeight"; }
		public static String GetString430() { return "setMoveSpeed"; }
		public static String GetString460() { return "exist State!"; }
		public static String GetString461() { return "not contain state"; }
		public static String GetString555() { return "addSkill"; }
		public static String GetString556() { return "removeSkill"; }
		public static String GetString559() { return "addStatus"; }
		public static String GetString560() { return "removeStatus"; }
		public static String GetString561() { return "whenUsing"; }
		public static String GetString562() { return "whenUnequip"; }
		public static String GetString563() { return "whenDead"; }
		public static String GetString565() { return "whenUsingScript"; }
		public static String GetString566() { return "whenUnequipScript"; }
		public static String GetString567() { return "whenDeadScript"; }
		public static String GetString576() { return "healHPMethod"; }
		public static String GetString577() { return "healHPAmount0"; }
		public static String GetString578() { return "healHPAmount1"; }
		public static String GetString579() { return "healMPMethod"; }
		public static String GetString580() { return "healMPAmount0"; }
		public static String GetString581() { return "healMPAmount1"; }
		public static String GetString587() { return "whenUsingScriptClient"; }
		public static String GetString589() { return "whenUnequipScriptClient"; }
		public static String GetString591() { return "whenDeadScriptClient"; }
		public static String GetString625() { return "animationID"; }
		public static String KeyAttributeName() { return "Key"; }
		public static String KeySeparator() { return "_"; }
		public static String MapDirectoryName() { return "Maps"; }
		public static String MapFileExtension() { return ".bytes"; }
		public static String PlaceholderReplacement() { return "''"; }
		public static String PlaceholderToken() { return "'"; }
		public static String SecondLanguageCode() { return "en"; }
		public static String SecondLanguageContext() { return "English"; }
		public static String TextLoadFailed() { return "Localizer.Reload"; }
		public static String TextLoadedFormat() { return "Loaded {0} strings."; }
		public static String TextResourceSuffix() { return ".Strings.xml"; }
		public static String ThirdLanguageCode() { return "ja"; }
		public static String ThirdLanguageContext() { return "Japanese"; }
		public static String UnitUpdateFailed() { return "Field.Update:unit"; }
		public static String mth() { return "DBManager is running..."; }
		public static String muy() { return "NekoMapSimple.Load"; }
		public static String muz() { return "RoomUpdateThread.Update"; }
		public static String mva() { return "senderItems"; }
		public static String mvb() { return "receiverItems"; }
		public static String mvc() { return "senderID"; }
		public static String mvd() { return "senderName"; }
		public static String mve() { return "receiverID"; }
		public static String mvf() { return "receiverName"; }
		public static String mvg() { return "dataID"; }
		public static String mvh() { return "Center_Trade_Success"; }
		public static String mvi() { return "Created room gameID={0}, totalRooms={1}, useMapRoomID={2}"; }
		public static String mvj() { return "WorldManager shutdown! seconds="; }
		public static String mvk() { return "WorldManager.Update"; }
		public static String mvs() { return "production"; }
		public static String mwa() { return "skillType"; }
		public static String nck() { return "animationID"; }
		public static String ncu() { return "hasAnimation"; }
		public static String ncv() { return "aniId"; }
		public static String ncw() { return "playTime"; }
		public static String ncx() { return "waitEndType"; }
		public static String ncy() { return "waitActionType"; }
		public static String ncz() { return "target"; }
		public static String nda() { return "actionTime"; }
		public static String ndb() { return "actionTimeLoop"; }
		public static String ndc() { return "waitTriggerType"; }
		public static String ndd() { return "triggerTime"; }
		public static String nqw() { return "startX"; }
		public static String nqx() { return "startY"; }
		public static String nqy() { return "endX"; }
		public static String nqz() { return "endY"; }
		public static String nvo() { return "index"; }
		public static String oef() { return "\\"; }
		public static String oeh() { return ".lua"; }
		public static String oem() { return "Scripts"; }
		public static String ofx() { return "animationStartType"; }
		public static String ogx() { return "damageFormula"; }
		public static String oha() { return "critical"; }
		public static String ohe() { return "attackType"; }
		public static String ohg() { return "criticalPercent"; }
		public static String ohl() { return "distance"; }
		public static String ohr() { return "healFormula"; }
		public static String ohv() { return "healType"; }
		public static String ohy() { return "angle"; }
		public static String oif() { return "speedFormula"; }
		public static String puz() { return "??"; }
		public static String pva() { return "HandleDamage => "; }
		public static String pvb() { return "Room.LaterJobs"; }
		public static String pvc() { return "Room.UpdateScriptManager"; }
		public static String pvd() { return "Room.Hanlder.Update:Interpreters"; }
		public static String pve() { return "enabled"; }
		public static String pvf() { return "windir"; }
		public static String pvg() { return "*.*"; }
		public static String pvh() { return "System_JoinedGame"; }
		public static String pvi() { return "System_JoinedPlayer"; }
		public static String pvj() { return "Room.SaveAll"; }
		public static String pvk() { return "StringValue_"; }
		public static String pvl() { return "Game #{0} shutdown! seconds="; }
		public static String pvm() { return "Room.Update"; }
		public static String pvn() { return "SELECT 1"; }
		public static String pvu() { return "a"; }
		public static String pvv() { return "b"; }
		public static String pvw() { return "Center_ServerShutdown"; }
		public static String pwh() { return "collisionId"; }
		public static String pwi() { return "dirX"; }
		public static String pwj() { return "dirY"; }
		public static String pwk() { return "skillUniqueId"; }
		public static String pwl() { return "actionType"; }
		public static String pwm() { return "targetId"; }
		public static String rsk() { return ".txt"; }
		public static String rsl() { return "Center_GameShutdown"; }
		public static String rsm() { return "HandleDead => "; }
		public static String rso() { return "System_Dead"; }
		public static String rsp() { return "Say_Trade_NotDoing"; }
		public static String rsq() { return "Say_Trade_NotFound"; }
		public static String rsr() { return "Say_Trade_NotDoing_Target"; }
		public static String rss() { return "Say_Trade_SentRequest"; }
		public static String rst() { return "System_SoldItem"; }
		public static String rsu() { return "directionType"; }
	}
}
