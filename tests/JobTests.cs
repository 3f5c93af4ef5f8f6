/*
 * Checks the scripts scene by scene through Program's builders, with each test starting from a
 * fresh engine. A test builds a scene and advances the clock with Engine.Run or Frame, where Run
 * rounds the seconds to whole 1/60 s frames. It then asserts on active flags, Button and Image
 * state, saved PlayerPrefs, Animator triggers and the active scene name.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md, through the example's scene builders, each from a clean engine.
public class JobTests
{
	/// <summary>
	/// Queues the last test's objects for unloading and releases the mouse. A zero-second frame
	/// then clears those objects and records the button as up without moving the clock. Prefs are
	/// wiped after that frame.
	/// </summary>
	public JobTests()
	{
		SceneManager.LoadScene("Test");
		Input.SetMouse(new Vector3(0f, 0f, 0f), false);
		Engine.Frame(0f);
		PlayerPrefs.DeleteAll();
	}

	static string Scene => SceneManager.GetActiveScene().name;

	[Fact]
	public void MainMenuShowsPanelZeroAndPlayLoadsModeSelection()
	{
		Program.Menu();
		Engine.Run(0.6f);
		Assert.Equal(new[] { true, false, false, false }, UIHandler._instance.UIObjects.Select(p => p.activeSelf));
		Menuhandler.Instance.Play_Btn_Pressed();
		Assert.Equal("ModeSelection", Scene);
	}

	[Fact]
	public void ModeSelectionShowsPanelThreeAndEachModeSavesAndLoads()
	{
		Program.ModeSelection();
		Engine.Run(0.6f);
		Assert.Equal(new[] { false, false, false, true }, UIHandler._instance.UIObjects.Select(p => p.activeSelf));
		ModeSelection_Handler modes = ModeSelection_Handler.Instance;
		(Action pick, int mode, string scene)[] cases = { (modes.QuickFight, 1, "PlayerSelection"), (modes.TournamentMode, 2, "TrophySelection"), (modes.CarrerMode, 3, "LevelSelection") };
		// No frame runs between picks, so the objects queued for unloading by the first pick are
		// still there for the next one.
		foreach (var c in cases)
		{
			c.pick();
			Assert.Equal((c.mode, c.scene), (PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring), Scene));
		}
		modes.ModeBack_Pressed();
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void LevelSelectionShowsSavedOpponentUnlocksTilesAndPicksAnother()
	{
		// With saved opponent 2 and unlock status 1, only opponent 2 shows. Tiles 0 and 1 are
		// interactable, and tiles 2 to 4 keep their lock images on.
		PlayerPrefs.SetInt("Carrer_AI", 2);
		PlayerPrefs.SetInt(StaticVaraiables.unlockedLevelStatus, 1);
		Program.LevelSelection();
		Engine.Frame(0.01f);
		LevelSelection_Handler levels = LevelSelection_Handler.Instance;
		Assert.Equal(new[] { false, false, true, false, false }, levels.AI_Player.Select(a => a.activeSelf));
		Assert.Equal(new[] { true, true, false, false, false }, levels.LevelTiles.Select(t => t.GetComponent<Button>().interactable));
		Assert.Equal(new[] { false, false, true, true, true }, levels.LevelTiles.Select(t => t.transform.GetChild(0).GetComponent<Image>().enabled));
		Assert.Equal("Boxer 3", levels.mtAIName.text);

		// For index 4: rank 5 - 4 = 1, stamina 50 + 40 = 90, strength 40 + 40 = 80, speed 60 + 20
		// = 80 and reflex 30 + 60 = 90.
		levels.OnBtnClick(4);
		Assert.Equal(4, PlayerPrefs.GetInt("Carrer_AI"));
		Assert.True(levels.AI_Player[4].activeSelf && !levels.AI_Player[2].activeSelf);
		Assert.Equal(levels.AI_SpawnPos.transform.position, levels.AI_Player[4].transform.position);
		Assert.Equal(new[] { "Boxer 5", "RANK NO :1", "90%", "80%", "80%", "90%" }, new[] { levels.mtAIName, levels.mtAIRankNo, levels.mtAIStamina, levels.mtAIStrength, levels.mtAISpeed, levels.mtAIReflex }.Select(t => t.text));
		Assert.Equal("Glitch", Assert.Single(PlayerDetailsAnimation.Instance.GetComponent<Animator>().firedTriggers));

		// Turning the handler off and on makes it read the new status, which now unlocks every
		// tile.
		PlayerPrefs.SetInt(StaticVaraiables.unlockedLevelStatus, StaticVaraiables.TotallevelNo);
		levels.gameObject.SetActive(false);
		levels.gameObject.SetActive(true);
		Assert.All(levels.LevelTiles, t => Assert.True(t.GetComponent<Button>().interactable));
		levels.Play();
		Assert.Equal("PlayerSelection", Scene);
	}

	[Fact]
	public void OpponentWalksToStopPosAndStops()
	{
		Program.LevelSelection();
		// After 1 s the opponent is about 1.2 units from the spawn point, walking with PS_State 1
		// on the -135 degree heading.
		Engine.Run(1f);
		GameObject ai = LevelSelection_Handler.Instance.AI_Player[0];
		Vector3 stop = LevelSelection_Handler.Instance.StopPos.transform.position;
		Assert.Equal(1.2f, Vector3.Distance(LevelSelection_Handler.Instance.AI_SpawnPos.transform.position, ai.transform.position), 1);
		Assert.Equal(1, ai.GetComponent<Animator>().GetInteger("PS_State"));
		Assert.Equal(-135f, ai.transform.eulerAngles.y, 1);
		// The 4.24 units take about 3.5 s at that pace, so after 5 s in all it stands exactly on
		// StopPos with PS_State 2.
		Engine.Run(4f);
		Assert.Equal(stop, ai.transform.position);
		Assert.Equal(2, ai.GetComponent<Animator>().GetInteger("PS_State"));
	}

	[Fact]
	public void CarouselLaysOutTilesAndSwipesOrStepsToALevel()
	{
		PlayerPrefs.SetInt(StaticVaraiables.UnlockedLevelsNo, 2);
		Program.LevelSelection();
		// The carousel settles on level 2 with the tiles 2 units apart. Tile 2 sits at x = -1 at
		// full scale, its neighbours at 0.75 and 0.5, and tiles 3 and 4 at half alpha.
		Engine.Run(2f);
		Transform[] tiles = Example3DObjectCharacter1.mee.obj;
		Assert.Equal(2, StaticVaraiables.CurrentLevelNo);
		Assert.Equal(new[] { -5f, -3f, -1f, 1f, 3f }, tiles.Select(t => MathF.Round(t.localPosition.x, 2)));
		Assert.Equal(new[] { 0.5f, 0.75f, 1f, 0.75f, 0.5f }, tiles.Select(t => MathF.Round(t.localScale.x, 2)));
		Assert.Equal(new[] { 1f, 1f, 1f, 0.5f, 0.5f }, tiles.Select(t => t.GetComponent<Image>().color.a));

		// Two levels to the left, held still before the release.
		Program.Drag(900f, 700f, 400f, 400f, 400f, 400f, 400f, 400f);
		// The 500-pixel drag, held still before the release, moves two levels from 2 to 4, and
		// tile 4 takes tile 2's old spot at x = -1.
		Assert.Equal(4, StaticVaraiables.CurrentLevelNo);
		Assert.Equal(-1f, tiles[4].localPosition.x, 2);

		// With edge clicking on, a tap near the left edge steps back one level and a tap near the
		// right edge steps forward one.
		SwipeControl_level.Instance.clickEdgeToSwitch = true;
		Program.Drag(100f);
		Assert.Equal(3, StaticVaraiables.CurrentLevelNo);
		Program.Drag(900f);
		Assert.Equal(4, StaticVaraiables.CurrentLevelNo);
		Program.Drag(100f, 400f, 600f, 600f, 600f, 600f, 600f);
		Assert.Equal(2, StaticVaraiables.CurrentLevelNo);

		// A fling: released while moving, it lands by the average of the last five frames.
		Program.Drag(900f, 825f, 750f, 675f, 600f);
		// At 75 pixels a frame to the left, only 300 pixels in all, the fling still lands two
		// levels on, at 4.
		Assert.Equal(4, StaticVaraiables.CurrentLevelNo);
	}

	[Fact]
	public void CoinLabelFollowsTheBalanceUntilDisabled()
	{
		Program.Menu();
		Engine.Frame(0.01f);
		// After one frame the label shows each balance at once. While hidden it ignores changes,
		// and once shown again it catches up to 50.
		StoreManager.AddCoins(40);
		Text label = CoinsStatus.mee.txt;
		Assert.Equal("40", label.text);
		label.gameObject.SetActive(false);
		StoreManager.AddCoins(10);
		Assert.Equal("40", label.text);
		label.gameObject.SetActive(true);
		Assert.Equal("50", label.text);
	}

	[Fact]
	public void ButtonShrinksOnPressAndTweensBack()
	{
		Program.Menu();
		Engine.Frame(0.01f);
		ButtonClickAnimation button = Program.PlayButton;
		button.GetComponent<Button>().interactable = false;
		button.OnPointerDown(new PointerEventData());
		Assert.Equal(1f, button.transform.localScale.x);
		button.GetComponent<Button>().interactable = true;
		button.OnPointerDown(new PointerEventData());
		Assert.Equal(0.95f, button.transform.localScale.x);
		button.OnPointerUp(new PointerEventData());
		Engine.Run(5f / 60f);
		// Five frames after the release the tween has covered two-thirds of the way back: 0.95 +
		// 0.05 × 2/3 ≈ 0.9833.
		Assert.Equal(0.9833f, button.transform.localScale.x, 3);

		// A press during the tween stops it.
		button.OnPointerDown(new PointerEventData());
		Engine.Run(0.2f);
		Assert.Equal(0.95f, button.transform.localScale.x);
		Assert.Null(button.GetComponent<iTween>());
		button.gameObject.SetActive(false);
		Assert.Equal(Vector3.one, button.transform.localScale);
	}

	[Theory]
	[InlineData(1f)]
	[InlineData(0.5f)]
	public void KoCountTicksAndTheBoxerGetsUpOnlyWithAFullSlider(float slider)
	{
		Program.KOScreen();
		// The count starts on Count1 and reaches Count2 by 2.5 s, Count6 by 6.5 s and Count10 by
		// 12.5 s. The overlay is up at 5.5 s and down at 6.5 s.
		Engine.Frame(0.01f);
		UI_Handler.Instance.KO_Slider.value = slider;
		Image count = KO_Handler.Instance.GetComponent<Image>();
		Assert.Equal("Count1", count.sprite.name);
		Engine.Run(2.5f);
		Assert.Equal("Count2", count.sprite.name);
		Engine.Run(3f);
		Assert.True(UI_Handler.Instance.KO_UI.activeSelf);
		Engine.Run(1f);
		Assert.Equal("Count6", count.sprite.name);
		Assert.False(UI_Handler.Instance.KO_UI.activeSelf);
		Assert.Equal(slider == 1f, BoxerControls.Instance.GetComponent<Animator>().firedTriggers.Contains("Getup"));
		Engine.Run(6f);
		Assert.Equal("Count10", count.sprite.name);
		Assert.Equal(slider != 1f, count.gameObject.activeSelf);
	}

	[Fact]
	public void GetupFlashesShowInsideTheRectAndHide()
	{
		Program.KOScreen();
		// After 0.2 s exactly one flash shows, inside x -100 to 300 and y -100 to 200. A second
		// later none shows, and a second after that one shows again.
		Engine.Run(0.2f);
		GameObject flash = Assert.Single(KO_Getup.Instance.Img, i => i.activeSelf);
		Vector3 p = flash.transform.position;
		Assert.True(p.x >= -100f && p.x <= 300f && p.y >= -100f && p.y <= 200f);
		Engine.Run(1f);
		Assert.DoesNotContain(KO_Getup.Instance.Img, i => i.activeSelf);
		Engine.Run(1f);
		Assert.Single(KO_Getup.Instance.Img, i => i.activeSelf);
	}

	[Fact]
	public void LightTurnsToMinThenSweepsToMaxOnOneAxis()
	{
		Program.Menu();
		Engine.Run(1.9f);
		Vector3 angles = Program.StageLight.transform.eulerAngles;
		bool onX = angles.x != 0f;
		// At 1.9 s the light is still turning towards its minimum: either x between 0 and 20 with
		// y at 0, or y between 0 and -30.
		Assert.True(onX ? angles.y == 0f && angles.x > 0f && angles.x < 20f : angles.y < 0f && angles.y > -30f);
		Engine.Run(4.05f);
		angles = Program.StageLight.transform.eulerAngles;
		Assert.Equal(onX ? 60f : 30f, onX ? angles.x : angles.y, 0);
	}

	[Fact]
	public void CameraFacesTheWalkingOpponent()
	{
		Program.LevelSelection();
		Engine.Run(1f);
		// Seen from the camera at (0, 1.5, 0), the opponent starts at a yaw of atan2(3, 8) ≈ 20.6
		// degrees. After 1 s, at about (2.15, 0, 7.15), the yaw is near 16.7 degrees.
		Vector3 d = LevelSelection_Handler.Instance.AI_Player[0].transform.position - Program.Camera.transform.position;
		Assert.Equal(MathF.Atan2(d.x, d.z) * 180f / MathF.PI, Program.Camera.transform.eulerAngles.y, 3);
		Assert.True(Program.Camera.transform.eulerAngles.y < 20f);
	}
}
