/*
 * Builds the ground scene's whole UI in code, under one canvas. BuildUI makes the canvas and
 * UIManager, then makes every panel hidden through UiPanel. It then fills each panel with buttons,
 * texts, images and component references, handing the larger panels to UiGamePanel, UiLevelPanel,
 * UiSettlePanel and UiShops. The small builders (UiGo, UiTxt, UiBtn, UiToggle, UiNotch, UiPages,
 * UiTip) give every element the same makeup. The static uiCanvas is the parent they share, so it
 * must be set before UiPanel, UiGold or UiTips runs. The order in which children are created is
 * the sibling order that the later steps depend on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using B = Build;

// The ground scene's UI: the canvas with UIManager and every panel, the tip panel and the gold counter, wired as the
// Inspector would. Buttons are named after the method they call; panel switches are named Btn_Go_<panel>.
public static partial class GroundScene
{
	/// <summary>
	/// Set once near the top of BuildUI; UiPanel, UiGold and UiTips read it as their parent, so
	/// calling them before that would pass a null parent.
	/// </summary>
	static Transform uiCanvas;

	static void BuildUI ()
	{
		GameObject canvas = B.Go ("Canvas", null, true);
		((RectTransform)canvas.transform).sizeDelta = new Vector2 (750, 1334);
		// Stored before any UiPanel call, because every panel below is parented to it.
		uiCanvas = canvas.transform;
		canvas.AddComponent<Canvas> ();
		UIManager ui = canvas.AddComponent<UIManager> ();
		canvas.AddComponent<ExitButtonControll> ();
		// Each font is a new Font with only its name set; nothing here gives it font data.
		ui.fontE = new Font { name = "fontE" };
		ui.fontC = new Font { name = "fontC" };
		ui.fontN = new Font { name = "fontN" };

		// Panels in sibling order (MainPanel first: the manager's first panel); all start hidden, UIManager opens MainPanel.
		MainPanel main = UiPanel<MainPanel> ("MainPanel");
		// Each UiPanel call appends the next child of the canvas, so the order of these lines is
		// the panels' sibling order; moving a line changes the list that AddPanels builds at the
		// end.
		GamePanel game = UiPanel<GamePanel> ("GamePanel");
		LevelPanel level = UiPanel<LevelPanel> ("LevelPanel");
		SettlePanel settle = UiPanel<SettlePanel> ("SettlePanel");
		SelectPanel select = UiPanel<SelectPanel> ("SelectPanel");
		Shop_GroundPanel shopGround = UiPanel<Shop_GroundPanel> ("Shop_GroundPanel");
		Shop_PlayerPanel shopPlayer = UiPanel<Shop_PlayerPanel> ("Shop_PlayerPanel");
		Shop_TrickPanel shopTrick = UiPanel<Shop_TrickPanel> ("Shop_TrickPanel");
		EditorPanel editor = UiPanel<EditorPanel> ("EditorPanel");
		SpinPanel spin = UiPanel<SpinPanel> ("SpinPanel");
		// Made after the panels but before they are filled, so its one ShowGold can be handed to
		// the select, game and editor panels below.
		ShowGold gold = UiGold ();
		// UiTips returns the TipPanel with its four pop-ups already built; it comes after the gold
		// counter in sibling order.
		ui.tipPanel = UiTips ();

		// Returns a new closure for each panel, so every switch button captures its own target,
		// and all panel switches go through Btn_GoPanelWithBack.
		UnityAction go (BasePanel p) { return () => ui.Btn_GoPanelWithBack (p); }

		// Main menu.
		main.gameObject.AddComponent<Animator> ().AddState ("fadeIn", "", 0.3f);
		main.gameObject.AddComponent<PanelAnimatorControll> ();
		// The image that Chinese mode swaps.
		main.changeImages.Add (B.Img ("Title", main.transform, B.Sprite ("Title")));
		// Added in step with changeImages just above, so both lists hold one entry each.
		main.changeSrpite.Add (B.Sprite ("MainPanel.changeSrpite 0"));
		Button play = UiBtn ("Btn_Play", main.transform, main.Btn_Play);
		UIHeartBeat beat = play.gameObject.AddComponent<UIHeartBeat> ();
		beat.scale = 1.1f;
		beat.circleTime = 0.5f;
		Button challenge = UiBtn ("Btn_PlaySeconModel", main.transform, main.Btn_PlaySeconModel);
		challenge.gameObject.AddComponent<UIFXCtrl> ().FX = UIFXCtrl.FXType.zoom;
		// BottomBar is only a container; the buttons below are parented to it rather than to the
		// panel.
		Transform bar = UiGo ("BottomBar", main.transform).transform;
		bar.gameObject.AddComponent<UI_ViewFit_AmobBar> ();
		// These buttons get two listeners: first the panel switch passed to UiBtn, then
		// MainPanel's own handler, which is added second and so runs after the switch.
		UiBtn ("Btn_Go_Shop_GroundPanel", bar, go (shopGround)).onClick.AddListener (main.Btn_SelectGround);
		UiBtn ("Btn_Go_Shop_PlayerPanel", bar, go (shopPlayer)).onClick.AddListener (main.Btn_SelectPlayer);
		UiBtn ("Btn_Go_SelectPanel", bar, go (select)).onClick.AddListener (main.Btn_Select);
		// The spin button only switches panel; it has no MainPanel handler.
		UiBtn ("Btn_Go_SpinPanel", bar, go (spin));
		// GoEditor calls MainPanel directly with no go(...) switch, so any change of panel is left
		// to that method.
		UiBtn ("GoEditor", bar, main.GoEditor);
		// ShowExit is built as an exit button (true) and then given its notch pair.
		UiNotch (main, UiBtn ("ShowExit", main.transform, main.ShowExit, true));
		// The exit dialog is filled first and hidden last; its buttons stay active themselves, so
		// showing exitPanel shows them too.
		main.exitPanel = UiGo ("ExitPanel", main.transform);
		UiBtn ("GameExit", main.exitPanel.transform, main.GameExit);
		UiBtn ("HideExit", main.exitPanel.transform, main.HideExit, true);
		main.exitPanel.SetActive (false);

		// The shop switches are built from go here because go is local to BuildUI and UiGamePanel
		// cannot reach it.
		UiGamePanel (game, gold, go (shopPlayer), go (shopTrick));
		UiLevelPanel (level);
		UiSettlePanel (settle);

		// Settings.
		select.gold = gold.gameObject;
		select.On = B.Sprite ("On");
		select.Off = B.Sprite ("Off");
		select.On_C = B.Sprite ("On_C");
		select.Off_C = B.Sprite ("Off_C");
		// Six toggles named Toggle_ plus the enum name, such as Toggle_Music; UiToggle gives each
		// one no click listener of its own.
		foreach (SelectName n in new[] { SelectName.Music, SelectName.SoundFx, SelectName.Announcer, SelectName.JumpResult, SelectName.HighDetail, SelectName.Continue })
			UiToggle<SelectIterm> ("Toggle_" + n, select.transform, n);
		UiNotch (select, UiBtn ("Btn_Back", select.transform, select.Btn_Back, true));

		UiShops (shopGround, shopPlayer, shopTrick);

		// Editor panel (debug).
		editor.Gold = gold;
		// Each label is a "Text" child made under the button's own transform, so it sits inside
		// the button it describes.
		editor.CleatData_Text = UiTxt ("Text", UiBtn ("ClearData", editor.transform, editor.ClearData).transform);
		UiBtn ("AddCoin", editor.transform, editor.AddCoin);
		editor.GameLanguage_Text = UiTxt ("Text", UiBtn ("ChangeLanguage", editor.transform, editor.ChangeLanguage).transform);
		editor.RealTimeLanguageCheck_Text = UiTxt ("Text", UiBtn ("ChangeRealTimeLanguageCheck", editor.transform, editor.ChangeRealTimeLanguageCheck).transform);
		editor.UnLocklevel_Text = UiTxt ("Text", UiBtn ("UnLockAllLevel", editor.transform, editor.UnLockAllLevel).transform);
		editor.UnLockIterm_Text = UiTxt ("Text", UiBtn ("UnLockIterm", editor.transform, editor.UnLockIterm).transform);
		B.Add<ScreenTest> ("ScreenTest", editor.transform, true).gameObject.AddComponent<UI_JudgeInShowRect> (); // logs every frame while the editor panel is open
		// The scene helpers and the editor scripts, as the Inspector's buttons call them with their arguments.
		UiBtn ("OpenScene GameScene_Desert", editor.transform, () => GameSceneManager.instance.OpenScene ("GameScene_Desert"));
		// The lambdas read GameSceneManager.instance when clicked, but the method group on the
		// next line reads it now, so an instance must exist when BuildUI runs.
		UiBtn ("OpenScene 1 false", editor.transform, () => GameSceneManager.instance.OpenScene (1, false));
		UiBtn ("ReloadScene", editor.transform, GameSceneManager.instance.ReloadScene);
		// The button is built with no action, and the component is added afterwards, so that the
		// lambda can capture it and pass the fixed scene name.
		InterimSceneOpenScene interim = UiBtn ("LoadNextScene GameScene_SeaPort", editor.transform, null).gameObject.AddComponent<InterimSceneOpenScene> ();
		interim.GetComponent<Button> ().onClick.AddListener (() => interim.LoadNextScene ("GameScene_SeaPort"));
		// FindObjectOfType runs during BuildUI and binds each method group to the object found
		// then; these objects must already be in the scene, or creating the delegate throws.
		UiBtn ("ClearV", editor.transform, UnityEngine.Object.FindObjectOfType<GameControllEditor> ().ClearV);
		UiBtn ("creatPos", editor.transform, UnityEngine.Object.FindObjectOfType<CreatPos> ().creatPos);
		UiBtn ("DataControll.ClearData", editor.transform, UnityEngine.Object.FindObjectOfType<DataControll> ().ClearData);
		UiBtn ("Btn_Back", editor.transform, editor.Btn_Back, true);

		// Spin panel.
		spin.costGoldTxt = UiTxt ("CostGold", spin.transform);
		// The spin and back buttons go straight to SpinPanel methods.
		UiBtn ("Btn_Spin", spin.transform, spin.Btn_Spin);
		UiBtn ("Btn_Back", spin.transform, spin.Btn_Back, true);

		// Gold counter and tips sit above the panels.
		gold.transform.SetAsLastSibling ();
		// This is called after the gold counter's move, so the tip panel ends as the last child
		// and draws over the counter as well.
		ui.tipPanel.transform.SetAsLastSibling ();
		// The Inspector's panel list: every panel, in sibling order.
		ui.AddPanels ();
	}

	/// <summary>
	/// Fills the game panel: two result banners, the normal and challenge mode groups, the chained
	/// help tips and the pause dialog; most groups are hidden once built, and NormalMode is left
	/// active.
	/// </summary>
	static void UiGamePanel (GamePanel game, ShowGold gold, UnityAction goShopPlayer, UnityAction goShopTrick)
	{
		Transform t = game.transform;
		game.Gold = gold.gameObject;
		// The plain and _C lists are built with the same count, 11.
		game.resultSprites = new List<Sprite> (B.Blanks<Sprite> ("resultSprites", 11));
		game.resultSprites_C = new List<Sprite> (B.Blanks<Sprite> ("resultSprites_C", 11));

		// Result banners.
		UI_DoTween_JumpResulte_Succeess ok = B.Add<UI_DoTween_JumpResulte_Succeess> ("JumpResult_Success", t, true);
		// GamePanel keeps the banner group and its image, and the tween component is given that
		// same image's rectTransform, so both refer to one object.
		game.jumpResultGroup_Success = ok.gameObject;
		game.jumpResult_Success = B.Img ("JumpResult_Img", ok.transform);
		ok.JumpResult_Img = game.jumpResult_Success.rectTransform;
		// The two score texts are parented to this container, which the success banner's component
		// holds as JumpResult_Score.
		ok.JumpResult_Score = (RectTransform)UiGo ("JumpResult_Score", ok.transform).transform;
		game.jumpSult_jumpScore_Entry = UiTxt ("Score_Entry", ok.JumpResult_Score);
		game.jumpSult_jumpScore_Flips = UiTxt ("Score_Flips", ok.JumpResult_Score);
		// Hidden only after its children are built.
		ok.gameObject.SetActive (false);

		UI_DoTween_JumpResulte_Faile bad = B.Add<UI_DoTween_JumpResulte_Faile> ("JumpResult_Faile", t, true);
		game.jumpResultGroup_Faile = bad.gameObject;
		game.jumpResult_Faile = B.Img ("JumpResult_Faile_Img", bad.transform);
		// As with the success banner, the panel's image and the component's rect are one object.
		bad.jumpResult_Faile_Img = game.jumpResult_Faile.rectTransform;
		bad.jumpResult_Success_Top = B.Img ("JumpResult_Top", bad.transform, B.Sprite ("JumpResult_Top")).rectTransform;
		// helpTip is a child of the fail banner, so it can only be seen while that banner is
		// active.
		game.helpTip = UiTxt ("HelpTip", bad.transform);
		bad.gameObject.SetActive (false);

		// Normal mode: the jump summary shown between jumps, with the shops for diver and trick.
		UI_NormalMode normal = B.Add<UI_NormalMode> ("NormalMode", t, true);
		game.NormalMode = normal.gameObject;
		// Parallel arrays: for i = 1 the loop makes Label_Height showing "Height" in changeText
		// and adds "高度" at the same index of changString_C, so both lists keep equal length.
		string[] labels = { "Jump", "Height", "Flips", "Coins" }, labelsC = { "跳跃", "高度", "翻转", "金币" };
		for (int i = 0; i < labels.Length; i++) {
			game.changeText.Add (UiTxt ("Label_" + labels [i], normal.transform, labels [i]));
			game.changString_C.Add (labelsC [i]);
		}
		// The four value texts are separate from the labels above and are held by UI_NormalMode,
		// not GamePanel.
		normal.text_jumpTime = UiTxt ("JumpTime", normal.transform);
		normal.text_jumpHeight = UiTxt ("JumpHeight", normal.transform);
		normal.text_totalFlips = UiTxt ("TotalFlips", normal.transform);
		normal.text_getCoin = UiTxt ("GetCoin", normal.transform);
		// The shop switches built by BuildUI, so these buttons open the shops through
		// Btn_GoPanelWithBack.
		UiBtn ("Btn_Go_Shop_PlayerPanel", normal.transform, goShopPlayer);
		UiBtn ("Btn_Go_Shop_TrickPanel", normal.transform, goShopTrick);

		// Challenge mode: the level's targets.
		UI_ChallengeControll challenge = B.Add<UI_ChallengeControll> ("ChallengeMode", t, true);
		game.ChallengeMode = challenge.gameObject;
		// SelectObj and PlayObjt each get exactly one image object.
		challenge.SelectObj.Add (B.Img ("Challenge_Prepare", challenge.transform, B.Sprite ("Challenge_Prepare")).gameObject);
		challenge.PlayObjt.Add (B.Img ("Challenge_Play", challenge.transform, B.Sprite ("Challenge_Play")).gameObject);
		UI_LevelTargets targets = B.Add<UI_LevelTargets> ("LevelTargets", challenge.transform, true);
		targets.finishSprite = B.Sprite ("finishSprite");
		targets.unFinishSprite = B.Sprite ("unFinishSprite");
		// Three rows, Target_0 to Target_2, each a UI_Target holding a Star image and a
		// TargetText.
		for (int i = 0; i < 3; i++) {
			UI_Target row = B.Add<UI_Target> ("Target_" + i, targets.transform, true);
			row.star = B.Img ("Star", row.transform);
			row.targetText = UiTxt ("TargetText", row.transform);
		}
		// Only the challenge group is hidden here; NormalMode is never deactivated in this method.
		challenge.gameObject.SetActive (false);

		// First-play help: six tips in order.
		UI_Help help = B.Add<UI_Help> ("Help", t, true);
		game.help = help;
		// The array order is the chain order set up in the loop below.
		UI_HelpIterm[] tips = {
			B.Add<UI_Help_One> ("UI_Help_One", help.transform, true),
			B.Add<UI_HelpIterm_TipTow> ("UI_HelpIterm_TipTow", help.transform, true),
			B.Add<UI_HelpIterm_TipTree> ("UI_HelpIterm_TipTree", help.transform, true),
			B.Add<UI_HelpIterm_Four> ("UI_HelpIterm_Four", help.transform, true),
			B.Add<UI_HelpIterm_Five> ("UI_HelpIterm_Five", help.transform, true),
			B.Add<UI_HelpIterm_Six> ("UI_HelpIterm_Six", help.transform, true),
		};
		// Both sprite arrays are sized to tips.Length, six, so index i serves tip i in each.
		Sprite[] english = B.Blanks<Sprite> ("UI_E", tips.Length), chinese = B.Blanks<Sprite> ("UI_C", tips.Length);
		for (int i = 0; i < tips.Length; i++) {
			Image img = tips [i].GetComponent<Image> ();
			// Each tip's Image starts with its _C sprite and disabled, while the UI_E sprite is
			// stored on the tip component.
			img.sprite = chinese [i];
			img.enabled = false;
			tips [i].UI_E = english [i];
			tips [i].ShowTime = 2f;
			// Links the tips into a chain: for i = 0 the next is UI_HelpIterm_TipTow, and for i =
			// 5 the next index 6 is past the end, so the last tip gets null.
			tips [i].nextTip = i + 1 < tips.Length ? tips [i + 1] : null;
			help.tips.Add (tips [i]);
		}
		((UI_HelpIterm_TipTree)tips [2]).moveTime = 1f;

		// Pause button and the exit dialog.
		game.exitButton = UiBtn ("Btn_Exit", t, game.Btn_Exit, true);
		UiNotch (game, game.exitButton);
		game.Exit = UiGo ("Exit", t);
		Transform exit = game.Exit.transform;
		// These two bind to the same Music and SoundFx settings as the select panel's toggles.
		game.musicButton1 = UiToggle<GameMusicEffect> ("Toggle_Music", exit, SelectName.Music);
		game.musicButton2 = UiToggle<GameMusicEffect> ("Toggle_SoundFx", exit, SelectName.SoundFx);
		// Loops over a two-item array so both toggles get the same on and off sprites.
		foreach (GameMusicEffect m in new[] { game.musicButton1, game.musicButton2 }) {
			m.on = B.Sprite ("on");
			m.off = B.Sprite ("off");
		}
		game.helpBtn = UiBtn ("Btn_Exit_Help", exit, game.Btn_Exit_Help).gameObject;
		// The sprite goes onto the Image that UiBtn already added.
		game.helpBtn.GetComponent<Image> ().sprite = B.Sprite ("helpBtn");
		UiBtn ("Btn_Exit_Sure", exit, game.Btn_Exit_Sure);
		UiBtn ("Btn_Exit_Cancel", exit, game.Btn_Exit_Cancel, true);
		// The dialog is hidden after all its children exist.
		game.Exit.SetActive (false);
	}

	static void UiLevelPanel (LevelPanel level)
	{
		UiNotch (level, UiBtn ("Btn_Back", level.transform, level.Btn_Back, true));
		GameObject grid = UiGo ("Grid", level.transform);
		((RectTransform)grid.transform).sizeDelta = new Vector2 (640, 1000);
		GridLayoutGroup layout = grid.AddComponent<GridLayoutGroup> ();
		layout.cellSize = new Vector2 (130, 130);
		layout.spacing = new Vector2 (20, 20);
		layout.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
		// The creater gets the coming-soon sprites and, below, the cell template.
		UI_Level_ItermCreater creater = grid.AddComponent<UI_Level_ItermCreater> ();
		creater.itermComingSoon = B.Sprite ("itermComingSoon");
		creater.itermComingSoon_C = B.Sprite ("itermComingSoon_C");

		// The cell prefab: a UI root kept under a prefab holder, so copies are UI objects.
		Transform holder = GameObject.CreatePrefab ("UI Prefabs").transform;
		// The cell is not placed in the grid; it only reaches the creater as itermPrefab.
		UI_LevelIterm cell = B.Add<UI_LevelIterm> ("UI_LevelIterm", holder, true);
		// Bg is an Image on the cell's own root object.
		cell.Bg = cell.gameObject.AddComponent<Image> ();
		cell.levelIndex_Text = UiTxt ("LevelIndex", cell.transform);
		// NBG and GBG lists are built with the same count, 5.
		cell.NBG_Sprites = new List<Sprite> (B.Blanks<Sprite> ("NBG_Sprites", 5));
		cell.GBG_Sprites = new List<Sprite> (B.Blanks<Sprite> ("GBG_Sprites", 5));
		// An opaque yellow: full red, 0.85 green, 0.2 blue, alpha 1.
		cell.textColor = new Color (1f, 0.85f, 0.2f, 1f);
		creater.itermPrefab = cell.gameObject;
	}

	/// <summary>
	/// Builds two score panels, normal and challenge, both hidden, plus the restart and main-menu
	/// buttons on the settle panel itself, which stay visible whichever score panel is shown.
	/// </summary>
	static void UiSettlePanel (SettlePanel settle)
	{
		Transform t = settle.transform;
		settle.normalScorePanel = UiGo ("NormalScore", t);
		Transform n = settle.normalScorePanel.transform;
		settle.text_JumpTimes = UiTxt ("JumpTimes", n);
		settle.text_BestJumpTimes = UiTxt ("BestJumpTimes", n);
		settle.text_TotalFlips = UiTxt ("TotalFlips", n);
		settle.text_BestTotalFlips = UiTxt ("BestTotalFlips", n);
		// Four coin rows, an _E and a _C pair for each source; the fields hold the inner Value
		// texts.
		settle.text_CoinFromCollision_E = UiCoinRow ("CoinFromCollision_E", n);
		settle.text_CoinFromFlips_E = UiCoinRow ("CoinFromFlips_E", n);
		settle.text_CoinFromCollision_C = UiCoinRow ("CoinFromCollision_C", n);
		settle.text_CoinFromFlips_C = UiCoinRow ("CoinFromFlips_C", n);
		// Both score panels' Double buttons call the same Btn_Double, and only the normal one gets
		// the rock effect.
		settle.normalDoubleBtn = UiBtn ("Btn_Double", n, settle.Btn_Double).gameObject;
		settle.normalDoubleBtn.AddComponent<UIFXCtrl> ().FX = UIFXCtrl.FXType.rock;
		settle.normalScorePanel.SetActive (false);

		settle.chanllengeScorePanel = UiGo ("ChallengeScore", t);
		Transform c = settle.chanllengeScorePanel.transform;
		settle.tittle = B.Img ("Tittle", c);
		// Built with a count of 4 for the single tittle image.
		settle.tittleSprites = new List<Sprite> (B.Blanks<Sprite> ("tittleSprites", 4));
		UI_Settle_ChallengeScore_ShowTarget show = B.Add<UI_Settle_ChallengeScore_ShowTarget> ("ShowTarget", c, true);
		show.finishStar = B.Sprite ("finishStar");
		show.unFinishStar = B.Sprite ("unFinishStar");
		show.starPosX_E = -200;
		show.starPosX_C = -150;
		show.Pos_E = 40;
		show.Pos_C = 20;
		// Unlike the game panel's targets, these rows are plain objects; the star and text of row
		// i sit at index i of starUI and targetText.
		for (int i = 0; i < 3; i++) {
			Transform row = UiGo ("Target_" + i, show.transform).transform;
			show.starUI.Add (B.Img ("Star", row));
			show.targetText.Add (UiTxt ("TargetText", row));
		}
		settle.text_Ctextllenge_CoinFromCollision_E = UiCoinRow ("CoinFromCollision_E", c);
		settle.text_Ctextllenge_CoinFromFlips_E = UiCoinRow ("CoinFromFlips_E", c);
		settle.text_Ctextllenge_CoinFromCollision_C = UiCoinRow ("CoinFromCollision_C", c);
		settle.text_Ctextllenge_CoinFromFlips_C = UiCoinRow ("CoinFromFlips_C", c);
		settle.challengeDoubleBtn = UiBtn ("Btn_Double", c, settle.Btn_Double).gameObject;
		// NextButton and challengeDoubleBtn are stored as GameObjects, not Buttons.
		settle.NextButton = UiBtn ("Btn_NextClick", c, settle.Btn_NextClick).gameObject;
		UiBtn ("Btn_GoLevel", c, settle.Btn_GoLevel);
		settle.chanllengeScorePanel.SetActive (false);

		// Parented to the settle panel, outside both score panels.
		UiBtn ("Btn_Restart", t, settle.Btn_Restart);
		UiNotch (settle, UiBtn ("Btn_GoMain", t, settle.Btn_GoMain, true));
	}

	// A coin line: the text's parent is the row that the settle panel shows or hides by language.
	static Text UiCoinRow (string name, Transform parent)
	{
		// Returns the inner Value text; the row object is its parent transform.
		return UiTxt ("Value", UiGo (name, parent).transform);
	}

	/// <summary>
	/// Fills the three shops: grounds and divers as swipe pages from UiPages, tricks in a grid.
	/// Each item gets an id, item 0 is the default, and each click handler receives that item.
	/// </summary>
	static void UiShops (Shop_GroundPanel ground, Shop_PlayerPanel player, Shop_TrickPanel trick)
	{
		// Read once; Ground_Price is indexed 0 to 4 below, so it must hold at least five prices.
		ItermData data = ItermData.instance;

		// Grounds: five pages.
		ground.NameBarSprite_E = new List<Sprite> (B.Blanks<Sprite> ("NameBarSprite_E", 5));
		ground.NameBarSprite_C = new List<Sprite> (B.Blanks<Sprite> ("NameBarSprite_C", 5));
		Transform content = UiPages (ground.transform);
		List<Sprite> bgs = new List<Sprite> (B.Blanks<Sprite> ("BGSprites", 5));
		for (int i = 0; i < 5; i++) {
			Shop_Iterm_Ground item = B.Add<Shop_Iterm_Ground> ("Shop_Iterm_Ground_" + i, content, true);
			item.itermID = i;
			item.defultIterm = i == 0;
			item.price = data.Ground_Price [i];
			// One list object is shared by all five items, not copied.
			item.BGSprites = bgs;
			item.selectImg_Sprite = B.Sprite ("selectImg_Sprite");
			item.unSelectImg_Sprite = B.Sprite ("unSelectImg_Sprite");
			// item is declared inside the loop body, so each lambda captures its own item; a
			// variable declared outside the loop would make every button choose the last one.
			item.Bg = UiBtn ("Btn_Choose_" + i, item.transform, () => ground.Btn_Choose (item)).GetComponent<Image> ();
			item.goldbar = B.Img ("GoldBar", item.transform, B.Sprite ("goldbar"));
			// Both bar texts are children of their bars.
			item.goldBarText = UiTxt ("GoldBarText", item.goldbar.transform);
			item.nameBar = B.Img ("NameBar", item.transform);
			item.nameBarText = UiTxt ("NameBarText", item.nameBar.transform);
			// lockMask is kept as a GameObject, while selectImg is kept as an Image.
			item.lockMask = B.Img ("LockMask", item.transform, B.Sprite ("lockMask")).gameObject;
			item.selectImg = B.Img ("SelectImg", item.transform);
			item.recored = UiTxt ("Recored", item.transform);
		}
		UiNotch (ground, UiBtn ("Btn_Back", ground.transform, ground.Btn_Back, true));

		// Divers: three pages, each with its model (animated when it comes into view).
		Transform divers = UiPages (player.transform);
		for (int i = 0; i < 3; i++) {
			// The three divers follow the same id, default and per-iteration closure rules as the
			// grounds.
			Shop_Iterm_Player item = B.Add<Shop_Iterm_Player> ("Shop_Iterm_Player_" + i, divers, true);
			item.itermID = i;
			item.defultIterm = i == 0;
			item.lockSprite = B.Sprite ("lockSprite");
			item.unLockSprite = B.Sprite ("unLockSprite");
			item.unLockSprite_C = B.Sprite ("unLockSprite_C");
			item.chooseSprite = B.Sprite ("chooseSprite");
			item.chooseSprite_C = B.Sprite ("chooseSprite_C");
			// The sprite names carry the index, such as "introduction 0".
			item.introductionImg = B.Img ("Introduction", item.transform, B.Sprite ("introduction " + i));
			item.introductionSprite_C = B.Sprite ("introductionSprite_C " + i);
			item.Btn = UiBtn ("Btn_ItermClick_" + i, item.transform, () => player.Btn_ItermClick (item)).GetComponent<Image> ();
			// The price text is a child of the item's button.
			item.priceText = UiTxt ("PriceText", item.Btn.transform);
			// The model object is only built here; no item field refers to it.
			GameObject model = UiGo ("Model", item.transform);
			model.AddComponent<Animator> ().AddState ("ShopMove", "", 1f);
			model.AddComponent<SkinnedMeshRenderer> ();
		}
		UiNotch (player, UiBtn ("Btn_Back", player.transform, player.Btn_Back, true));

		// Tricks: eight in a grid.
		trick.unLockPreviewSprites_Player1 = new List<Sprite> (B.Blanks<Sprite> ("unLockPreviewSprites_Player1", 8));
		// Both preview lists are built with the count 8, matching the eight items.
		trick.lockPreviewSprites_Player1 = new List<Sprite> (B.Blanks<Sprite> ("lockPreviewSprites_Player1", 8));
		GameObject tricks = UiGo ("Grid", trick.transform);
		((RectTransform)tricks.transform).sizeDelta = new Vector2 (640, 1000);
		GridLayoutGroup tgrid = tricks.AddComponent<GridLayoutGroup> ();
		tgrid.cellSize = new Vector2 (300, 220);
		tgrid.spacing = new Vector2 (20, 20);
		tgrid.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
		tricks.AddComponent<UI_ViewFit_V> ().layoutGroup = tgrid;
		for (int i = 0; i < 8; i++) {
			Shop_Iterm_Trick item = B.Add<Shop_Iterm_Trick> ("Shop_Iterm_Trick_" + i, tricks.transform, true);
			// Only trick items set type here; the ground and diver items leave it as it was.
			item.type = ItermType.Trick;
			item.itermID = i;
			item.defultIterm = i == 0;
			item.didSelectBtnSprite = B.Sprite ("didSelectBtnSprite");
			item.didSelectBtnSprite_C = B.Sprite ("didSelectBtnSprite_C");
			item.didBuyBtnSprite = B.Sprite ("didBuyBtnSprite");
			item.didBuyBTnSprite_C = B.Sprite ("didBuyBTnSprite_C");
			item.buyBtnSprite = B.Sprite ("buyBtnSprite");
			item.previewImg = B.Img ("Preview", item.transform);
			// Bound to this iteration's item, so each button calls its own BtnClick.
			item.btn = UiBtn ("BtnClick_" + i, item.transform, item.BtnClick).GetComponent<Image> ();
			item.priceText = UiTxt ("PriceText", item.btn.transform);
		}
		UiNotch (trick, UiBtn ("Btn_Back", trick.transform, trick.Btn_Back, true));
	}

	// A horizontal ScrollRect swiped a page (628) at a time; returns its content, a one-row grid of pages with UI_ViewFit.
	static Transform UiPages (Transform parent)
	{
		// The ScrollRect read below is taken from this object with GetComponent, not added here.
		GameObject scroll = UiGo ("Scroll", parent);
		UI_PageChangeEffect paging = scroll.AddComponent<UI_PageChangeEffect> ();
		paging.dirction = UI_PageChangDirction.horizontal;
		// 628 is the cell width 507 plus the spacing 121, so one page step moves by exactly one
		// page.
		paging.pageWeihgtOrHigth = 628;
		GameObject content = UiGo ("Content", scroll.transform);
		scroll.GetComponent<ScrollRect> ().content = (RectTransform)content.transform;
		GridLayoutGroup grid = content.AddComponent<GridLayoutGroup> ();
		// FixedRowCount with a count of 1 keeps every page in one horizontal row.
		grid.constraint = GridLayoutGroup.Constraint.FixedRowCount;
		grid.constraintCount = 1;
		grid.cellSize = new Vector2 (507, 900);
		grid.spacing = new Vector2 (121, 0);
		content.AddComponent<UI_ViewFit> ().layoutGroup = grid;
		return content.transform;
	}

	static ShowGold UiGold ()
	{
		// Parented to the canvas, not to a panel, so it stays visible when panels switch.
		GameObject go = UiGo ("ShowGold", uiCanvas);
		go.AddComponent<Image> ().sprite = B.Sprite ("coin");
		// The Button is added before ShowGold, and its listener is added once gold exists, so a
		// click anywhere on the counter calls GetCoin.
		go.AddComponent<Button> ();
		ShowGold gold = go.AddComponent<ShowGold> ();
		gold.gold = UiTxt ("Gold", go.transform);
		// PlusBtn is only an image; clicks are taken by the root's Button.
		gold.plusBtn = B.Img ("PlusBtn", go.transform, B.Sprite ("plusBtn"));
		go.GetComponent<Button> ().onClick.AddListener (gold.GetCoin);
		return gold;
	}

	static TipPanel UiTips ()
	{
		GameObject go = UiGo ("TipPanel", uiCanvas);
		TipPanel tip = go.AddComponent<TipPanel> ();
		// The tip panel's own Image is added but disabled.
		tip.myImage = go.AddComponent<Image> ();
		tip.myImage.enabled = false;

		tip.tip_Buy = UiTip (tip, "Tip_Buy");
		// Both language texts are children of the buy pop-up.
		tip.tip_E = UiTxt ("Tip_E", tip.tip_Buy);
		tip.tip_C = UiTxt ("Tip_C", tip.tip_Buy);
		UiBtn ("Btn_Yes", tip.tip_Buy, tip.Btn_Yes);
		// Each close button calls PopDown with its own pop-up and is built as an exit button.
		UiBtn ("Btn_No", tip.tip_Buy, () => tip.PopDown (tip.tip_Buy), true);

		tip.tip_GetCoin = UiTip (tip, "Tip_GetCoin");
		UiBtn ("Btn_ShowVideo", tip.tip_GetCoin, tip.Btn_ShowVideo);
		UiBtn ("Btn_Close_GetCoin", tip.tip_GetCoin, () => tip.PopDown (tip.tip_GetCoin), true);

		tip.tip_Rate = UiTip (tip, "Tip_Rate");
		UiBtn ("Btn_ShowRate", tip.tip_Rate, tip.Btn_ShowRate);
		UiBtn ("Btn_Close_Rate", tip.tip_Rate, () => tip.PopDown (tip.tip_Rate), true);

		tip.tip_Save = UiTip (tip, "Tip_Save");
		UiBtn ("Btn_Save", tip.tip_Save, tip.Btn_Save);
		// The save pop-up's cancel calls SaveCancle, not PopDown.
		UiBtn ("SaveCancle", tip.tip_Save, tip.SaveCancle, true);
		return tip;
	}

	// One pop-up: a direct child of the tip panel (with UI_ViewFit_Image), parked hidden below the screen, with its
	// title image in the tip panel's Chinese swap list.
	static RectTransform UiTip (TipPanel tip, string name)
	{
		GameObject go = UiGo (name, tip.transform);
		go.AddComponent<UI_ViewFit_Image> ();
		RectTransform rt = (RectTransform)go.transform;
		// Sits 1500 below the parent's anchor.
		rt.anchoredPosition = new Vector2 (0, -1500);
		tip.changeUIs.Add (B.Img ("Title", rt, B.Sprite (name + " title")));
		// One image and one sprite are added per call, so both lists stay paired; the name uses
		// the count before Add: Tip_Buy gets "changeSprites 0", Tip_GetCoin 1, Tip_Rate 2 and
		// Tip_Save 3.
		tip.changeSprites.Add (B.Sprite ("changeSprites " + tip.changeSprites.Count));
		go.SetActive (false);
		return rt;
	}

	// The notch fit, paired as the Inspector does: the control at the panel's top edge, and a hidden target placed
	// lower that it moves to on a screen taller than 2.04:1.
	static void UiNotch (BasePanel panel, Button control)
	{
		// The target is named after the control, such as Btn_Back_Target, and is parented to the
		// panel.
		RectTransform rt = (RectTransform)control.transform, target = (RectTransform)UiGo (control.name + "_Target", panel.transform).transform;
		rt.anchoredPosition = new Vector2 (0, 620);
		// The target sits 80 below the control (540 against 620).
		target.anchoredPosition = new Vector2 (0, 540);
		target.gameObject.SetActive (false);
		// Both lists gain one entry per call, so entry i of Fit_ExternScree_Rect pairs with entry
		// i of Fit_ExternScree_Rect_Target.
		panel.Fit_ExternScree_Rect.Add (rt);
		panel.Fit_ExternScree_Rect_Target.Add (target);
	}

	static T UiPanel<T> (string name) where T : BasePanel
	{
		T panel = B.Add<T> (name, uiCanvas, true);
		// Every panel starts inactive.
		panel.gameObject.SetActive (false);
		return panel;
	}

	// An on/off setting: a button whose image shows the state.
	static T UiToggle<T> (string name, Transform parent, SelectName setting) where T : SelectIterm
	{
		// UiBtn skips AddListener when given null, so no click listener is added from here.
		Button b = UiBtn (name, parent, null);
		T item = b.gameObject.AddComponent<T> ();
		item.selectName = setting;
		// The setting's image is the Image that UiBtn added to the button.
		item.selectImg = b.GetComponent<Image> ();
		return item;
	}

	static GameObject UiGo (string name, Transform parent)
	{
		// Every element is made through B.Go with true as its third argument.
		return B.Go (name, parent, true);
	}

	static Text UiTxt (string name, Transform parent, string text = "")
	{
		Text t = B.Add<Text> (name, parent, true);
		// Text defaults to an empty string when no text is given.
		t.text = text;
		return t;
	}

	// A button with its image and click sound; exit buttons are the ones the back key presses.
	static Button UiBtn (string name, Transform parent, UnityAction onClick, bool exit = false)
	{
		GameObject go = UiGo (name, parent);
		// The Image is added first, so callers can GetComponent<Image> on the result, as UiToggle,
		// the shops and helpBtn do.
		go.AddComponent<Image> ();
		// Both branches are assigned to a Button, so ExitButton must derive from Button.
		Button b = exit ? go.AddComponent<ExitButton> () : go.AddComponent<Button> ();
		if (onClick != null)
			b.onClick.AddListener (onClick);
		// Added to every button this method makes.
		go.AddComponent<ClickAndPlayAudioClip> ();
		return b;
	}
}
