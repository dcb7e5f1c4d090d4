/*
 * Plays the scene from standard input and prints its state. A Scene is built and its state printed
 * once. Each input line then becomes a count and a set of KeyCodes, and Engine.Frame is played
 * that many times with those keys before Show prints the state again. Show only reads the Scene's
 * fields and the engine's object list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Plays the scene: each line of standard input is one frame, the names of the keys that go down in
// it, with an optional leading count that repeats the frame ("3 DownArrow"; "20" waits 20 frames).
var scene = new Scene();
Console.WriteLine(Show());
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
    int count = 1;
    // A negative count also parses; it plays no frame, but the state is still printed.
    if (words.Count > 0 && int.TryParse(words[0], out int repeat))
    {
        count = repeat;
        words.RemoveAt(0);
    }
    // The letter test is needed because Enum.TryParse also accepts numbers, even ones no key is
    // defined for. Names match case-sensitively, so "escape" is unknown.
    var unknown = words.Where(w => !char.IsLetter(w[0]) || !Enum.TryParse(w, out KeyCode _)).ToList();
    if (unknown.Count > 0)
    {
        Console.Error.WriteLine("unknown key: " + string.Join(" ", unknown));
        // A line with any unknown word plays no frame and prints nothing.
        continue;
    }
    var keys = words.Select(Enum.Parse<KeyCode>).ToArray();
    for (int i = 0; i < count; i++) Engine.Frame(keys);
    Console.WriteLine(Show());
}

string Show()
{
    var target = scene.BaseController.CurrentTarget;
    var prompts = Engine.Objects.Select(o => o.GetComponent<Interactable>()).Where(i => i != null && i.ButtonPrompt.activeSelf);
    // Only copies made by Instantiate carry this name, so the Player's own object, named
    // Particles, is not listed.
    var particles = Engine.Objects.Where(o => o.name == "Particles(Clone)" && o.activeSelf);
    var log = scene.QuestLog;
    var bar = scene.StaminaBar;
    var slider = bar.GetComponent<Slider>();
    // Entries that are null or destroyed are both skipped, since the engine's == counts a
    // destroyed object as null.
    var rows = log.texts.Where(t => t != null).Select(t => t.GetComponent<Text>().text);
    return $"target {target.name} at {target.transform.position}; player {(scene.Player.activeSelf ? "shown" : "hidden")}; " +
        $"interactor faces {scene.Interactor.transform.rotation * Vector3.down}; {(PauseGame.Paused ? "paused" : "running")}\n" +
        $"movie {(scene.Movie.isPlaying ? "playing" : "stopped")}, {(Screen.fullScreen ? "full screen" : "windowed")}; " +
        $"prompts: {List(prompts.Select(i => i.gameObject.name))}; particles: {List(particles.Select(p => p.transform.position.ToString()))}\n" +
        $"inventory: {List(scene.Inventory.ItemList.Select(i => i.ItemData.Name + " x" + i.StackCount))}; " +
        $"notice: {scene.Inventory.Notification.GetComponent<Text>().text}\n" +
        $"quest log: {(log.BG.enabled ? log.Title.text + " - " + List(rows) : "hidden")}\n" +
        $"stamina {slider.value}/{slider.maxValue} {(bar.FillImage.color.Equals(bar.ColorFull) ? "ColorFull" : "ColorEmpty")}; " +
        $"burst {(bar.Particles.activeSelf ? "on" : "off")}; footsteps {(scene.Player.GetComponent<FootStepsSFX>().footSteps.enabled ? "on" : "off")}\n";
}

static string List(IEnumerable<string> items) => items.Any() ? string.Join(", ", items) : "none";
