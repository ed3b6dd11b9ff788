namespace Creator.Properties {
    /// <summary>
    ///   문자열 리소스 등을 찾기 위한 강력한 형식의 리소스 클래스입니다.
    /// </summary>
    // StronglyTypedResourceBuilder 클래스에서 ResGen 또는 Visual Studio와 같은 도구를 통해 자동으로 생성되었습니다.
    // 멤버를 추가하거나 제거하려면 .ResX 파일을 편집한 다음 /str 옵션을 사용하여 ResGen을
    // 다시 실행하거나 VS 프로젝트를 다시 빌드하십시오.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   이 클래스에서 사용하는 캐시된 ResourceManager 인스턴스를 반환합니다.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Creator.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   이 강력한 형식의 리소스 클래스를 사용하여 모든 리소스 조회에 대한 현재 스레드의 CurrentUICulture
        ///   속성을 재정의합니다.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        public static string AddFolder {
            get {
                return ResourceManager.GetString("AddFolder", resourceCulture);
            }
        }
        
        public static string AddMap {
            get {
                return ResourceManager.GetString("AddMap", resourceCulture);
            }
        }
        
        public static string Alert {
            get {
                return ResourceManager.GetString("Alert", resourceCulture);
            }
        }
        
        public static string Alert_CannotFindMap {
            get {
                return ResourceManager.GetString("Alert_CannotFindMap", resourceCulture);
            }
        }
        
        public static string Alert_DeleteLayout {
            get {
                return ResourceManager.GetString("Alert_DeleteLayout", resourceCulture);
            }
        }
        
        public static string Alert_ExportLayout {
            get {
                return ResourceManager.GetString("Alert_ExportLayout", resourceCulture);
            }
        }
        
        public static string Alert_ProjectLowVersion {
            get {
                return ResourceManager.GetString("Alert_ProjectLowVersion", resourceCulture);
            }
        }
        
        public static string Alert_SaveBeforePlay {
            get {
                return ResourceManager.GetString("Alert_SaveBeforePlay", resourceCulture);
            }
        }
        
        public static string Alert_SaveBeforePublish {
            get {
                return ResourceManager.GetString("Alert_SaveBeforePublish", resourceCulture);
            }
        }
        
        public static string Alert_SaveLayout {
            get {
                return ResourceManager.GetString("Alert_SaveLayout", resourceCulture);
            }
        }
        
        public static string Alert_SaveProject {
            get {
                return ResourceManager.GetString("Alert_SaveProject", resourceCulture);
            }
        }
        
        public static string Alert_StartPositionEmpty {
            get {
                return ResourceManager.GetString("Alert_StartPositionEmpty", resourceCulture);
            }
        }
        
        public static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        public static string Animation_ActionName {
            get {
                return ResourceManager.GetString("Animation_ActionName", resourceCulture);
            }
        }
        
        public static string Animation_CollisionAnimationID {
            get {
                return ResourceManager.GetString("Animation_CollisionAnimationID", resourceCulture);
            }
        }
        
        public static string Animation_CollisionOffset {
            get {
                return ResourceManager.GetString("Animation_CollisionOffset", resourceCulture);
            }
        }
        
        public static string Animation_CollisionRadius {
            get {
                return ResourceManager.GetString("Animation_CollisionRadius", resourceCulture);
            }
        }
        
        public static string Animation_CollisionRadius_Description {
            get {
                return ResourceManager.GetString("Animation_CollisionRadius_Description", resourceCulture);
            }
        }
        
        public static string Animation_CollisionWall {
            get {
                return ResourceManager.GetString("Animation_CollisionWall", resourceCulture);
            }
        }
        
        public static string Animation_DeleteOnCollision {
            get {
                return ResourceManager.GetString("Animation_DeleteOnCollision", resourceCulture);
            }
        }
        
        public static string Animation_DirectionSync {
            get {
                return ResourceManager.GetString("Animation_DirectionSync", resourceCulture);
            }
        }
        
        public static string Animation_EndAlpha {
            get {
                return ResourceManager.GetString("Animation_EndAlpha", resourceCulture);
            }
        }
        
        public static string Animation_EndColor {
            get {
                return ResourceManager.GetString("Animation_EndColor", resourceCulture);
            }
        }
        
        public static string Animation_EndScale {
            get {
                return ResourceManager.GetString("Animation_EndScale", resourceCulture);
            }
        }
        
        public static string Animation_FollowUnit {
            get {
                return ResourceManager.GetString("Animation_FollowUnit", resourceCulture);
            }
        }
        
        public static string Animation_Gravity {
            get {
                return ResourceManager.GetString("Animation_Gravity", resourceCulture);
            }
        }
        
        public static string Animation_IncludeEnemy {
            get {
                return ResourceManager.GetString("Animation_IncludeEnemy", resourceCulture);
            }
        }
        
        public static string Animation_IncludeSameTeam {
            get {
                return ResourceManager.GetString("Animation_IncludeSameTeam", resourceCulture);
            }
        }
        
        public static string Animation_IncludeSelf {
            get {
                return ResourceManager.GetString("Animation_IncludeSelf", resourceCulture);
            }
        }
        
        public static string Animation_Lifetime {
            get {
                return ResourceManager.GetString("Animation_Lifetime", resourceCulture);
            }
        }
        
        public static string Animation_MaxCollisions {
            get {
                return ResourceManager.GetString("Animation_MaxCollisions", resourceCulture);
            }
        }
        
        public static string Animation_MoveSpeed {
            get {
                return ResourceManager.GetString("Animation_MoveSpeed", resourceCulture);
            }
        }
        
        public static string Animation_PlayCommonEventID {
            get {
                return ResourceManager.GetString("Animation_PlayCommonEventID", resourceCulture);
            }
        }
        
        public static string Animation_PlaySE {
            get {
                return ResourceManager.GetString("Animation_PlaySE", resourceCulture);
            }
        }
        
        public static string Animation_RandomOffset {
            get {
                return ResourceManager.GetString("Animation_RandomOffset", resourceCulture);
            }
        }
        
        public static string Animation_RotationByFront {
            get {
                return ResourceManager.GetString("Animation_RotationByFront", resourceCulture);
            }
        }
        
        public static string Animation_RotationToDir {
            get {
                return ResourceManager.GetString("Animation_RotationToDir", resourceCulture);
            }
        }
        
        public static string Animation_SortingBack {
            get {
                return ResourceManager.GetString("Animation_SortingBack", resourceCulture);
            }
        }
        
        public static string Animation_StartAlpha {
            get {
                return ResourceManager.GetString("Animation_StartAlpha", resourceCulture);
            }
        }
        
        public static string Animation_StartColor {
            get {
                return ResourceManager.GetString("Animation_StartColor", resourceCulture);
            }
        }
        
        public static string Animation_StartDirOffset {
            get {
                return ResourceManager.GetString("Animation_StartDirOffset", resourceCulture);
            }
        }
        
        public static string Animation_StartOffset {
            get {
                return ResourceManager.GetString("Animation_StartOffset", resourceCulture);
            }
        }
        
        public static string Animation_StartScale {
            get {
                return ResourceManager.GetString("Animation_StartScale", resourceCulture);
            }
        }
        
        public static string Animation_TargetFlashColor {
            get {
                return ResourceManager.GetString("Animation_TargetFlashColor", resourceCulture);
            }
        }
        
        public static string Animation_TargetFlashTime {
            get {
                return ResourceManager.GetString("Animation_TargetFlashTime", resourceCulture);
            }
        }
        
        public static string Animation_Time {
            get {
                return ResourceManager.GetString("Animation_Time", resourceCulture);
            }
        }
        
        public static string AppName {
            get {
                return ResourceManager.GetString("AppName", resourceCulture);
            }
        }
        
        public static string Character {
            get {
                return ResourceManager.GetString("Character", resourceCulture);
            }
        }
        
        public static string Clone {
            get {
                return ResourceManager.GetString("Clone", resourceCulture);
            }
        }
        
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        public static string Cmd_Branch_Action_Hit {
            get {
                return ResourceManager.GetString("Cmd_Branch_Action_Hit", resourceCulture);
            }
        }
        
        public static string Cmd_Branch_Action_HitorTimeOut {
            get {
                return ResourceManager.GetString("Cmd_Branch_Action_HitorTimeOut", resourceCulture);
            }
        }
        
        public static string Cmd_Branch_Action_TimeOut {
            get {
                return ResourceManager.GetString("Cmd_Branch_Action_TimeOut", resourceCulture);
            }
        }
        
        public static string Cmd_Branch_Begin {
            get {
                return ResourceManager.GetString("Cmd_Branch_Begin", resourceCulture);
            }
        }
        
        public static string Cmd_Branch_Cancel {
            get {
                return ResourceManager.GetString("Cmd_Branch_Cancel", resourceCulture);
            }
        }
        
        public static string Cmd_Branch_Cancelled {
            get {
                return ResourceManager.GetString("Cmd_Branch_Cancelled", resourceCulture);
            }
        }
        
        public static string Cmd_Branch_EndRepeat {
            get {
                return ResourceManager.GetString("Cmd_Branch_EndRepeat", resourceCulture);
            }
        }
        
        public static string Cmd_Branch_Fail {
            get {
                return ResourceManager.GetString("Cmd_Branch_Fail", resourceCulture);
            }
        }
        
        public static string Cmd_Branch_False {
            get {
                return ResourceManager.GetString("Cmd_Branch_False", resourceCulture);
            }
        }
        
        public static string Cmd_Branch_NotSelected {
            get {
                return ResourceManager.GetString("Cmd_Branch_NotSelected", resourceCulture);
            }
        }
        
        public static string Cmd_Branch_Selected {
            get {
                return ResourceManager.GetString("Cmd_Branch_Selected", resourceCulture);
            }
        }
        
        public static string Cmd_Branch_Success {
            get {
                return ResourceManager.GetString("Cmd_Branch_Success", resourceCulture);
            }
        }
        
        public static string Cmd_Branch_True {
            get {
                return ResourceManager.GetString("Cmd_Branch_True", resourceCulture);
            }
        }
        
        public static string Command_AddEXP {
            get {
                return ResourceManager.GetString("Command_AddEXP", resourceCulture);
            }
        }
        
        public static string Command_AddGameMoney {
            get {
                return ResourceManager.GetString("Command_AddGameMoney", resourceCulture);
            }
        }
        
        public static string Command_AddItem {
            get {
                return ResourceManager.GetString("Command_AddItem", resourceCulture);
            }
        }
        
        public static string Command_AddSkill {
            get {
                return ResourceManager.GetString("Command_AddSkill", resourceCulture);
            }
        }
        
        public static string Command_AmbientLight {
            get {
                return ResourceManager.GetString("Command_AmbientLight", resourceCulture);
            }
        }
        
        public static string Command_CameraSetting {
            get {
                return ResourceManager.GetString("Command_CameraSetting", resourceCulture);
            }
        }
        
        public static string Command_CancelPetSummon {
            get {
                return ResourceManager.GetString("Command_CancelPetSummon", resourceCulture);
            }
        }
        
        public static string Command_ChangeCharacter {
            get {
                return ResourceManager.GetString("Command_ChangeCharacter", resourceCulture);
            }
        }
        
        public static string Command_ChangeJob {
            get {
                return ResourceManager.GetString("Command_ChangeJob", resourceCulture);
            }
        }
        
        public static string Command_ChangeName {
            get {
                return ResourceManager.GetString("Command_ChangeName", resourceCulture);
            }
        }
        
        public static string Command_ChangePet {
            get {
                return ResourceManager.GetString("Command_ChangePet", resourceCulture);
            }
        }
        
        public static string Command_Chat {
            get {
                return ResourceManager.GetString("Command_Chat", resourceCulture);
            }
        }
        
        public static string Command_ColorPicture {
            get {
                return ResourceManager.GetString("Command_ColorPicture", resourceCulture);
            }
        }
        
        public static string Command_Controller {
            get {
                return ResourceManager.GetString("Command_Controller", resourceCulture);
            }
        }
        
        public static string Command_Damage {
            get {
                return ResourceManager.GetString("Command_Damage", resourceCulture);
            }
        }
        
        public static string Command_DeleteEvent {
            get {
                return ResourceManager.GetString("Command_DeleteEvent", resourceCulture);
            }
        }
        
        public static string Command_EventBreak {
            get {
                return ResourceManager.GetString("Command_EventBreak", resourceCulture);
            }
        }
        
        public static string Command_FadeBGM {
            get {
                return ResourceManager.GetString("Command_FadeBGM", resourceCulture);
            }
        }
        
        public static string Command_FadeBGS {
            get {
                return ResourceManager.GetString("Command_FadeBGS", resourceCulture);
            }
        }
        
        public static string Command_FadeScreenIn {
            get {
                return ResourceManager.GetString("Command_FadeScreenIn", resourceCulture);
            }
        }
        
        public static string Command_FadeScreenOut {
            get {
                return ResourceManager.GetString("Command_FadeScreenOut", resourceCulture);
            }
        }
        
        public static string Command_Flash {
            get {
                return ResourceManager.GetString("Command_Flash", resourceCulture);
            }
        }
        
        public static string Command_Fog {
            get {
                return ResourceManager.GetString("Command_Fog", resourceCulture);
            }
        }
        
        public static string Command_GlobalEvent {
            get {
                return ResourceManager.GetString("Command_GlobalEvent", resourceCulture);
            }
        }
        
        public static string Command_GotoLabel {
            get {
                return ResourceManager.GetString("Command_GotoLabel", resourceCulture);
            }
        }
        
        public static string Command_Heal {
            get {
                return ResourceManager.GetString("Command_Heal", resourceCulture);
            }
        }
        
        public static string Command_Hide {
            get {
                return ResourceManager.GetString("Command_Hide", resourceCulture);
            }
        }
        
        public static string Command_HidePicture {
            get {
                return ResourceManager.GetString("Command_HidePicture", resourceCulture);
            }
        }
        
        public static string Command_HideScoreboard {
            get {
                return ResourceManager.GetString("Command_HideScoreboard", resourceCulture);
            }
        }
        
        public static string Command_HomePosition {
            get {
                return ResourceManager.GetString("Command_HomePosition", resourceCulture);
            }
        }
        
        public static string Command_If {
            get {
                return ResourceManager.GetString("Command_If", resourceCulture);
            }
        }
        
        public static string Command_If_Direction {
            get {
                return ResourceManager.GetString("Command_If_Direction", resourceCulture);
            }
        }
        
        public static string Command_If_EquipItem {
            get {
                return ResourceManager.GetString("Command_If_EquipItem", resourceCulture);
            }
        }
        
        public static string Command_If_HasGold {
            get {
                return ResourceManager.GetString("Command_If_HasGold", resourceCulture);
            }
        }
        
        public static string Command_If_HasItem {
            get {
                return ResourceManager.GetString("Command_If_HasItem", resourceCulture);
            }
        }
        
        public static string Command_If_HasSkill {
            get {
                return ResourceManager.GetString("Command_If_HasSkill", resourceCulture);
            }
        }
        
        public static string Command_If_Job {
            get {
                return ResourceManager.GetString("Command_If_Job", resourceCulture);
            }
        }
        
        public static string Command_If_Script {
            get {
                return ResourceManager.GetString("Command_If_Script", resourceCulture);
            }
        }
        
        public static string Command_If_Status {
            get {
                return ResourceManager.GetString("Command_If_Status", resourceCulture);
            }
        }
        
        public static string Command_If_Team {
            get {
                return ResourceManager.GetString("Command_If_Team", resourceCulture);
            }
        }
        
        public static string Command_If_Timer {
            get {
                return ResourceManager.GetString("Command_If_Timer", resourceCulture);
            }
        }
        
        public static string Command_If_Timer_Longer {
            get {
                return ResourceManager.GetString("Command_If_Timer_Longer", resourceCulture);
            }
        }
        
        public static string Command_If_Timer_Short {
            get {
                return ResourceManager.GetString("Command_If_Timer_Short", resourceCulture);
            }
        }
        
        public static string Command_Input {
            get {
                return ResourceManager.GetString("Command_Input", resourceCulture);
            }
        }
        
        public static string Command_Label {
            get {
                return ResourceManager.GetString("Command_Label", resourceCulture);
            }
        }
        
        public static string Command_MovePath {
            get {
                return ResourceManager.GetString("Command_MovePath", resourceCulture);
            }
        }
        
        public static string Command_MovePicture {
            get {
                return ResourceManager.GetString("Command_MovePicture", resourceCulture);
            }
        }
        
        public static string Command_Notification {
            get {
                return ResourceManager.GetString("Command_Notification", resourceCulture);
            }
        }
        
        public static string Command_Panorama {
            get {
                return ResourceManager.GetString("Command_Panorama", resourceCulture);
            }
        }
        
        public static string Command_PlayBGM {
            get {
                return ResourceManager.GetString("Command_PlayBGM", resourceCulture);
            }
        }
        
        public static string Command_PlayBGS {
            get {
                return ResourceManager.GetString("Command_PlayBGS", resourceCulture);
            }
        }
        
        public static string Command_PlayME {
            get {
                return ResourceManager.GetString("Command_PlayME", resourceCulture);
            }
        }
        
        public static string Command_PlaySE {
            get {
                return ResourceManager.GetString("Command_PlaySE", resourceCulture);
            }
        }
        
        public static string Command_Reg_ClanRanking {
            get {
                return ResourceManager.GetString("Command_Reg_ClanRanking", resourceCulture);
            }
        }
        
        public static string Command_Reg_Ranking {
            get {
                return ResourceManager.GetString("Command_Reg_Ranking", resourceCulture);
            }
        }
        
        public static string Command_RemoveEXP {
            get {
                return ResourceManager.GetString("Command_RemoveEXP", resourceCulture);
            }
        }
        
        public static string Command_RemoveGameMoney {
            get {
                return ResourceManager.GetString("Command_RemoveGameMoney", resourceCulture);
            }
        }
        
        public static string Command_RemoveItem {
            get {
                return ResourceManager.GetString("Command_RemoveItem", resourceCulture);
            }
        }
        
        public static string Command_RemoveSkill {
            get {
                return ResourceManager.GetString("Command_RemoveSkill", resourceCulture);
            }
        }
        
        public static string Command_Repeat {
            get {
                return ResourceManager.GetString("Command_Repeat", resourceCulture);
            }
        }
        
        public static string Command_RepeatBreak {
            get {
                return ResourceManager.GetString("Command_RepeatBreak", resourceCulture);
            }
        }
        
        public static string Command_ResetPet {
            get {
                return ResourceManager.GetString("Command_ResetPet", resourceCulture);
            }
        }
        
        public static string Command_ResetPlayer {
            get {
                return ResourceManager.GetString("Command_ResetPlayer", resourceCulture);
            }
        }
        
        public static string Command_RotatePicture {
            get {
                return ResourceManager.GetString("Command_RotatePicture", resourceCulture);
            }
        }
        
        public static string Command_Say {
            get {
                return ResourceManager.GetString("Command_Say", resourceCulture);
            }
        }
        
        public static string Command_Scoreboard_PlayerItemCount {
            get {
                return ResourceManager.GetString("Command_Scoreboard_PlayerItemCount", resourceCulture);
            }
        }
        
        public static string Command_Scoreboard_PlayerStat {
            get {
                return ResourceManager.GetString("Command_Scoreboard_PlayerStat", resourceCulture);
            }
        }
        
        public static string Command_Scoreboard_PlayerVar {
            get {
                return ResourceManager.GetString("Command_Scoreboard_PlayerVar", resourceCulture);
            }
        }
        
        public static string Command_Script {
            get {
                return ResourceManager.GetString("Command_Script", resourceCulture);
            }
        }
        
        public static string Command_Selection {
            get {
                return ResourceManager.GetString("Command_Selection", resourceCulture);
            }
        }
        
        public static string Command_SelectItem {
            get {
                return ResourceManager.GetString("Command_SelectItem", resourceCulture);
            }
        }
        
        public static string Command_SetCharacter {
            get {
                return ResourceManager.GetString("Command_SetCharacter", resourceCulture);
            }
        }
        
        public static string Command_SetDead {
            get {
                return ResourceManager.GetString("Command_SetDead", resourceCulture);
            }
        }
        
        public static string Command_SetEventPosition {
            get {
                return ResourceManager.GetString("Command_SetEventPosition", resourceCulture);
            }
        }
        
        public static string Command_SetFatigueAdd {
            get {
                return ResourceManager.GetString("Command_SetFatigueAdd", resourceCulture);
            }
        }
        
        public static string Command_SetFatigueSub {
            get {
                return ResourceManager.GetString("Command_SetFatigueSub", resourceCulture);
            }
        }
        
        public static string Command_SetFieldVariable {
            get {
                return ResourceManager.GetString("Command_SetFieldVariable", resourceCulture);
            }
        }
        
        public static string Command_SetItemLevel {
            get {
                return ResourceManager.GetString("Command_SetItemLevel", resourceCulture);
            }
        }
        
        public static string Command_SetItemOption {
            get {
                return ResourceManager.GetString("Command_SetItemOption", resourceCulture);
            }
        }
        
        public static string Command_SetItemOption_Add {
            get {
                return ResourceManager.GetString("Command_SetItemOption_Add", resourceCulture);
            }
        }
        
        public static string Command_SetItemOption_Clear {
            get {
                return ResourceManager.GetString("Command_SetItemOption_Clear", resourceCulture);
            }
        }
        
        public static string Command_SetItemOption_ReplaceRemove {
            get {
                return ResourceManager.GetString("Command_SetItemOption_ReplaceRemove", resourceCulture);
            }
        }
        
        public static string Command_SetJob {
            get {
                return ResourceManager.GetString("Command_SetJob", resourceCulture);
            }
        }
        
        public static string Command_SetQuickSlot {
            get {
                return ResourceManager.GetString("Command_SetQuickSlot", resourceCulture);
            }
        }
        
        public static string Command_SetSelfSwitch {
            get {
                return ResourceManager.GetString("Command_SetSelfSwitch", resourceCulture);
            }
        }
        
        public static string Command_SetSkillLevel {
            get {
                return ResourceManager.GetString("Command_SetSkillLevel", resourceCulture);
            }
        }
        
        public static string Command_SetTeamTag {
            get {
                return ResourceManager.GetString("Command_SetTeamTag", resourceCulture);
            }
        }
        
        public static string Command_SetTimer_Off {
            get {
                return ResourceManager.GetString("Command_SetTimer_Off", resourceCulture);
            }
        }
        
        public static string Command_SetTimer_On {
            get {
                return ResourceManager.GetString("Command_SetTimer_On", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Etc_Gold {
            get {
                return ResourceManager.GetString("Command_SetVar_Etc_Gold", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Etc_MapID {
            get {
                return ResourceManager.GetString("Command_SetVar_Etc_MapID", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Etc_MapPlayerCount {
            get {
                return ResourceManager.GetString("Command_SetVar_Etc_MapPlayerCount", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Etc_MapTimer {
            get {
                return ResourceManager.GetString("Command_SetVar_Etc_MapTimer", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Etc_PlayerTimer {
            get {
                return ResourceManager.GetString("Command_SetVar_Etc_PlayerTimer", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Etc_Today {
            get {
                return ResourceManager.GetString("Command_SetVar_Etc_Today", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Etc_WorldTimer {
            get {
                return ResourceManager.GetString("Command_SetVar_Etc_WorldTimer", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Event {
            get {
                return ResourceManager.GetString("Command_SetVar_Event", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Event_Dir {
            get {
                return ResourceManager.GetString("Command_SetVar_Event_Dir", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Event_TilesetTag {
            get {
                return ResourceManager.GetString("Command_SetVar_Event_TilesetTag", resourceCulture);
            }
        }
        
        public static string Command_SetVar_ItemQuantity {
            get {
                return ResourceManager.GetString("Command_SetVar_ItemQuantity", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Pet_EXP {
            get {
                return ResourceManager.GetString("Command_SetVar_Pet_EXP", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Pet_Lv {
            get {
                return ResourceManager.GetString("Command_SetVar_Pet_Lv", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Player_ClanID {
            get {
                return ResourceManager.GetString("Command_SetVar_Player_ClanID", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Player_Dead {
            get {
                return ResourceManager.GetString("Command_SetVar_Player_Dead", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Player_EXP {
            get {
                return ResourceManager.GetString("Command_SetVar_Player_EXP", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Player_Fatigue {
            get {
                return ResourceManager.GetString("Command_SetVar_Player_Fatigue", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Player_HP {
            get {
                return ResourceManager.GetString("Command_SetVar_Player_HP", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Player_Lv {
            get {
                return ResourceManager.GetString("Command_SetVar_Player_Lv", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Player_MaxHP {
            get {
                return ResourceManager.GetString("Command_SetVar_Player_MaxHP", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Player_MaxMP {
            get {
                return ResourceManager.GetString("Command_SetVar_Player_MaxMP", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Player_MP {
            get {
                return ResourceManager.GetString("Command_SetVar_Player_MP", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Player_PartyCount {
            get {
                return ResourceManager.GetString("Command_SetVar_Player_PartyCount", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Player_TeamTag {
            get {
                return ResourceManager.GetString("Command_SetVar_Player_TeamTag", resourceCulture);
            }
        }
        
        public static string Command_SetVar_Script {
            get {
                return ResourceManager.GetString("Command_SetVar_Script", resourceCulture);
            }
        }
        
        public static string Command_SetVariable {
            get {
                return ResourceManager.GetString("Command_SetVariable", resourceCulture);
            }
        }
        
        public static string Command_SetVariable_Item {
            get {
                return ResourceManager.GetString("Command_SetVariable_Item", resourceCulture);
            }
        }
        
        public static string Command_SetWeather {
            get {
                return ResourceManager.GetString("Command_SetWeather", resourceCulture);
            }
        }
        
        public static string Command_SetWorldVariable {
            get {
                return ResourceManager.GetString("Command_SetWorldVariable", resourceCulture);
            }
        }
        
        public static string Command_Shake {
            get {
                return ResourceManager.GetString("Command_Shake", resourceCulture);
            }
        }
        
        public static string Command_Shop {
            get {
                return ResourceManager.GetString("Command_Shop", resourceCulture);
            }
        }
        
        public static string Command_Show {
            get {
                return ResourceManager.GetString("Command_Show", resourceCulture);
            }
        }
        
        public static string Command_Show_ClanRanking {
            get {
                return ResourceManager.GetString("Command_Show_ClanRanking", resourceCulture);
            }
        }
        
        public static string Command_Show_Ranking {
            get {
                return ResourceManager.GetString("Command_Show_Ranking", resourceCulture);
            }
        }
        
        public static string Command_Show_Storage {
            get {
                return ResourceManager.GetString("Command_Show_Storage", resourceCulture);
            }
        }
        
        public static string Command_ShowAnimation {
            get {
                return ResourceManager.GetString("Command_ShowAnimation", resourceCulture);
            }
        }
        
        public static string Command_ShowEmoticon {
            get {
                return ResourceManager.GetString("Command_ShowEmoticon", resourceCulture);
            }
        }
        
        public static string Command_ShowPicture {
            get {
                return ResourceManager.GetString("Command_ShowPicture", resourceCulture);
            }
        }
        
        public static string Command_ShowScoreboard {
            get {
                return ResourceManager.GetString("Command_ShowScoreboard", resourceCulture);
            }
        }
        
        public static string Command_ShowSellShop {
            get {
                return ResourceManager.GetString("Command_ShowSellShop", resourceCulture);
            }
        }
        
        public static string Command_ShowVideoAD {
            get {
                return ResourceManager.GetString("Command_ShowVideoAD", resourceCulture);
            }
        }
        
        public static string Command_SpawnMonster {
            get {
                return ResourceManager.GetString("Command_SpawnMonster", resourceCulture);
            }
        }
        
        public static string Command_SpawnPet {
            get {
                return ResourceManager.GetString("Command_SpawnPet", resourceCulture);
            }
        }
        
        public static string Command_StopSE {
            get {
                return ResourceManager.GetString("Command_StopSE", resourceCulture);
            }
        }
        
        public static string Command_Teleport {
            get {
                return ResourceManager.GetString("Command_Teleport", resourceCulture);
            }
        }
        
        public static string Command_Tone {
            get {
                return ResourceManager.GetString("Command_Tone", resourceCulture);
            }
        }
        
        public static string Command_UnregisterPet {
            get {
                return ResourceManager.GetString("Command_UnregisterPet", resourceCulture);
            }
        }
        
        public static string Command_UseCoupon {
            get {
                return ResourceManager.GetString("Command_UseCoupon", resourceCulture);
            }
        }
        
        public static string Command_UseCube {
            get {
                return ResourceManager.GetString("Command_UseCube", resourceCulture);
            }
        }
        
        public static string Command_Wait {
            get {
                return ResourceManager.GetString("Command_Wait", resourceCulture);
            }
        }
        
        public static string Command_WaitForMovePath {
            get {
                return ResourceManager.GetString("Command_WaitForMovePath", resourceCulture);
            }
        }
        
        public static string Command_Weather_Rain {
            get {
                return ResourceManager.GetString("Command_Weather_Rain", resourceCulture);
            }
        }
        
        public static string Command_Weather_Snow {
            get {
                return ResourceManager.GetString("Command_Weather_Snow", resourceCulture);
            }
        }
        
        public static string Command_Weather_Sunny {
            get {
                return ResourceManager.GetString("Command_Weather_Sunny", resourceCulture);
            }
        }
        
        public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        public static string Count {
            get {
                return ResourceManager.GetString("Count", resourceCulture);
            }
        }
        
        public static string CreateMap {
            get {
                return ResourceManager.GetString("CreateMap", resourceCulture);
            }
        }
        
        public static string Cut {
            get {
                return ResourceManager.GetString("Cut", resourceCulture);
            }
        }
        
        public static string Damage {
            get {
                return ResourceManager.GetString("Damage", resourceCulture);
            }
        }
        
        public static string Dash {
            get {
                return ResourceManager.GetString("Dash", resourceCulture);
            }
        }
        
        public static string Defeat {
            get {
                return ResourceManager.GetString("Defeat", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string Direction_Down {
            get {
                return ResourceManager.GetString("Direction_Down", resourceCulture);
            }
        }
        
        public static string Direction_Left {
            get {
                return ResourceManager.GetString("Direction_Left", resourceCulture);
            }
        }
        
        public static string Direction_Right {
            get {
                return ResourceManager.GetString("Direction_Right", resourceCulture);
            }
        }
        
        public static string Direction_Up {
            get {
                return ResourceManager.GetString("Direction_Up", resourceCulture);
            }
        }
        
        public static string Down {
            get {
                return ResourceManager.GetString("Down", resourceCulture);
            }
        }
        
        public static string Draw {
            get {
                return ResourceManager.GetString("Draw", resourceCulture);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        public static string EndGame {
            get {
                return ResourceManager.GetString("EndGame", resourceCulture);
            }
        }
        
        public static string Enemy {
            get {
                return ResourceManager.GetString("Enemy", resourceCulture);
            }
        }
        
        public static string English {
            get {
                return ResourceManager.GetString("English", resourceCulture);
            }
        }
        
        public static string Error_ProjectExists {
            get {
                return ResourceManager.GetString("Error_ProjectExists", resourceCulture);
            }
        }
        
        public static string Event {
            get {
                return ResourceManager.GetString("Event", resourceCulture);
            }
        }
        
        public static string EventPage_Add {
            get {
                return ResourceManager.GetString("EventPage_Add", resourceCulture);
            }
        }
        
        public static string EventPage_Close_Confirm {
            get {
                return ResourceManager.GetString("EventPage_Close_Confirm", resourceCulture);
            }
        }
        
        public static string EventPage_Close_Desc {
            get {
                return ResourceManager.GetString("EventPage_Close_Desc", resourceCulture);
            }
        }
        
        public static string EventPage_ConnetionDayReward {
            get {
                return ResourceManager.GetString("EventPage_ConnetionDayReward", resourceCulture);
            }
        }
        
        public static string EventPage_DailyReward {
            get {
                return ResourceManager.GetString("EventPage_DailyReward", resourceCulture);
            }
        }
        
        public static string EventPage_Duplicate_Page {
            get {
                return ResourceManager.GetString("EventPage_Duplicate_Page", resourceCulture);
            }
        }
        
        public static string EventPage_Duration_Ineditable {
            get {
                return ResourceManager.GetString("EventPage_Duration_Ineditable", resourceCulture);
            }
        }
        
        public static string EventPage_Duration_No_Decrease {
            get {
                return ResourceManager.GetString("EventPage_Duration_No_Decrease", resourceCulture);
            }
        }
        
        public static string EventPage_Introduction {
            get {
                return ResourceManager.GetString("EventPage_Introduction", resourceCulture);
            }
        }
        
        public static string EventPage_Item_Empty {
            get {
                return ResourceManager.GetString("EventPage_Item_Empty", resourceCulture);
            }
        }
        
        public static string EventPage_Item_Mismatch {
            get {
                return ResourceManager.GetString("EventPage_Item_Mismatch", resourceCulture);
            }
        }
        
        public static string EventPage_Item_Overflow {
            get {
                return ResourceManager.GetString("EventPage_Item_Overflow", resourceCulture);
            }
        }
        
        public static string EventPage_LevelReward {
            get {
                return ResourceManager.GetString("EventPage_LevelReward", resourceCulture);
            }
        }
        
        public static string EventPage_Login_Necessary {
            get {
                return ResourceManager.GetString("EventPage_Login_Necessary", resourceCulture);
            }
        }
        
        public static string EventPage_Login_Necessary_Desc {
            get {
                return ResourceManager.GetString("EventPage_Login_Necessary_Desc", resourceCulture);
            }
        }
        
        public static string EventPage_NotConnected {
            get {
                return ResourceManager.GetString("EventPage_NotConnected", resourceCulture);
            }
        }
        
        public static string EventPage_NotConnected_Desc {
            get {
                return ResourceManager.GetString("EventPage_NotConnected_Desc", resourceCulture);
            }
        }
        
        public static string EventPage_NoticeEvent {
            get {
                return ResourceManager.GetString("EventPage_NoticeEvent", resourceCulture);
            }
        }
        
        public static string EventPage_StartDate_Ineditable {
            get {
                return ResourceManager.GetString("EventPage_StartDate_Ineditable", resourceCulture);
            }
        }
        
        public static string EventPage_StartDate_Past {
            get {
                return ResourceManager.GetString("EventPage_StartDate_Past", resourceCulture);
            }
        }
        
        public static string EventPage_Target_Page {
            get {
                return ResourceManager.GetString("EventPage_Target_Page", resourceCulture);
            }
        }
        
        public static string EventPage_Undeletable {
            get {
                return ResourceManager.GetString("EventPage_Undeletable", resourceCulture);
            }
        }
        
        public static string EventPage_UploadConfirm {
            get {
                return ResourceManager.GetString("EventPage_UploadConfirm", resourceCulture);
            }
        }
        
        public static string EventPage_UploadConfirm_Desc {
            get {
                return ResourceManager.GetString("EventPage_UploadConfirm_Desc", resourceCulture);
            }
        }
        
        public static string EventPage_Uploaded {
            get {
                return ResourceManager.GetString("EventPage_Uploaded", resourceCulture);
            }
        }
        
        public static string EventPage_UploadedFailed {
            get {
                return ResourceManager.GetString("EventPage_UploadedFailed", resourceCulture);
            }
        }
        
        public static string EventTitle_AddEXP {
            get {
                return ResourceManager.GetString("EventTitle_AddEXP", resourceCulture);
            }
        }
        
        public static string EventTitle_AddGold {
            get {
                return ResourceManager.GetString("EventTitle_AddGold", resourceCulture);
            }
        }
        
        public static string EventTitle_CommonEvent {
            get {
                return ResourceManager.GetString("EventTitle_CommonEvent", resourceCulture);
            }
        }
        
        public static string EventTitle_GotoLabel {
            get {
                return ResourceManager.GetString("EventTitle_GotoLabel", resourceCulture);
            }
        }
        
        public static string EventTitle_HidePicture {
            get {
                return ResourceManager.GetString("EventTitle_HidePicture", resourceCulture);
            }
        }
        
        public static string EventTitle_Label {
            get {
                return ResourceManager.GetString("EventTitle_Label", resourceCulture);
            }
        }
        
        public static string EventTitle_PetUnregister {
            get {
                return ResourceManager.GetString("EventTitle_PetUnregister", resourceCulture);
            }
        }
        
        public static string EventTitle_RemoveEXP {
            get {
                return ResourceManager.GetString("EventTitle_RemoveEXP", resourceCulture);
            }
        }
        
        public static string EventTitle_RemoveGold {
            get {
                return ResourceManager.GetString("EventTitle_RemoveGold", resourceCulture);
            }
        }
        
        public static string EventTitle_RemoveSkill {
            get {
                return ResourceManager.GetString("EventTitle_RemoveSkill", resourceCulture);
            }
        }
        
        public static string EventTitle_SetCharacter {
            get {
                return ResourceManager.GetString("EventTitle_SetCharacter", resourceCulture);
            }
        }
        
        public static string EventTitle_SetJob {
            get {
                return ResourceManager.GetString("EventTitle_SetJob", resourceCulture);
            }
        }
        
        public static string EventTitle_UseCUBE {
            get {
                return ResourceManager.GetString("EventTitle_UseCUBE", resourceCulture);
            }
        }
        
        public static string EventTItle_Wait {
            get {
                return ResourceManager.GetString("EventTItle_Wait", resourceCulture);
            }
        }
        
        public static string FieldVariable {
            get {
                return ResourceManager.GetString("FieldVariable", resourceCulture);
            }
        }
        
        public static string Fixed {
            get {
                return ResourceManager.GetString("Fixed", resourceCulture);
            }
        }
        
        public static string GenerateApkLiveAlert {
            get {
                return ResourceManager.GetString("GenerateApkLiveAlert", resourceCulture);
            }
        }
        
        public static string Heal {
            get {
                return ResourceManager.GetString("Heal", resourceCulture);
            }
        }
        
        public static string Immediately {
            get {
                return ResourceManager.GetString("Immediately", resourceCulture);
            }
        }
        
        public static string Inspection_Approved {
            get {
                return ResourceManager.GetString("Inspection_Approved", resourceCulture);
            }
        }
        
        public static string Inspection_Inspecting {
            get {
                return ResourceManager.GetString("Inspection_Inspecting", resourceCulture);
            }
        }
        
        public static string Inspection_Not_Requested {
            get {
                return ResourceManager.GetString("Inspection_Not_Requested", resourceCulture);
            }
        }
        
        public static string Inspection_Rejected {
            get {
                return ResourceManager.GetString("Inspection_Rejected", resourceCulture);
            }
        }
        
        public static string Inspection_Requested {
            get {
                return ResourceManager.GetString("Inspection_Requested", resourceCulture);
            }
        }
        
        public static string Inspection_Status {
            get {
                return ResourceManager.GetString("Inspection_Status", resourceCulture);
            }
        }
        
        public static string Integer {
            get {
                return ResourceManager.GetString("Integer", resourceCulture);
            }
        }
        
        public static string Item {
            get {
                return ResourceManager.GetString("Item", resourceCulture);
            }
        }
        
        public static string ItemId {
            get {
                return ResourceManager.GetString("ItemId", resourceCulture);
            }
        }
        
        public static string Japanese {
            get {
                return ResourceManager.GetString("Japanese", resourceCulture);
            }
        }
        
        public static string Knockback {
            get {
                return ResourceManager.GetString("Knockback", resourceCulture);
            }
        }
        
        public static string Korean {
            get {
                return ResourceManager.GetString("Korean", resourceCulture);
            }
        }
        
        public static string Layout_Color {
            get {
                return ResourceManager.GetString("Layout_Color", resourceCulture);
            }
        }
        
        public static string Layout_Description_Percentable {
            get {
                return ResourceManager.GetString("Layout_Description_Percentable", resourceCulture);
            }
        }
        
        public static string Layout_MiniMap_Opacity {
            get {
                return ResourceManager.GetString("Layout_MiniMap_Opacity", resourceCulture);
            }
        }
        
        public static string Layout_ShowOnTop {
            get {
                return ResourceManager.GetString("Layout_ShowOnTop", resourceCulture);
            }
        }
        
        public static string Layout_Slider_MaxAmount {
            get {
                return ResourceManager.GetString("Layout_Slider_MaxAmount", resourceCulture);
            }
        }
        
        public static string Layout_Slider_MinAmount {
            get {
                return ResourceManager.GetString("Layout_Slider_MinAmount", resourceCulture);
            }
        }
        
        public static string Layout_Slider_Value {
            get {
                return ResourceManager.GetString("Layout_Slider_Value", resourceCulture);
            }
        }
        
        public static string Level {
            get {
                return ResourceManager.GetString("Level", resourceCulture);
            }
        }
        
        public static string Map {
            get {
                return ResourceManager.GetString("Map", resourceCulture);
            }
        }
        
        public static string MapSettings {
            get {
                return ResourceManager.GetString("MapSettings", resourceCulture);
            }
        }
        
        public static string Menu_File {
            get {
                return ResourceManager.GetString("Menu_File", resourceCulture);
            }
        }
        
        public static string MovePath_changeGraphic {
            get {
                return ResourceManager.GetString("MovePath_changeGraphic", resourceCulture);
            }
        }
        
        public static string MovePath_goBackward {
            get {
                return ResourceManager.GetString("MovePath_goBackward", resourceCulture);
            }
        }
        
        public static string MovePath_goDown {
            get {
                return ResourceManager.GetString("MovePath_goDown", resourceCulture);
            }
        }
        
        public static string MovePath_goForward {
            get {
                return ResourceManager.GetString("MovePath_goForward", resourceCulture);
            }
        }
        
        public static string MovePath_goLeft {
            get {
                return ResourceManager.GetString("MovePath_goLeft", resourceCulture);
            }
        }
        
        public static string MovePath_goRandom {
            get {
                return ResourceManager.GetString("MovePath_goRandom", resourceCulture);
            }
        }
        
        public static string MovePath_goRight {
            get {
                return ResourceManager.GetString("MovePath_goRight", resourceCulture);
            }
        }
        
        public static string MovePath_goto {
            get {
                return ResourceManager.GetString("MovePath_goto", resourceCulture);
            }
        }
        
        public static string MovePath_goUp {
            get {
                return ResourceManager.GetString("MovePath_goUp", resourceCulture);
            }
        }
        
        public static string MovePath_jump {
            get {
                return ResourceManager.GetString("MovePath_jump", resourceCulture);
            }
        }
        
        public static string MovePath_lookDown {
            get {
                return ResourceManager.GetString("MovePath_lookDown", resourceCulture);
            }
        }
        
        public static string MovePath_lookHero {
            get {
                return ResourceManager.GetString("MovePath_lookHero", resourceCulture);
            }
        }
        
        public static string MovePath_lookLeft {
            get {
                return ResourceManager.GetString("MovePath_lookLeft", resourceCulture);
            }
        }
        
        public static string MovePath_lookOppositeHero {
            get {
                return ResourceManager.GetString("MovePath_lookOppositeHero", resourceCulture);
            }
        }
        
        public static string MovePath_lookRight {
            get {
                return ResourceManager.GetString("MovePath_lookRight", resourceCulture);
            }
        }
        
        public static string MovePath_lookUp {
            get {
                return ResourceManager.GetString("MovePath_lookUp", resourceCulture);
            }
        }
        
        public static string MovePath_playSE {
            get {
                return ResourceManager.GetString("MovePath_playSE", resourceCulture);
            }
        }
        
        public static string MovePath_rotate180 {
            get {
                return ResourceManager.GetString("MovePath_rotate180", resourceCulture);
            }
        }
        
        public static string MovePath_rotate90 {
            get {
                return ResourceManager.GetString("MovePath_rotate90", resourceCulture);
            }
        }
        
        public static string MovePath_rotateLeft {
            get {
                return ResourceManager.GetString("MovePath_rotateLeft", resourceCulture);
            }
        }
        
        public static string MovePath_rotateRandom {
            get {
                return ResourceManager.GetString("MovePath_rotateRandom", resourceCulture);
            }
        }
        
        public static string MovePath_rotateRight {
            get {
                return ResourceManager.GetString("MovePath_rotateRight", resourceCulture);
            }
        }
        
        public static string MovePath_script {
            get {
                return ResourceManager.GetString("MovePath_script", resourceCulture);
            }
        }
        
        public static string MovePath_setMoveSpeed {
            get {
                return ResourceManager.GetString("MovePath_setMoveSpeed", resourceCulture);
            }
        }
        
        public static string MovePath_setVariable {
            get {
                return ResourceManager.GetString("MovePath_setVariable", resourceCulture);
            }
        }
        
        public static string MovePath_wait {
            get {
                return ResourceManager.GetString("MovePath_wait", resourceCulture);
            }
        }
        
        public static string MoveType {
            get {
                return ResourceManager.GetString("MoveType", resourceCulture);
            }
        }
        
        public static string Msg_DeleteFolder {
            get {
                return ResourceManager.GetString("Msg_DeleteFolder", resourceCulture);
            }
        }
        
        public static string Msg_DeleteMap {
            get {
                return ResourceManager.GetString("Msg_DeleteMap", resourceCulture);
            }
        }
        
        public static string Msg_ExportData {
            get {
                return ResourceManager.GetString("Msg_ExportData", resourceCulture);
            }
        }
        
        public static string Msg_ExportTranslation {
            get {
                return ResourceManager.GetString("Msg_ExportTranslation", resourceCulture);
            }
        }
        
        public static string Msg_ImportData {
            get {
                return ResourceManager.GetString("Msg_ImportData", resourceCulture);
            }
        }
        
        public static string Msg_ImportTranslation {
            get {
                return ResourceManager.GetString("Msg_ImportTranslation", resourceCulture);
            }
        }
        
        public static string Msg_ProjectHasBeenRenamed {
            get {
                return ResourceManager.GetString("Msg_ProjectHasBeenRenamed", resourceCulture);
            }
        }
        
        public static string WelraniaDevTermsURL {
            get {
                return ResourceManager.GetString("WelraniaDevTermsURL", resourceCulture);
            }
        }
        
        public static string WelraniaMonetizationTErmsURL {
            get {
                return ResourceManager.GetString("WelraniaMonetizationTErmsURL", resourceCulture);
            }
        }
        
        public static string WelraniawikiURL_Damage_Formula {
            get {
                return ResourceManager.GetString("WelraniawikiURL_Damage_Formula", resourceCulture);
            }
        }
        
        public static string WelraniawikiURL_LayoutManager {
            get {
                return ResourceManager.GetString("WelraniawikiURL_LayoutManager", resourceCulture);
            }
        }
        
        public static string WelraniawikiURL_Main {
            get {
                return ResourceManager.GetString("WelraniawikiURL_Main", resourceCulture);
            }
        }
        
        public static string WelraniawikiURL_Stats {
            get {
                return ResourceManager.GetString("WelraniawikiURL_Stats", resourceCulture);
            }
        }
        
        public static string OptionCount {
            get {
                return ResourceManager.GetString("OptionCount", resourceCulture);
            }
        }
        
        public static string Party {
            get {
                return ResourceManager.GetString("Party", resourceCulture);
            }
        }
        
        public static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }
        
        public static string Player {
            get {
                return ResourceManager.GetString("Player", resourceCulture);
            }
        }
        
        public static string PlayerCount {
            get {
                return ResourceManager.GetString("PlayerCount", resourceCulture);
            }
        }
        
        public static string ProjectSaved {
            get {
                return ResourceManager.GetString("ProjectSaved", resourceCulture);
            }
        }
        
        public static string Publish_InspectionAlert {
            get {
                return ResourceManager.GetString("Publish_InspectionAlert", resourceCulture);
            }
        }
        
        public static string Publish_InspectionCaption {
            get {
                return ResourceManager.GetString("Publish_InspectionCaption", resourceCulture);
            }
        }
        
        public static string Publish_LimitSize {
            get {
                return ResourceManager.GetString("Publish_LimitSize", resourceCulture);
            }
        }
        
        public static string Publish_PasswordAlert {
            get {
                return ResourceManager.GetString("Publish_PasswordAlert", resourceCulture);
            }
        }
        
        public static string Random {
            get {
                return ResourceManager.GetString("Random", resourceCulture);
            }
        }
        
        public static string RecoveryCheck {
            get {
                return ResourceManager.GetString("RecoveryCheck", resourceCulture);
            }
        }
        
        public static string RecoveryComplete {
            get {
                return ResourceManager.GetString("RecoveryComplete", resourceCulture);
            }
        }
        
        public static string RecoveryFileNotFound {
            get {
                return ResourceManager.GetString("RecoveryFileNotFound", resourceCulture);
            }
        }
        
        public static string RecoveryFileSaved {
            get {
                return ResourceManager.GetString("RecoveryFileSaved", resourceCulture);
            }
        }
        
        public static string RecruitURL {
            get {
                return ResourceManager.GetString("RecruitURL", resourceCulture);
            }
        }
        
        public static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        public static string Rename {
            get {
                return ResourceManager.GetString("Rename", resourceCulture);
            }
        }
        
        public static string Replace {
            get {
                return ResourceManager.GetString("Replace", resourceCulture);
            }
        }
        
        public static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        public static string SelfSwitch {
            get {
                return ResourceManager.GetString("SelfSwitch", resourceCulture);
            }
        }
        
        public static string SetFieldVariable {
            get {
                return ResourceManager.GetString("SetFieldVariable", resourceCulture);
            }
        }
        
        public static string SetLandScape {
            get {
                return ResourceManager.GetString("SetLandScape", resourceCulture);
            }
        }
        
        public static string SetMaximum {
            get {
                return ResourceManager.GetString("SetMaximum", resourceCulture);
            }
        }
        
        public static string SetOrthographicSize {
            get {
                return ResourceManager.GetString("SetOrthographicSize", resourceCulture);
            }
        }
        
        public static string SetPortrait {
            get {
                return ResourceManager.GetString("SetPortrait", resourceCulture);
            }
        }
        
        public static string SetStartPoint {
            get {
                return ResourceManager.GetString("SetStartPoint", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        public static string SetVariable {
            get {
                return ResourceManager.GetString("SetVariable", resourceCulture);
            }
        }
        
        public static string SetWorldVariable {
            get {
                return ResourceManager.GetString("SetWorldVariable", resourceCulture);
            }
        }
        
        public static string Shift {
            get {
                return ResourceManager.GetString("Shift", resourceCulture);
            }
        }
        
        public static string Skill {
            get {
                return ResourceManager.GetString("Skill", resourceCulture);
            }
        }
        
        public static string SkillType {
            get {
                return ResourceManager.GetString("SkillType", resourceCulture);
            }
        }
        
        public static string SkillType_ActionTimeAndLoop {
            get {
                return ResourceManager.GetString("SkillType_ActionTimeAndLoop", resourceCulture);
            }
        }
        
        public static string SkillType_Animation {
            get {
                return ResourceManager.GetString("SkillType_Animation", resourceCulture);
            }
        }
        
        public static string SkillType_HitByParent {
            get {
                return ResourceManager.GetString("SkillType_HitByParent", resourceCulture);
            }
        }
        
        public static string SkillType_OtherTeamAll {
            get {
                return ResourceManager.GetString("SkillType_OtherTeamAll", resourceCulture);
            }
        }
        
        public static string SkillType_OtherTeamTarget {
            get {
                return ResourceManager.GetString("SkillType_OtherTeamTarget", resourceCulture);
            }
        }
        
        public static string SkillType_PlayType {
            get {
                return ResourceManager.GetString("SkillType_PlayType", resourceCulture);
            }
        }
        
        public static string SkillType_SameTeamAll {
            get {
                return ResourceManager.GetString("SkillType_SameTeamAll", resourceCulture);
            }
        }
        
        public static string SkillType_SameTeamTarget {
            get {
                return ResourceManager.GetString("SkillType_SameTeamTarget", resourceCulture);
            }
        }
        
        public static string SkillType_StayArea {
            get {
                return ResourceManager.GetString("SkillType_StayArea", resourceCulture);
            }
        }
        
        public static string SkillType_StayAreaOnTime {
            get {
                return ResourceManager.GetString("SkillType_StayAreaOnTime", resourceCulture);
            }
        }
        
        public static string SkillType_TargetType {
            get {
                return ResourceManager.GetString("SkillType_TargetType", resourceCulture);
            }
        }
        
        public static string SkillType_TriggerTime {
            get {
                return ResourceManager.GetString("SkillType_TriggerTime", resourceCulture);
            }
        }
        
        public static string SkillType_WaitActionType {
            get {
                return ResourceManager.GetString("SkillType_WaitActionType", resourceCulture);
            }
        }
        
        public static string SkillType_WaitEndType {
            get {
                return ResourceManager.GetString("SkillType_WaitEndType", resourceCulture);
            }
        }
        
        public static string SkillType_WaitTriggerType {
            get {
                return ResourceManager.GetString("SkillType_WaitTriggerType", resourceCulture);
            }
        }
        
        public static string SmoothMove {
            get {
                return ResourceManager.GetString("SmoothMove", resourceCulture);
            }
        }
        
        public static string Speed {
            get {
                return ResourceManager.GetString("Speed", resourceCulture);
            }
        }
        
        public static string Status_ClosedBeta {
            get {
                return ResourceManager.GetString("Status_ClosedBeta", resourceCulture);
            }
        }
        
        public static string Status_Live {
            get {
                return ResourceManager.GetString("Status_Live", resourceCulture);
            }
        }
        
        public static string Status_OpenBeta {
            get {
                return ResourceManager.GetString("Status_OpenBeta", resourceCulture);
            }
        }
        
        public static string Status_Test {
            get {
                return ResourceManager.GetString("Status_Test", resourceCulture);
            }
        }
        
        public static string Stealth {
            get {
                return ResourceManager.GetString("Stealth", resourceCulture);
            }
        }
        
        public static string Stun {
            get {
                return ResourceManager.GetString("Stun", resourceCulture);
            }
        }
        
        public static string Target {
            get {
                return ResourceManager.GetString("Target", resourceCulture);
            }
        }
        
        public static string TargetID {
            get {
                return ResourceManager.GetString("TargetID", resourceCulture);
            }
        }
        
        public static string TargetType {
            get {
                return ResourceManager.GetString("TargetType", resourceCulture);
            }
        }
        
        public static string Trait_AddSkill {
            get {
                return ResourceManager.GetString("Trait_AddSkill", resourceCulture);
            }
        }
        
        public static string Trait_AddStatus {
            get {
                return ResourceManager.GetString("Trait_AddStatus", resourceCulture);
            }
        }
        
        public static string Trait_AllowJob {
            get {
                return ResourceManager.GetString("Trait_AllowJob", resourceCulture);
            }
        }
        
        public static string Trait_CheckClient {
            get {
                return ResourceManager.GetString("Trait_CheckClient", resourceCulture);
            }
        }
        
        public static string Trait_CheckServer {
            get {
                return ResourceManager.GetString("Trait_CheckServer", resourceCulture);
            }
        }
        
        public static string Trait_HealHP_Fixed {
            get {
                return ResourceManager.GetString("Trait_HealHP_Fixed", resourceCulture);
            }
        }
        
        public static string Trait_HealHP_Percent {
            get {
                return ResourceManager.GetString("Trait_HealHP_Percent", resourceCulture);
            }
        }
        
        public static string Trait_HealMP_Fixed {
            get {
                return ResourceManager.GetString("Trait_HealMP_Fixed", resourceCulture);
            }
        }
        
        public static string Trait_HealMP_Percent {
            get {
                return ResourceManager.GetString("Trait_HealMP_Percent", resourceCulture);
            }
        }
        
        public static string Trait_LimitJob {
            get {
                return ResourceManager.GetString("Trait_LimitJob", resourceCulture);
            }
        }
        
        public static string Trait_LimitLevel {
            get {
                return ResourceManager.GetString("Trait_LimitLevel", resourceCulture);
            }
        }
        
        public static string Trait_RemoveSkill {
            get {
                return ResourceManager.GetString("Trait_RemoveSkill", resourceCulture);
            }
        }
        
        public static string Trait_RemoveStatus {
            get {
                return ResourceManager.GetString("Trait_RemoveStatus", resourceCulture);
            }
        }
        
        public static string Trait_SetItemStat {
            get {
                return ResourceManager.GetString("Trait_SetItemStat", resourceCulture);
            }
        }
        
        public static string Trait_SetJobStat {
            get {
                return ResourceManager.GetString("Trait_SetJobStat", resourceCulture);
            }
        }
        
        public static string Trait_SetStat {
            get {
                return ResourceManager.GetString("Trait_SetStat", resourceCulture);
            }
        }
        
        public static string Trait_WhenDead {
            get {
                return ResourceManager.GetString("Trait_WhenDead", resourceCulture);
            }
        }
        
        public static string Trait_WhenDeadScript {
            get {
                return ResourceManager.GetString("Trait_WhenDeadScript", resourceCulture);
            }
        }
        
        public static string Trait_WhenUnequip {
            get {
                return ResourceManager.GetString("Trait_WhenUnequip", resourceCulture);
            }
        }
        
        public static string Trait_WhenUnequipScript {
            get {
                return ResourceManager.GetString("Trait_WhenUnequipScript", resourceCulture);
            }
        }
        
        public static string Trait_WhenUsing {
            get {
                return ResourceManager.GetString("Trait_WhenUsing", resourceCulture);
            }
        }
        
        public static string Trait_WhenUsingScript {
            get {
                return ResourceManager.GetString("Trait_WhenUsingScript", resourceCulture);
            }
        }
        
        public static string Up {
            get {
                return ResourceManager.GetString("Up", resourceCulture);
            }
        }
        
        public static string UpdateHistory {
            get {
                return ResourceManager.GetString("UpdateHistory", resourceCulture);
            }
        }
        
        public static string Variable {
            get {
                return ResourceManager.GetString("Variable", resourceCulture);
            }
        }
        
        public static string Victory {
            get {
                return ResourceManager.GetString("Victory", resourceCulture);
            }
        }
        
        public static string World {
            get {
                return ResourceManager.GetString("World", resourceCulture);
            }
        }
        
        public static string WorldVariable {
            get {
                return ResourceManager.GetString("WorldVariable", resourceCulture);
            }
        }
        
        public static string SelectBGM {
            get {
                return ResourceManager.GetString("SelectBGM", resourceCulture);
            }
        }
        
        public static string SelectBGS {
            get {
                return ResourceManager.GetString("SelectBGS", resourceCulture);
            }
        }
        
        public static string BlankTemplateTitle {
            get {
                return ResourceManager.GetString("BlankTemplateTitle", resourceCulture);
            }
        }
        
        public static string BlankTemplateDescription {
            get {
                return ResourceManager.GetString("BlankTemplateDescription", resourceCulture);
            }
        }
        
        public static string InnTemplateTitle {
            get {
                return ResourceManager.GetString("InnTemplateTitle", resourceCulture);
            }
        }
        
        public static string InnTemplateDescription {
            get {
                return ResourceManager.GetString("InnTemplateDescription", resourceCulture);
            }
        }
        
        public static string QuickStartTemplateTitle {
            get {
                return ResourceManager.GetString("QuickStartTemplateTitle", resourceCulture);
            }
        }
        
        public static string QuickStartTemplateDescription {
            get {
                return ResourceManager.GetString("QuickStartTemplateDescription", resourceCulture);
            }
        }
        
        public static string ClassicEngineTemplateTitle {
            get {
                return ResourceManager.GetString("ClassicEngineTemplateTitle", resourceCulture);
            }
        }
        
        public static string ClassicEngineTemplateDescription {
            get {
                return ResourceManager.GetString("ClassicEngineTemplateDescription", resourceCulture);
            }
        }
        
        public static string FusionEngineTemplateTitle {
            get {
                return ResourceManager.GetString("FusionEngineTemplateTitle", resourceCulture);
            }
        }
        
        public static string FusionEngineTemplateDescription {
            get {
                return ResourceManager.GetString("FusionEngineTemplateDescription", resourceCulture);
            }
        }
        
        public static string FullGameTutorialTemplateTitle {
            get {
                return ResourceManager.GetString("FullGameTutorialTemplateTitle", resourceCulture);
            }
        }
        
        public static string FullGameTutorialTemplateDescription {
            get {
                return ResourceManager.GetString("FullGameTutorialTemplateDescription", resourceCulture);
            }
        }
        
        public static string OpenSourceTemplateTitle {
            get {
                return ResourceManager.GetString("OpenSourceTemplateTitle", resourceCulture);
            }
        }
        
        public static string Create_Project {
            get {
                return ResourceManager.GetString("Create_Project", resourceCulture);
            }
        }
        
        public static string MyAwesomeGame {
            get {
                return ResourceManager.GetString("MyAwesomeGame", resourceCulture);
            }
        }
        
        public static string Pause {
            get {
                return ResourceManager.GetString("Pause", resourceCulture);
            }
        }
    }
}
