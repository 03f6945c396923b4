/*
 * Drives the game's scripts through Engine: each test builds a scene with Scenes, steps frames of
 * chosen lengths and asserts on object state, PlayerPrefs and the lines written to Console. Fresh
 * must run first, because the engine, ad and prefs state is static and carries over between tests.
 * Frame lengths are picked so that each timer falls on a known side of a step. The engine clock
 * only advances by Time.deltaTime, which timeScale scales.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test captures into its own writer.
	/// </summary>
	StringWriter output = new();

	// The stand-ins' state is static, so each test starts from a fresh scene.
	void Fresh(int scene)
	{
		// This bumps the load count, so earlier tests' objects are dropped at the first Step, and
		// it clears their pending timers.
		SceneManager.LoadScene(scene);
		// The ground test sets timeScale to 0, which would freeze every later test's clock.
		Time.timeScale = 1;
		PlayerPrefs.DeleteAll();
		LevelSelection.adsCounter = 0;
		Advertisement.ready = false;
		// SetOut comes last, so the LoadScene line above stays out of this test's output.
		Console.SetOut(output);
	}

	string[] Lines() { return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries); }

	[Fact]
	public void MainMenuKeepsTheScreenAwakeShowsTheBannerAndAnswersItsButtons()
	{
		Fresh(0);
		var menu = MainMenu();
		Engine.Step(0.1f);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.False(menu.loading.activeSelf);
		menu.More();
		menu.RateUs();
		menu.Exit();
		menu.Play();
		var lines = Lines();
		// lines[0] is the builder's own line, so the banner printed by Start is lines[1].
		Assert.Equal("AdMob banner", lines[1]);
		Assert.Contains("/developer?id=", lines[2]);
		Assert.Contains("/details?id=", lines[3]);
		Assert.Equal(new[] { "Quit", "LoadScene 1" }, lines.Skip(4));
		Assert.True(menu.loading.activeSelf);
	}

	[Theory]
	[InlineData(1, 2)]
	[InlineData(12, 4)]
	[InlineData(null, 1)]
	public void LevelSelectionUnlocksTheButtonsUpToTheSavedLevel(int? saved, int unlocked)
	{
		Fresh(1);
		if (saved != null)
			PlayerPrefs.SetInt("LockLevels", saved.Value);
		var selection = LevelSelection();
		Engine.Step(0.1f);
		// Comparing with Take(unlocked) also requires every later button to be closed: saved 12
		// opens all four, and no saved value still opens the first.
		var open = selection.Buttons.Where(button => button.GetComponent<Button>().interactable
			&& button.transform.GetChild(0).GetComponent<Image>().sprite == selection.Empty);
		Assert.Equal(selection.Buttons.Take(unlocked), open);
	}

	// The first letters of the ads shown in four visits: Unity Ads, AdMob or Chartboost.
	[Theory]
	[InlineData(false, false, "CACC")]
	[InlineData(true, false, "UACU")]
	[InlineData(false, true, "AACA")]
	public void VisitsRotateTheAdsAndTheFirstTriesUnityAdsThenAdMobThenChartboost(bool unityReady, bool admob, string ads)
	{
		Fresh(1);
		Advertisement.ready = unityReady;
		// Each visit loads scene 1 again, so the previous visit's objects, its Admob object
		// included, are gone by the next Step.
		for (int visit = 0; visit < 4; visit++) {
			SceneManager.LoadScene(1);
			LevelSelection(admob);
			Engine.Step(0.1f);
		}
		// Each ad line starts with U, A or C, and in every row the second visit shows AdMob and
		// the third shows Chartboost.
		Assert.Equal(ads, string.Concat(Lines().Where(line => line.Contains("interstitial")).Select(line => line[0])));
	}

	[Fact]
	public void PanelButtonsPageThroughThePanelsAndLoadLevelAndBackLoadTheirScenes()
	{
		Fresh(1);
		var selection = LevelSelection(true);
		Engine.Step(0.1f);
		Action next = selection.next_button, back = selection.back_button;
		// Starting from panel 3, next steps down and stops at 0, and back steps up and stops at 3,
		// so four nexts give 2, 1, 0, 0.
		var presses = new[] { next, next, next, next, back, next, back, back, back, back };
		var panels = new[] { 2, 1, 0, 0, 1, 0, 1, 2, 3, 3 };
		for (int i = 0; i < presses.Length; i++) {
			presses[i]();
			Assert.Equal(new[] { panels[i] }, Enumerable.Range(0, 4).Where(panel => selection.level_panel[panel].activeSelf));
		}
		selection.LoadLevel(4);
		Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
		Assert.True(selection.loading.activeSelf);
		// Hidden again so the check after BckBtn sees BckBtn's own activation.
		selection.loading.SetActive(false);
		selection.BckBtn();
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
		Assert.True(selection.loading.activeSelf);
		Assert.Equal("AdMob interstitial", Lines().Last());
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(5, 5)]
	public void PlayerInTheZoneFailsAndTheLevelIsWonTwoSecondsAfterTheLastEnemyIsDestroyed(int saved, int progress)
	{
		Fresh(2);
		PlayerPrefs.SetInt("LockLevels", saved);
		Level2();
		Engine.Step(0.1f);
		Engine.Trigger(zone, player.AddComponent<Collider>());
		Engine.Trigger(zone, part);
		// The part was triggered at time 0.1, so the enemy is still there at 1.0 and gone at 1.2.
		Engine.Step(0.9f);
		Assert.True(ui.failed.activeSelf);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Enemy"));
		Engine.Step(0.2f);
		Assert.Null(GameObject.FindGameObjectWithTag("Enemy"));
		// Removal happens in the timers phase, after the Updates of the 1.2 frame, so this 1.3
		// frame is the first to miss the enemy, and the win shows two seconds later, between 3.2
		// and 3.4.
		Engine.Step(0.1f);
		Engine.Step(1.9f);
		Assert.False(ui.success.activeSelf);
		Engine.Step(0.2f);
		Assert.True(ui.success.activeSelf);
		// Dia_Success raises LockLevels to 2 - 1 = 1 only when it is lower, so 0 becomes 1 and 5
		// stays 5.
		Assert.Equal(progress, PlayerPrefs.GetInt("LockLevels"));
		ui.success.SetActive(false);
		// A win scheduled again by a later frame, such as the one at 3.2, would be due by 5.4 and
		// show the dialog again.
		Engine.Step(2);
		Assert.False(ui.success.activeSelf);
	}

	[Theory]
	[InlineData("Ground", true)]
	[InlineData("", false)]
	public void PlayerTouchingTheGroundFailsAndFreezesTimers(string tag, bool falls)
	{
		Fresh(2);
		Level2();
		Engine.Step(0.1f);
		Engine.Trigger(zone, part);
		Engine.Collide(player, Make(tag));
		Engine.Step(2);
		Assert.Equal(falls, ui.failed.activeSelf);
		// With timeScale 0 the step adds nothing to the clock, so the enemy's removal never falls
		// due and the enemy is still found.
		Assert.Equal(falls ? 0 : 1, Time.timeScale);
		Assert.Equal(falls, GameObject.FindGameObjectWithTag("Enemy") != null);
	}

	[Fact]
	public void EnemyInRangeMovesTowardThePlayerAndStopsThere()
	{
		Fresh(2);
		Level2();
		Engine.Step(1);
		// Speed 4 for one second takes the enemy from 10 to 6, while at a distance of 20 it is out
		// of range and stays put.
		Assert.Equal(6, enemy.transform.position.x, 3);
		Engine.Step(2);
		Assert.Equal(0, enemy.transform.position.x);
		enemy.transform.position = new Vector3(20, 0, 0);
		Engine.Step(1);
		Assert.Equal(20, enemy.transform.position.x);
		Assert.Equal(new[] { "0", "going to move", "going to move", "hit", "hit" }, Lines().Skip(1));
	}

	[Fact]
	public void AiCarPatrolsSixSecondsAfterStartStopsOnACollisionAndPlaysTheFirstScenarioNearThePlayer()
	{
		Fresh(2);
		Level2();
		Engine.Step(0.1f);
		Engine.Step(5.8f);
		// Start ran at time 0.1, so at 5.9 the car has not begun its patrol.
		Assert.Equal(-100, ai.transform.position.x);
		var visits = "";
		// At speed 10 each 0.25 frame moves the car 2.5, so each 10-unit leg, including the first
		// one from -100, takes four frames.
		for (int frame = 0; frame < 22; frame++) {
			int destin = ai.destin;
			Engine.Step(0.25f);
			if (ai.destin != destin)
				visits += ai.transform.position.x + " ";
		}
		Assert.Equal("-90 -80 -90 -80 ", visits);
		float x = ai.transform.position.x;
		Engine.Collide(ai.gameObject, player);
		Engine.Separate(ai.gameObject, player);
		Engine.Step(2.9f);
		Assert.Equal(x, ai.transform.position.x);
		Engine.Step(0.2f);
		Engine.Step(0.1f);
		// Timers run after agent movement in Step, so the resume that falls due between 2.9 and
		// 3.1 moves the car only in the next 0.1 step, by 10 × 0.1 = 1.
		Assert.Equal(x - 1, ai.transform.position.x, 3);
		Assert.Contains("stopped", Lines());
		Assert.Contains("started again", Lines());
		player.transform.position = new Vector3(-70, 0, 0);
		Engine.Step(0.1f);
		Engine.Step(2.8f);
		Assert.Equal(-70, player.transform.position.x);
		// About three seconds after the player is moved to -70, the car jumps to target1 and the
		// player to target2.
		Engine.Step(0.2f);
		Assert.Equal(-105, ai.transform.position.x);
		Assert.Equal(20, player.transform.position.x);
	}
}
