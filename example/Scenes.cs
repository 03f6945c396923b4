// The engine's part in loading a scene: builds its objects and sets their fields, as the scene
// holds them; the start and the tests step them.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static UIScript ui;
	public static GameObject zone, player, enemy;
	public static Collider part;
	public static Agent ai;

	public static GameObject Make(string tag = "", float x = 0, bool active = true)
	{
		var o = new GameObject { tag = tag };
		o.transform.position = new Vector3(x, 0, 0);
		o.SetActive(active);
		return o;
	}

	public static MainMenu MainMenu()
	{
		Make("Admob").AddComponent<AdmobAds>();
		var menu = Make().AddComponent<MainMenu>();
		menu.loading = Make();
		return menu;
	}

	public static LevelSelection LevelSelection(bool admob = false)
	{
		Make("Admob").AddComponent<AdmobAds>().interstitialAvailable = admob;
		var selection = Make().AddComponent<LevelSelection>();
		selection.loading = Make("", 0, false);
		selection.Empty = new Sprite();
		selection.Buttons = new[] { Make(), Make(), Make(), Make() };
		foreach (var button in selection.Buttons) {
			button.AddComponent<Button>();
			Make().AddComponent<Image>().transform.SetParent(button.transform);
		}
		selection.level_panel = new[] { Make("", 0, false), Make("", 0, false), Make("", 0, false), Make() };
		return selection;
	}

	// Level 2: the zone at 50, the player at 0, an enemy at 10 chasing the player, and the AI
	// car at -100 patrolling the points at -90 and -80.
	public static void Level2()
	{
		ui = Make("Canvas").AddComponent<UIScript>();
		ui.failed = Make("", 0, false);
		ui.success = Make("", 0, false);
		zone = Make("", 50);
		zone.AddComponent<Life_Lost>();
		player = Make("Player");
		player.AddComponent<Life_Losts>();
		enemy = Make("Enemy", 10);
		var chase = enemy.AddComponent<Distance>();
		chase.other = enemy.transform;
		chase.object1 = player.transform;
		chase.speed = 4;
		part = Make().AddComponent<Collider>();
		part.transform.SetParent(enemy.transform);
		var car = Make("", -100);
		car.AddComponent<NavMeshAgent>().speed = 10;
		ai = car.AddComponent<Agent>();
		ai.points = new[] { Make("", -90), Make("", -80) };
		ai.object1 = car.transform;
		ai.object2 = player.transform;
		ai.target1 = Make("", -105).transform;
		ai.target2 = Make("", 20).transform;
	}
}
