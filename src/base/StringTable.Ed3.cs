using System;

namespace Localization {
	internal partial class StringTable {
		public static String AddButtonName() { return "buttonAddItem"; }
		public static String AddDamageButtonName() { return "buttonAddDamage"; }
		public static String AddExpButtonName() { return "buttonAddExp"; }
		public static String AddGoldButtonName() { return "buttonAddGold"; }
		public static String AddSkillButtonName() { return "buttonAddSkill"; }
		public static String AmbientLightButtonName() { return "buttonAmbientLight"; }
		public static String BgmCategory() { return "BGM"; }
		public static String CameraFovButtonName() { return "buttonCameraFov"; }
		public static String CameraSettingsButtonName() { return "buttonCameraSettings"; }
		public static String ChangePetButtonName() { return "buttonChangePet"; }
		public static String ChatButtonName() { return "buttonChat"; }
		public static String CheckBox8Name() { return "checkBox8"; }
		public static String CheckBoxBindingProperty() { return "Checked"; }
		public static String CmdAddItemTitle() { return "Add Item"; }
		public static String CmdAddSkillTitle() { return "Learn Skill"; }
		public static String CmdBlendAddText() { return "Additive"; }
		public static String CmdBlendModeText() { return "Blend mode"; }
		public static String CmdBlendMultiplyText() { return "Multiply"; }
		public static String CmdBlendNormalText() { return "Normal"; }
		public static String CmdCameraFovTitle() { return "Camera Size"; }
		public static String CmdCancelKey() { return "cancel"; }
		public static String CmdCancelText() { return "Cancel"; }
		public static String CmdChoiceFormat() { return "Choice {0}"; }
		public static String CmdColorText() { return "Color"; }
		public static String CmdCustomSizeText() { return "Custom size"; }
		public static String CmdDecreaseText() { return "Decrease"; }
		public static String CmdDisallowText() { return "Not allowed"; }
		public static String CmdExpText() { return "EXP"; }
		public static String CmdFatigueTitle() { return "Set Fatigue"; }
		public static String CmdFlashTitle() { return "Flash Screen"; }
		public static String CmdFogTitle() { return "Set Fog"; }
		public static String CmdGameMoneyText() { return "Gold"; }
		public static String CmdHideText() { return "Hide"; }
		public static String CmdImageText() { return "Image"; }
		public static String CmdIncludeEquippedText() { return "Include equipped items"; }
		public static String CmdIncreaseText() { return "Increase"; }
		public static String CmdJobText() { return "Job"; }
		public static String CmdKeepEquipSlotsText() { return "Keep equipment slots"; }
		public static String CmdKeepSkillsText() { return "Keep skills"; }
		public static String CmdMessageText() { return "Message"; }
		public static String CmdOkText() { return "OK"; }
		public static String CmdOnCancelText() { return "When cancelled"; }
		public static String CmdOpacityText() { return "Opacity"; }
		public static String CmdOperationText() { return "Operation"; }
		public static String CmdPlayerStatText() { return "Player stat"; }
		public static String CmdPlayerStatValueTag() { return "playerStat=-"; }
		public static String CmdRangeEndText() { return "to"; }
		public static String CmdRangeStartText() { return "Variables from"; }
		public static String CmdRemoveItemTitle() { return "Remove Item"; }
		public static String CmdSayTitle() { return "Say"; }
		public static String CmdScoreboardText() { return "Scoreboard"; }
		public static String CmdScoreboardTitle() { return "Show Scoreboard"; }
		public static String CmdSecondsText() { return "Time (seconds)"; }
		public static String CmdSelectionTitle() { return "Show Choices"; }
		public static String CmdSelfSwitchTitle() { return "Set Self Switch"; }
		public static String CmdSetItemLevelTitle() { return "Set Item Level"; }
		public static String CmdShowText() { return "Show"; }
		public static String CmdSoundText() { return "Sound"; }
		public static String CmdSpeedXText() { return "Speed X"; }
		public static String CmdSpeedYText() { return "Speed Y"; }
		public static String CmdStartText() { return "Start"; }
		public static String CmdStopText() { return "Stop"; }
		public static String CmdTargetIdValueTag() { return "targetID=-"; }
		public static String CmdTargetTypeTag0() { return "targetType=0"; }
		public static String CmdTargetTypeTag1() { return "targetType=1"; }
		public static String CmdTimerText() { return "Timer"; }
		public static String CmdTimerTitle() { return "Set Timer"; }
		public static String CmdTypeTag0() { return "type=0"; }
		public static String CmdTypeTag1() { return "type=1"; }
		public static String CmdTypeTag2() { return "type=2"; }
		public static String CmdValueTypeTag0() { return "valueType=0"; }
		public static String CmdValueTypeTag1() { return "valueType=1"; }
		public static String CmdVolumeText() { return "Volume"; }
		public static String ComboBoxBindingProperty() { return "SelectedIndex"; }
		public static String Command100ButtonName() { return "buttonCommand100"; }
		public static String Command11ButtonName() { return "buttonCommand11"; }
		public static String Command26ButtonName() { return "buttonCommand26"; }
		public static String Command27ButtonName() { return "buttonCommand27"; }
		public static String Command28ButtonName() { return "buttonCommand28"; }
		public static String Command38ButtonName() { return "buttonCommand38"; }
		public static String Command40ButtonName() { return "buttonCommand40"; }
		public static String Command53ButtonName() { return "buttonCommand53"; }
		public static String Command59ButtonName() { return "buttonCommand59"; }
		public static String Command76ButtonName() { return "buttonCommand76"; }
		public static String Command77ButtonName() { return "buttonCommand77"; }
		public static String Command8ButtonName() { return "buttonCommand8"; }
		public static String Command90ButtonName() { return "buttonCommand90"; }
		public static String Command9ButtonName() { return "buttonCommand9"; }
		public static String CommandTabsName() { return "tableLayoutPanel1"; }
		public static String CommandTreeViewName() { return "treeListViewSpriteUI"; }
		public static String CommandsGroupBoxName() { return "groupBox3"; }
		public static String CommentButtonName() { return "buttonComment"; }
		public static String CommonEventButtonName() { return "buttonCommonEvent"; }
		public static String Condition1CheckBoxName() { return "checkBoxCondition1ConditionFlagEnabled"; }
		public static String Condition1ComboBoxName() { return "comboBoxCondition1ConditionFlag"; }
		public static String Condition1EnabledMember() { return "conditionSwitch1"; }
		public static String Condition1SwitchMember() { return "conditionSwitch1ID"; }
		public static String Condition1ValueInputName() { return "numericUpDownCondition1ConditionValue"; }
		public static String Condition1ValueMember() { return "conditionSwitch1Value"; }
		public static String Condition2CheckBoxName() { return "checkBoxCondition2ConditionFlagEnabled"; }
		public static String Condition2ComboBoxName() { return "comboBoxCondition2ConditionFlag"; }
		public static String Condition2EnabledMember() { return "conditionSwitch2"; }
		public static String Condition2SwitchMember() { return "conditionSwitch2ID"; }
		public static String Condition2ValueInputName() { return "numericUpDownCondition2ConditionValue"; }
		public static String Condition2ValueMember() { return "conditionSwitch2Value"; }
		public static String ConditionBooleanCheckBoxName() { return "checkBoxCondition1ConditionBoolean"; }
		public static String ConditionBooleanComboBoxName() { return "comboBoxCondition1ConditionBoolean"; }
		public static String ConditionBooleanEnabledMember() { return "conditionSelfSwitch"; }
		public static String ConditionBooleanItem1() { return "comboBoxCondition1ConditionBoolean.Items"; }
		public static String ConditionBooleanItem2() { return "comboBoxCondition1ConditionBoolean.Items1"; }
		public static String ConditionBooleanItem3() { return "comboBoxCondition1ConditionBoolean.Items2"; }
		public static String ConditionBooleanItem4() { return "comboBoxCondition1ConditionBoolean.Items3"; }
		public static String ConditionBooleanMember() { return "conditionSelfSwitchID"; }
		public static String CustomMoveComboBoxName() { return "eventHandlingComboBoxCustomMove"; }
		public static String CustomMoveItem1() { return "eventHandlingComboBoxCustomMove.Items"; }
		public static String CustomMoveItem2() { return "eventHandlingComboBoxCustomMove.Items1"; }
		public static String CustomMoveItem3() { return "eventHandlingComboBoxCustomMove.Items2"; }
		public static String CustomMoveItem4() { return "eventHandlingComboBoxCustomMove.Items3"; }
		public static String CustomMoveMember() { return "moveStyle"; }
		public static String EventOptionMember() { return "enableTouch"; }
		public static String ExtraOptionMember() { return "fixedDirection"; }
		public static String FatigueButtonName() { return "buttonFatigue"; }
		public static String FgmCategory() { return "SE"; }
		public static String FgmNameKey() { return "seID"; }
		public static String FindPageName() { return "tabPageFind"; }
		public static String FindResultPanelName() { return "flowLayoutPanel35"; }
		public static String FindTextBoxName() { return "textBox_find"; }
		public static String FlashButtonName() { return "buttonFlash"; }
		public static String FormName() { return "EventCommandDialog"; }
		public static String GotoLabelButtonName() { return "buttonGotoLabel"; }
		public static String HideByPictureCheckBoxName() { return "checkBoxOptionHideByPicture"; }
		public static String HideByPictureMember() { return "static"; }
		public static String HidePictureButtonName() { return "buttonHidePicture"; }
		public static String IfButtonName() { return "buttonIf"; }
		public static String Label10Name() { return "label10"; }
		public static String Label12Name() { return "label12"; }
		public static String Label18Name() { return "label18"; }
		public static String Label19Name() { return "label19"; }
		public static String Label29Name() { return "label29"; }
		public static String Label7Name() { return "label7"; }
		public static String LabelButtonName() { return "buttonLabel"; }
		public static String LoseExpButtonName() { return "buttonLoseExp"; }
		public static String LoseGoldButtonName() { return "buttonLoseGold"; }
		public static String LoseItemButtonName() { return "buttonLoseItem"; }
		public static String MapPanelName() { return "mapPanel"; }
		public static String MapTreeName() { return "mapTree"; }
		public static String MapsRootText() { return "Maps"; }
		public static String MeCategory() { return "BGS"; }
		public static String MoveFrequencyComboBoxName() { return "comboBoxMoveFrequency"; }
		public static String MoveFrequencyItem1() { return "comboBoxMoveFrequency.Items"; }
		public static String MoveFrequencyItem2() { return "comboBoxMoveFrequency.Items1"; }
		public static String MoveFrequencyItem3() { return "comboBoxMoveFrequency.Items2"; }
		public static String MoveFrequencyItem4() { return "comboBoxMoveFrequency.Items3"; }
		public static String MoveFrequencyItem5() { return "comboBoxMoveFrequency.Items4"; }
		public static String MoveFrequencyItem6() { return "comboBoxMoveFrequency.Items5"; }
		public static String MoveFrequencyMember() { return "moveFrequency"; }
		public static String MoveGroupBoxName() { return "groupBox6"; }
		public static String MoveModeComboBoxName() { return "comboBoxMoveMode"; }
		public static String MoveModeItem1() { return "comboBoxMoveMode.Items"; }
		public static String MoveModeItem2() { return "comboBoxMoveMode.Items1"; }
		public static String MoveModeItem3() { return "comboBoxMoveMode.Items2"; }
		public static String MoveModeItem4() { return "comboBoxMoveMode.Items3"; }
		public static String MoveModeItem5() { return "comboBoxMoveMode.Items4"; }
		public static String MoveModeItem6() { return "comboBoxMoveMode.Items5"; }
		public static String MoveModeMember() { return "moveSpeed"; }
		public static String MovePathButtonName() { return "buttonMovePath"; }
		public static String MovePictureButtonName() { return "buttonMovePicture"; }
		public static String MoveRouteButtonName() { return "buttonSetMoveRoutePath"; }
		public static String NewEventNameFormat() { return "EV{0:000}"; }
		public static String NumericBindingProperty() { return "Value"; }
		public static String OptionCheckBoxName() { return "checkBoxOption"; }
		public static String OptionsGroupBoxName() { return "groupBox5"; }
		public static String Page1Name() { return "tabPage1"; }
		public static String Page2Name() { return "tabPage2"; }
		public static String Page3Name() { return "tabPage3"; }
		public static String Page4Name() { return "tabPage4"; }
		public static String Page5Name() { return "tabPage5"; }
		public static String PageAddButtonName() { return "buttonPageAdd"; }
		public static String PageCopyButtonName() { return "buttonPageCopy"; }
		public static String PageDeleteButtonName() { return "buttonPageDelete"; }
		public static String PageTabPrefix() { return "Page "; }
		public static String Panel1Name() { return "flowLayoutPanel1"; }
		public static String Panel2Name() { return "flowLayoutPanel2"; }
		public static String Panel3Name() { return "flowLayoutPanel3"; }
		public static String Panel4Name() { return "flowLayoutPanel4"; }
		public static String Panel5Name() { return "flowLayoutPanel5"; }
		public static String PanelName() { return "tab"; }
		public static String PenetrateCheckBoxName() { return "checkBoxOptionPenetrate"; }
		public static String PenetrateMember() { return "collision"; }
		public static String PetUnregisterButtonName() { return "buttonPetUnregister"; }
		public static String PictureBoxName() { return "pictureBoxEx"; }
		public static String PositionLabelName() { return "positionLabel"; }
		public static String RadioButton1Name() { return "radioButton1"; }
		public static String RadioButton1Tag() { return "2"; }
		public static String RadioButton2Name() { return "radioButton2"; }
		public static String RadioButton2Tag() { return "3"; }
		public static String RadioButton3Name() { return "radioButton3"; }
		public static String RadioButton3Tag() { return "1"; }
		public static String RadioButton4Name() { return "radioButton4"; }
		public static String RadioButton5Name() { return "radioButton5"; }
		public static String RadioButton5Tag() { return "5"; }
		public static String RadioButtonGroupName() { return "radioButtonGroup"; }
		public static String RadioGroupBindingProperty() { return "Selected"; }
		public static String RadioGroupMember() { return "startCondition"; }
		public static String RemoveSkillButtonName() { return "buttonRemoveSkill"; }
		public static String RotatePictureButtonName() { return "buttonRotatePicture"; }
		public static String SayButtonName() { return "buttonSay"; }
		public static String ScriptButtonName() { return "buttonScript"; }
		public static String SeCategory() { return "ME"; }
		public static String SeNameKey() { return "meID"; }
		public static String SelectImageTitle() { return "Characters"; }
		public static String SelectItemButtonName() { return "buttonSelectItem"; }
		public static String SelectVariableItemButtonName() { return "buttonSelectVariableItem"; }
		public static String SelectionButtonName() { return "buttonSelection"; }
		public static String SetBgmButtonName() { return "buttonSetBgm"; }
		public static String SetCharacterButtonName() { return "buttonSetCharacter"; }
		public static String SetClanRankingButtonName() { return "buttonSetClanRanking"; }
		public static String SetFgmButtonName() { return "buttonSetFgm"; }
		public static String SetFieldVariableButtonName() { return "buttonSetFieldVariable"; }
		public static String SetFogButtonName() { return "buttonSetFog"; }
		public static String SetHomePositionButtonName() { return "buttonSetHomePosition"; }
		public static String SetIntVariableButtonName() { return "buttonSetVariableInt"; }
		public static String SetItemLevelButtonName() { return "buttonSetItemLevel"; }
		public static String SetJobButtonName() { return "buttonSetJob"; }
		public static String SetMeButtonName() { return "buttonSetMe"; }
		public static String SetNumberVariableButtonName() { return "buttonSetVariableNumber"; }
		public static String SetOptionsButtonName() { return "buttonSetOptions"; }
		public static String SetQuickSlotButtonName() { return "buttonSetQuickSlot"; }
		public static String SetRankingButtonName() { return "buttonSetRanking"; }
		public static String SetSeButtonName() { return "buttonSetSe"; }
		public static String SetSelfSwitchButtonName() { return "buttonSetSelfSwitch"; }
		public static String SetSkillLevelButtonName() { return "buttonSetSkillLevel"; }
		public static String SetTeamTagButtonName() { return "buttonSetTeamTag"; }
		public static String SetTextVariableButtonName() { return "buttonSetVariableText"; }
		public static String SetTimerButtonName() { return "buttonSetTimer"; }
		public static String SetVariableButtonName() { return "buttonSetVariable"; }
		public static String SetWeatherButtonName() { return "buttonSetWeather"; }
		public static String SetWorldVariableButtonName() { return "buttonSetWorldVariable"; }
		public static String ShakeButtonName() { return "buttonShake"; }
		public static String ShopButtonName() { return "buttonShop"; }
		public static String ShowAnimationButtonName() { return "buttonShowAnimation"; }
		public static String ShowCenterLabelButtonName() { return "buttonShowCenterLabel"; }
		public static String ShowClanRankingsButtonName() { return "buttonShowClanRankings"; }
		public static String ShowControllerButtonName() { return "buttonShowController"; }
		public static String ShowEmoticonButtonName() { return "buttonShowEmoticon"; }
		public static String ShowNumberInputButtonName() { return "buttonShowNumberInput"; }
		public static String ShowPictureButtonName() { return "buttonShowPicture"; }
		public static String ShowRankingsButtonName() { return "buttonShowRankings"; }
		public static String ShowSpriteButtonName() { return "buttonShowSprite"; }
		public static String ShowStorageButtonName() { return "buttonShowStorage"; }
		public static String ShowUIButtonName() { return "buttonShowUI"; }
		public static String SkillCommandButtonName() { return "buttonSkillCommand"; }
		public static String SpawnMonsterButtonName() { return "buttonSpawnMonster"; }
		public static String SpawnPetButtonName() { return "buttonSpawnPet"; }
		public static String SpriteFileNameMember() { return "memo"; }
		public static String SpriteFileNameTextBoxName() { return "textBoxSpriteUIFileName"; }
		public static String SpriteResourceType() { return "Pictures"; }
		public static String StopEventCheckBoxName() { return "checkBoxOptionStopEvent"; }
		public static String StopEventMember() { return "idleAction"; }
		public static String TeleportButtonName() { return "buttonTeleport"; }
		public static String TeleportToPositionButtonName() { return "buttonTeleportToPosition"; }
		public static String TextBoxBindingProperty() { return "Text"; }
		public static String TitlePositionFormat() { return " ({0}, {1})"; }
		public static String ToneButtonName() { return "buttonTone"; }
		public static String TransparentKey() { return "pictureID"; }
		public static String UseCouponButtonName() { return "buttonUseCoupon"; }
		public static String UseCubeButtonName() { return "buttonUseCube"; }
		public static String ValueSourceButtonName() { return "buttonValueSource"; }
		public static String WaitButtonName() { return "buttonWait"; }
		public static String WalkActionCheckBoxName() { return "checkBoxOptionWalkAction"; }
		public static String WalkActionMember() { return "walkAction"; }
		public static String WorldConditionCheckBoxName() { return "checkBoxWorldFlagEnabled"; }
		public static String WorldConditionComboBoxName() { return "comboBoxConditionWorldFlag"; }
		public static String WorldConditionEnabledMember() { return "conditionWorldSwitch1"; }
		public static String WorldConditionSwitchMember() { return "conditionWorldSwitch1ID"; }
		public static String WorldConditionValueInputName() { return "numericUpDownConditionWorldValue"; }
		public static String WorldConditionValueMember() { return "conditionWorldSwitch1Value"; }
		public static String Zoom100ButtonName() { return "zoom100Button"; }
		public static String Zoom25ButtonName() { return "zoom25Button"; }
		public static String Zoom50ButtonName() { return "zoom50Button"; }
		public static String muq() { return "seID"; }
		public static String mze() { return "+"; }
		public static String mzg() { return "(None)"; }
		public static String mzn() { return "#{0:000}:"; }
		public static String mzo() { return "-"; }
		public static String mzp() { return "A"; }
		public static String mzq() { return "C"; }
		public static String mzr() { return "D"; }
		public static String mzs() { return "addSkill"; }
		public static String mzt() { return "removeSkill"; }
		public static String mzu() { return "healHP"; }
		public static String mzv() { return "healMP"; }
		public static String mzw() { return "addStatus"; }
		public static String mzx() { return "removeStatus"; }
		public static String mzy() { return "whenUsing"; }
		public static String mzz() { return "whenUnequip"; }
		public static String naa() { return "whenDead"; }
		public static String nab() { return "limitLevel"; }
		public static String nac() { return "whenUsingScript"; }
		public static String nad() { return "whenUnequipScript"; }
		public static String nae() { return "whenDeadScript"; }
		public static String naf() { return "percent"; }
		public static String nag() { return "[Item +{0}] "; }
		public static String nah() { return " {0}{1:n0}%"; }
		public static String nai() { return " *{0:n0}%"; }
		public static String naj() { return " {0}{1:n0}"; }
		public static String nak() { return " *{0:n0}"; }
		public static String nal() { return "addSkillID"; }
		public static String nam() { return "removeSkillID"; }
		public static String nan() { return "healHPMethod"; }
		public static String nao() { return "healHPAmount0"; }
		public static String nap() { return "healHPAmount1"; }
		public static String naq() { return "healMPMethod"; }
		public static String nar() { return "healMPAmount0"; }
		public static String nas() { return "healMPAmount1"; }
		public static String nat() { return "addStatusID"; }
		public static String nau() { return "addStatusPercent"; }
		public static String nav() { return "removeStatusID"; }
		public static String naw() { return "removeStatusPercent"; }
		public static String nax() { return "whenUsingID"; }
		public static String nay() { return "whenUsingScriptClient"; }
		public static String naz() { return "whenUnequipID"; }
		public static String nba() { return "whenUnequipScriptClient"; }
		public static String nbb() { return "whenDeadID"; }
		public static String nbc() { return "whenDeadScriptClient"; }
		public static String nbd() { return "itemTypeName"; }
		public static String nbe() { return "{0} ~ {1}"; }
		public static String nbf() { return "maxLength"; }
		public static String nbg() { return "// {0}"; }
		public static String nbh() { return " {0} {2} {1}"; }
		public static String nbi() { return " {0} is {1}"; }
		public static String nbj() { return "OFF"; }
		public static String nbk() { return "ON"; }
		public static String nbl() { return "less"; }
		public static String nbm() { return "much"; }
		public static String nbo() { return "positionType"; }
		public static String nbp() { return "({0}, {1})"; }
		public static String nbq() { return "intense"; }
		public static String nbr() { return "speed"; }
		public static String nbs() { return "+="; }
		public static String nbt() { return "-="; }
		public static String nbu() { return "*="; }
		public static String nbv() { return "/="; }
		public static String nbw() { return "%="; }
		public static String nbx() { return " #"; }
		public static String nby() { return " ({0} ~ {1})"; }
		public static String nbz() { return "X"; }
		public static String nca() { return "Y"; }
		public static String ncb() { return "ID"; }
		public static String ncc() { return "#"; }
		public static String ncd() { return "("; }
		public static String nce() { return "None"; }
		public static String ncf() { return ") : "; }
		public static String ncg() { return "pictureID"; }
		public static String nch() { return " Anchor : {0}"; }
		public static String nci() { return "anchor"; }
		public static String ncj() { return "meID"; }
		public static String ncl() { return ", "; }
		public static String ncm() { return "pathCount"; }
		public static String ncn() { return "E"; }
		public static String nco() { return "F"; }
		public static String ncp() { return "G"; }
		public static String ncq() { return "H"; }
		public static String ncr() { return " : {1}"; }
		public static String ncs() { return "Set Fatigue"; }
		public static String nct() { return "UI"; }
		public static String nde() { return " ("; }
		public static String ndf() { return "movementType"; }
		public static String ndg() { return "{0}, {1}: {2}"; }
		public static String ndh() { return "smoothMoveScale"; }
		public static String ndi() { return ")"; }
		public static String ndj() { return "{0}: {1}"; }
		public static String ndk() { return "orthographic"; }
	}
}
