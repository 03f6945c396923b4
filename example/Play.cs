#:project ../src/Game.csproj
#:include Scenes.cs
#:property Nullable=disable
// The start: one play-through, building each scene as the engine loads it and stepping its frames.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Scenes;

Console.WriteLine("== builds scene 0, MainMenu");
var menu = MainMenu();
Engine.Step(0.5f);
menu.Play();
Console.WriteLine("== builds scene 1, LevelSelection");
var selection = LevelSelection();
Engine.Step(0.5f);
selection.LoadLevel(2);
Console.WriteLine("== builds scene 2, level 2");
Level2();
Engine.Step(0.5f);
Engine.Step(0.5f);
Console.WriteLine("the enemy is pushed into the zone");
enemy.transform.position = zone.transform.position;
Engine.Trigger(zone, part);
while (!ui.success.activeSelf)
	Engine.Step(0.5f);
Console.WriteLine("success dialog shown");
SceneManager.LoadScene(1);
Console.WriteLine("== builds scene 1, LevelSelection");
selection = LevelSelection();
Engine.Step(0.5f);
Console.WriteLine("level 2's button unlocked: " + selection.Buttons[1].GetComponent<Button>().interactable);
selection.BckBtn();
