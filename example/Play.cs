/*
 * Walks the menu, level selection and level 2 in order and steps until the win dialog shows, then
 * reloads level selection to read the saved unlock.
 */
#:project ../src/Game.csproj
#:include Scenes.cs
#:property Nullable=disable
// The start: one play-through, stepped as the engine would.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Scenes;

var menu = MainMenu();
Engine.Step(0.5f);
menu.Play();
var selection = LevelSelection();
Engine.Step(0.5f);
selection.LoadLevel(2);
Level2();
Engine.Step(0.5f);
Engine.Step(0.5f);
enemy.transform.position = zone.transform.position;
Engine.Trigger(zone, part);
while (!ui.success.activeSelf)
	Engine.Step(0.5f);
SceneManager.LoadScene(1);
selection = LevelSelection();
Engine.Step(0.5f);
// Buttons[1] is unlocked because winning scene 2 stored LockLevels as 2 - 1 = 1.
Console.WriteLine("level 2's button unlocked: " + selection.Buttons[1].GetComponent<Button>().interactable);
selection.BckBtn();
