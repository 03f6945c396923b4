// The engine's part in loading a scene: builds its objects with their fields set.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the objects from the last Level2 build in static fields so the start and the tests can
/// reach them, and every Level2 call replaces them.
/// </summary>
public static class Scenes
{
	public static UIScript ui;
	public static GameObject zone, player, enemy;
	public static Collider part;
	public static Agent ai;

	/// <summary>
	/// Each new object records the current load count, so it is dropped at the first Step after the
	/// next LoadScene.
	/// </summary>
	public static GameObject Make(string tag = "", float x = 0, bool active = true)
	{
		var o = new GameObject { tag = tag };
		o.transform.position = new Vector3(x, 0, 0);
		o.SetActive(active);
		return o;
	}

	public static MainMenu MainMenu()
	{
		Console.WriteLine("== builds scene 0, MainMenu");
		Make("Admob").AddComponent<AdmobAds>();
		var menu = Make().AddComponent<MainMenu>();
		menu.loading = Make();
		return menu;
	}

	/// <summary>
	/// admob sets what the AdMob object reports from IsInterstitialAvailable.
	/// </summary>
	public static LevelSelection LevelSelection(bool admob = false)
	{
		Console.WriteLine("== builds scene 1, LevelSelection");
		Make("Admob").AddComponent<AdmobAds>().interstitialAvailable = admob;
		var selection = Make().AddComponent<LevelSelection>();
		selection.loading = Make("", 0, false);
		selection.Empty = new Sprite();
		selection.Buttons = new[] { Make(), Make(), Make(), Make() };
		foreach (var button in selection.Buttons) {
			button.AddComponent<Button>();
			// Each button gets a child Image, which the tests read back through GetChild(0).
			Make().AddComponent<Image>().transform.SetParent(button.transform);
		}
		// Only the last of the four panels starts shown.
		selection.level_panel = new[] { Make("", 0, false), Make("", 0, false), Make("", 0, false), Make() };
		return selection;
	}

	// Zone at 50, player at 0, enemy at 10, AI car at -100 with points at -90 and -80.
	public static void Level2()
	{
		Console.WriteLine("== builds scene 2, level 2");
		ui = Make("Canvas").AddComponent<UIScript>();
		ui.failed = Make("", 0, false);
		ui.success = Make("", 0, false);
		zone = Make("", 50);
		zone.AddComponent<Life_Lost>();
		player = Make("Player");
		player.AddComponent<Life_Losts>();
		enemy = Make("Enemy", 10);
		var chase = enemy.AddComponent<Distance>();
		// other is the enemy's own transform and object1 is the player's, so at speed 4 the enemy
		// closes from x 10 toward the player at 0.
		chase.other = enemy.transform;
		chase.object1 = player.transform;
		chase.speed = 4;
		// A collider parented to the enemy, used to trigger the zone for the enemy.
		part = Make().AddComponent<Collider>();
		part.transform.SetParent(enemy.transform);
		var car = Make("", -100);
		car.AddComponent<NavMeshAgent>().speed = 10;
		ai = car.AddComponent<Agent>();
		ai.points = new[] { Make("", -90), Make("", -80) };
		ai.object1 = car.transform;
		ai.object2 = player.transform;
		// The tests expect the car to end at target1 (-105) and the player at target2 (20).
		ai.target1 = Make("", -105).transform;
		ai.target2 = Make("", 20).transform;
	}
}
