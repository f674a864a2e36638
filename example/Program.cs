using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

// Every command below runs against the scenes that Boot builds and loads.
Game.Boot();
string line;
// Stops at the end of input, or once quit is requested, as the Quit button does.
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    string reply = Game.Run(line);
    // Commands that succeed give an empty reply, so nothing is printed for them.
    if (reply != "")
        Console.WriteLine(reply);
}

/// <summary>
/// The host's part: the build settings, the on-screen buttons as the scenes' UI wires them, and the
/// typed commands.
/// </summary>
public static class Game
{
    static Sword Sword => GameObject.Find("Sword").GetComponent<Sword>();

    /// <summary>
    /// A button on the hero: both actions get the hero's script and the sword's, and a null release
    /// does nothing.
    /// </summary>
    static (string, Action<GameObject>, Action<GameObject>) Hero(Action<HeroKnight, Sword> down, Action<HeroKnight, Sword> up) =>
        ("HeroKnight", g => down(g.GetComponent<HeroKnight>(), Sword), g => up?.Invoke(g.GetComponent<HeroKnight>(), Sword));

    /// <summary>Each button: the object it stands on (while that is not active it can't be pressed), press, release.</summary>
    public static readonly Dictionary<string, (string holder, Action<GameObject> down, Action<GameObject> up)> Buttons = new()
    {
        ["Start"] = ("Menu", g => g.GetComponent<MasterMenu>().StartL1(), null),
        ["Quit"] = ("Menu", g => g.GetComponent<MasterMenu>().QuitGqme(), null),
        ["Left"] = Hero((h, s) => { h.Left(); s.Left(); }, (h, s) => { h.ButtonUp(); s.ButtonUp(); }),
        ["Right"] = Hero((h, s) => { h.Right(); s.Right(); }, (h, s) => { h.ButtonUp(); s.ButtonUp(); }),
        ["Jump"] = Hero((h, s) => h.Jump(), null),
        ["Attack"] = Hero((h, s) => { h.Attack(); s.Attack(); }, (h, s) => { h.ButtonAttackUp(); s.ButtonAttackUp(); }),
        ["Chest"] = ("HeroKnight", g => g.GetComponent<inventory>().Chest(), null),
        ["Slot1"] = ("Slot1", g => g.GetComponent<Slot>().DropItem(), null),
        ["Slot2"] = ("Slot2", g => g.GetComponent<Slot>().DropItem(), null),
        ["Villager"] = ("Villager", g => g.GetComponent<DialogueTrigger>().TriggerDialogue(), null),
        ["Blacksmith"] = ("UpgradeSword", g => g.GetComponent<DialogueTrigger>().TriggerDialogue(), null),
        ["Next"] = ("DialogueBox", g => g.GetComponent<DialogueManager>().DisplayNextSentance(), null),
        ["Stop"] = ("DialogueBox", g => g.GetComponent<DialogueManager>().EndDialogue(), null),
    };

    /// <summary>Adds the scenes to the build settings and loads the main menu.</summary>
    public static void Boot()
    {
        Application.quitRequested = false;
        SceneManager.AddScene("MainMenu", Scenes.MainMenu);
        SceneManager.AddScene("OverWorld", Scenes.OverWorld);
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>Carries out one typed command and gives what it prints.</summary>
    public static string Run(string line)
    {
        // Only the command word is split off, so an argument may hold spaces, as in "show Main
        // Camera".
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            // A blank line is no command and prints nothing.
            case "":
                return "";
            case "click":
            case "down":
            case "up":
                if (!Buttons.TryGetValue(arg, out var button))
                    return "unknown button: " + arg;
                GameObject holder = GameObject.Find(button.holder);
                // Find sees only active objects, so a button whose holder is hidden reports that
                // holder as not active.
                if (holder == null)
                    return arg + " can't be pressed: " + button.holder + " is not active";
                // click presses and releases in the same frame; down only presses and up only
                // releases, so a held button spans the frames in between.
                if (words[0] != "up")
                    button.down(holder);
                if (words[0] != "down")
                    button.up?.Invoke(holder);
                // One frame runs after each press, so its effect shows before the next command.
                Engine.Frame();
                return "";
            case "key":
                // TryParse also accepts a plain number, so IsDefined rejects numbers that name no
                // key.
                if (!Enum.TryParse(arg, out KeyCode key) || !Enum.IsDefined(key))
                    return "unknown key: " + arg;
                Input.Press(key);
                Engine.Frame();
                return "";
            case "wait":
                if (!int.TryParse(arg, out int frames) || frames < 0)
                    return "wait takes a number of frames: " + arg;
                // A negative count is rejected, and the loop stops early once quit is requested.
                for (int i = 0; i < frames && !Application.quitRequested; i++)
                    Engine.Frame();
                return "";
            case "show":
                GameObject obj = GameObject.Find(arg);
                return obj == null ? "no active object: " + arg : Show(obj);
            case "ls":
                return string.Join(Environment.NewLine, Engine.Active().Select(g => g.name));
            default:
                return "unknown command: " + words[0];
        }
    }

    static string Show(GameObject obj)
    {
        var lines = new List<string> { obj.name + " at " + obj.transform.position + ", scale " + obj.transform.localScale };
        foreach (Component component in obj.GetComponents<Component>())
        {
            if (component is Transform)
                continue;
            var values = new List<string>();
            // Climbs from the component's own type up to MonoBehaviour or Component and lists each
            // level's own public members once, so base members such as gameObject and transform
            // are left out.
            for (Type type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
            {
                const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                values.AddRange(type.GetFields(flags).Select(f => f.Name + "=" + Format(f.GetValue(component))));
                values.AddRange(type.GetProperties(flags).Select(p => p.Name + "=" + Format(p.GetValue(component))));
            }
            // An Animator is shown by its ToString rather than by its members.
            lines.Add("  " + component.GetType().Name + ": " + (component is Animator ? component.ToString() : string.Join(", ", values)));
        }
        return string.Join(Environment.NewLine, lines);
    }

    /// <summary>
    /// Engine objects are shown by name only, so references between objects don't pull in the whole
    /// scene; arrays and a dialogue's sentences are listed item by item.
    /// </summary>
    static string Format(object value) => value switch
    {
        null => "null",
        UnityEngine.Object obj => obj.name,
        Array items => "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]",
        Dialogue dialogue => dialogue.name + ": " + Format(dialogue.sentences),
        _ => value.ToString(),
    };
}
