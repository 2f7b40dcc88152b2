// The host's part, that Unity does for the game: the scenes, the buttons, the keyboard, mouse and screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

public static partial class Host
{
    // The scene's buttons, each with the panel that shows it (null: always shown).
    static readonly Dictionary<string, (GameObject panel, Action click)> buttons = new();

    public static void Start()
    {
        // Command's float.Parse and the 0.## format in show follow the current culture; invariant
        // keeps '.' as the decimal point, so "mouse 960.5 540" reads alike on every machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Scene only registers builders; each one runs when Engine.Frame loads that scene.
        Scene("Main Menu", () =>
        {
            GameObject menu = new GameObject("Main Menu");
            Button("Play", menu.AddComponent<GameLoader>().LoadGame);
            Button("Credits", menu.AddComponent<CreditsLoader>().LoadCredits);
            Button("Exit", menu.AddComponent<Exit>().Exiter);
        });
        Scene("Credits 1", () => new GameObject("Credits").AddComponent<Credits1Controller>());
        Scene("Credits 2", () => new GameObject("Credits").AddComponent<Credits2Controller>());
        Scene("Level 1", Level);
        Scene("Game Over", () => Button("Main Menu", new GameObject("Game Over").AddComponent<MainMenuLoader>().LoadMainMenu));
        Scene("Win", () => Button("Main Menu", new GameObject("Win").AddComponent<MainMenuLoader>().LoadMainMenu));
        // LoadScene only records the name; this Frame builds the menu, so its buttons can be
        // pressed by the first command.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Main Menu");
        Engine.Frame();
    }

    public static void Command(string line)
    {
        Match m = Regex.Match(line.Trim(), @"^(key (?<key>[wasd]) (?<state>down|up)|mouse (?<x>-?\d+(\.\d+)?) (?<y>-?\d+(\.\d+)?)|click|press (?<button>.+)|wait (?<wait>\d+(\.\d+)?)|show)$");
        string button = m.Groups["button"].Value;
        // An unknown button, or one whose panel is inactive, gets the usage line like a malformed
        // command; a null panel yields null, not false, so it counts as shown.
        if (!m.Success || button != "" && !(buttons.TryGetValue(button, out var shown) && shown.panel?.activeSelf != false))
        {
            Console.WriteLine("usage: key w|a|s|d down|up | mouse X Y | click | press BUTTON | wait SECONDS | show");
        }
        else if (m.Groups["key"].Success)
        {
            // Input is only recorded here; the game sees it at the next Engine.Frame, and only
            // wait runs frames.
            Keyboard.current[m.Groups["key"].Value].Set(m.Groups["state"].Value == "down");
        }
        else if (m.Groups["x"].Success)
        {
            Mouse.current.position.value = new Vector2(float.Parse(m.Groups["x"].Value), float.Parse(m.Groups["y"].Value));
        }
        else if (m.Value == "click")
        {
            // The press frame is kept, so wasPressedThisFrame still holds on the next frame though
            // isPressed is already false.
            Mouse.current.leftButton.Set(true);
            Mouse.current.leftButton.Set(false);
        }
        else if (button != "")
        {
            buttons[button].click();
        }
        else if (m.Groups["wait"].Success)
        {
            // One frame per 0.02 s, rounded: wait 0.1 runs 5 frames and wait 2.5 runs 125.
            for (int frame = 0; frame < Math.Round(float.Parse(m.Groups["wait"].Value) / 0.02f); frame++)
            {
                Engine.Frame();
            }
        }
        else
        {
            Console.WriteLine(Engine.Scene);
            foreach (GameObject go in Engine.Objects.Where(o => o.activeSelf))
            {
                Vector3 at = go.transform.position;
                // TrimEnd removes the trailing space when the object has no Slider.
                Console.WriteLine($"{go.name} {at.x:0.##} {at.y:0.##} {go.transform.eulerAngles.z:0} {go.GetComponent<Slider>()?.value}".TrimEnd());
            }
        }
    }

    static void Scene(string name, Action build)
    {
        Engine.Scenes[name] = () =>
        {
            // Clearing first leaves the previous scene's buttons unpressable.
            buttons.Clear();
            Console.WriteLine("scene: " + name);
            build();
        };
    }

    static void Button(string name, Action click, GameObject panel = null) => buttons[name] = (panel, click);

    // Sets fields by name, public or private, as Unity's scene loader sets serialized fields.
    static T Set<T>(T component, params (string field, object value)[] fields)
    {
        foreach ((string field, object value) in fields)
        {
            // Fields are looked up on the static type T; an unknown name makes GetField return
            // null, so SetValue throws.
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        }
        return component;
    }
}
