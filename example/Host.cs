/*
 * Turns one text command per line into calls on the game and on Engine. Start must run first: it
 * registers every scene builder and then loads the first scene. Do strips anything after '#',
 * splits the rest on spaces and dispatches on the first word. Commands that change input or
 * deliver a contact run one Engine.Frame afterwards, so scripts react before the next command.
 * Find, Format and the reflection in Tap and Inspect resolve names and print values. Argument,
 * format, index and invalid-operation errors are printed as "error: ..." lines; any other
 * exception goes on to the caller.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The typed commands: taps, values, keys, time, contacts, mouse, and views of the scene.</summary>
public static class Host
{
    /// <summary>
    /// Numbers are parsed and printed with the invariant culture, so "0.5" reads and prints the
    /// same on any machine locale.
    /// </summary>
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    public static void Start(string scene)
    {
        // Registration must come before Load, because Load looks the scene name up among the
        // builders registered here.
        Scenes.Register();
        Engine.Load(scene);
    }

    public static void Do(string line)
    {
        // For example, "tap  Level_Screen.play 3 # next" gives ["tap", "Level_Screen.play", "3"].
        // A blank or comment-only line gives no words and returns before anything is echoed.
        string[] w = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        Engine.Print("> " + line.Trim());
        try
        {
            switch (w[0])
            {
                // The words after the target are joined with single spaces into one argument, so
                // multi-word text survives but runs of spaces shrink to one.
                case "tap": Tap(w[1], string.Join(" ", w.Skip(2))); break;
                case "set": Set(Find(w[1]), w[2]); break;
                // Press only queues the key for the next frame, so the Frame call is what lets
                // scripts see it. Parsing ignores case, so "escape" names KeyCode.Escape.
                case "key": Engine.Press(Enum.Parse<KeyCode>(w[1], true)); Engine.Frame(); break;
                case "wait": Engine.Run(float.Parse(w[1], Invariant)); break;
                // The count stops early once a script requests quit. "frames 0" or a negative
                // count runs nothing.
                case "frames": for (int i = int.Parse(w[1]); i > 0 && !Engine.QuitRequested; i--) Engine.Frame(); break;
                case "enter":
                    // Without a second name, the collider comes from the player's child tagged
                    // PlayerCollider, which is the tag fall_trigger and finish_line test for.
                    Engine.Trigger(Find(w[1]), w.Length > 2 ? Find(w[2]).GetComponent<Collider>() : PlayerCollider());
                    Engine.Frame();
                    break;
                case "hit": case "stay": case "leave":
                    string message = w[0] == "hit" ? "OnCollisionEnter" : w[0] == "stay" ? "OnCollisionStay" : "OnCollisionExit";
                    Engine.Collide(message, Find(w[1]), w.Length > 2 ? Find(w[2]) : Find("player"));
                    Engine.Frame();
                    break;
                case "mouse":
                    // Any word other than "up" counts as held. The next two words are x then y.
                    Engine.Mouse(w[1] != "up", float.Parse(w[2], Invariant), float.Parse(w[3], Invariant));
                    Engine.Frame();
                    break;
                case "show":
                    // With no name, every root object is printed as a tree. With a name, which may
                    // hold spaces such as "Main Camera", only that object's subtree is printed.
                    foreach (var go in w.Length > 1 ? new[] { Find(string.Join(" ", w.Skip(1))) } : Engine.Objects.Where(o => o.transform.parent == null).ToArray()) Show(go, "");
                    break;
                case "inspect": Inspect(Find(string.Join(" ", w.Skip(1)))); break;
                case "prefs":
                    foreach (var p in PlayerPrefs.All) Engine.Print(p.Key + " = " + p.Value);
                    break;
                case "quit": Application.Quit(); break;
                default: Engine.Print("unknown command: " + w[0]); break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is InvalidOperationException)
        {
            // Missing words surface here as IndexOutOfRangeException, bad numbers as
            // FormatException, unknown keys or names as ArgumentException, and a player without a
            // PlayerCollider child as InvalidOperationException from First.
            Engine.Print("error: " + e.Message);
        }
    }

    /// <summary>An active object by name, else an inactive one; "player" is the active object tagged Player.</summary>
    public static GameObject Find(string name)
    {
        // If no active object matches, the scan of Engine.Objects returns the first object of any
        // state whose name matches exactly.
        GameObject go = name == "player" ? GameObject.FindGameObjectWithTag("Player")
            : GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
        return go ?? throw new ArgumentException("no object named " + name);
    }

    static Collider PlayerCollider()
    {
        var car = Find("player").transform;
        // Only direct children of the player are searched.
        return Enumerable.Range(0, car.childCount).Select(car.GetChild).First(t => t.CompareTag("PlayerCollider")).GetComponent<Collider>();
    }

    /// <summary>Calls a public method of the first active script of that type, as a button does.</summary>
    static void Tap(string target, string arg)
    {
        // The target has the form "Type.Method". A target with no dot leaves parts[1] out of
        // range, which Do reports as an error.
        string[] parts = target.Split('.');
        // The type is looked up by full name in the game's assembly, so a script inside a
        // namespace needs that namespace in the target.
        Type type = typeof(Game_Manager).Assembly.GetType(parts[0]) ?? throw new ArgumentException("no script " + parts[0]);
        MethodInfo method = type.GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            ?? throw new ArgumentException("no public method " + target);
        object script = null;
        if (!method.IsStatic)
        {
            // The script used is the first component of that type on an object active in its
            // hierarchy, in Engine.Objects order. A static method is invoked with a null target.
            script = Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null)
                ?? throw new ArgumentException("no active " + parts[0]);
        }
        // Every parameter receives the same argument, converted by the parameter's type. For
        // example, "tap Game_Manager.f 3" passes 3 to an int parameter and "3" to a string one. A
        // method with no parameters ignores the argument.
        object[] args = method.GetParameters().Select(p => (object)(
            p.ParameterType == typeof(int) ? int.Parse(arg, Invariant)
            : p.ParameterType == typeof(bool) ? bool.Parse(arg)
            : arg)).ToArray();
        try
        {
            object result = method.Invoke(script, args);
            if (method.ReturnType != typeof(void)) Engine.Print("= " + result);
        }
        catch (TargetInvocationException e)
        {
            // A throw inside the game method arrives wrapped in TargetInvocationException. It is
            // logged as a script error rather than printed as "error:", so Do goes on.
            Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + target + ")");
        }
    }

    static void Set(GameObject go, string value)
    {
        // The first of Slider, Scrollbar and Dropdown that the object holds takes the value.
        // Assigning a Dropdown value runs its onValueChanged when the value changes.
        if (go.GetComponent<Slider>() is Slider slider) slider.value = float.Parse(value, Invariant);
        else if (go.GetComponent<Scrollbar>() is Scrollbar bar) bar.value = float.Parse(value, Invariant);
        else if (go.GetComponent<Dropdown>() is Dropdown dropdown) dropdown.value = int.Parse(value, Invariant);
        else throw new ArgumentException(go.name + " has no Slider, Scrollbar or Dropdown");
    }

    static void Show(GameObject go, string indent)
    {
        // "(off)" marks only objects whose own active flag is off. Children under an inactive
        // parent carry no mark.
        string line = indent + go.name + (go.activeSelf ? "" : " (off)");
        if (go.GetComponent<Text>() is Text text) line += " \"" + text.text + "\"";
        if (go.GetComponent<Image>() is Image image) line += " [" + (image.sprite ? image.sprite.name : "no sprite") + ", fill " + Format(image.fillAmount) + "]";
        if (go.GetComponent<Slider>() is Slider slider) line += " slider " + Format(slider.value);
        Engine.Print(line);
        // Each level of depth adds two spaces of indent.
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, indent + "  ");
    }

    static void Inspect(GameObject go)
    {
        // The state is "active" when the object is active in its hierarchy, "inactive parent" when
        // its own flag is on but an ancestor is off, and "inactive" otherwise.
        Engine.Print(go.name + " at " + go.transform.position + ", scale " + go.transform.localScale + ", tag " + go.tag
            + (go.activeInHierarchy ? ", active" : go.activeSelf ? ", inactive parent" : ", inactive"));
        foreach (var c in go.GetComponents<Component>())
        {
            // Only public instance fields are listed. Properties and fields declared on
            // UnityEngine.Object are left out.
            var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType != typeof(UnityEngine.Object));
            Engine.Print("  " + c.GetType().Name + ": " + string.Join(", ", fields.Select(f => f.Name + " = " + Format(f.GetValue(c)))));
        }
    }

    static string Format(object value)
    {
        switch (value)
        {
            case null: return "null";
            // A destroyed Unity object tests false, so it prints as "null" just as a real null
            // does.
            case UnityEngine.Object o: return o ? o.ToString() : "null";
            // For example, 2f prints "2", 0.5f prints "0.5", and 1.23456f prints "1.235".
            case float f: return f.ToString("0.###", Invariant);
            case string s: return "\"" + s + "\"";
            // Strings are matched by the case above first, since they are also IEnumerable and
            // would otherwise print as a list of characters. Nested lists recurse, so an int[] {1,
            // 2} prints "[1, 2]".
            case IEnumerable list: return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
            default: return Convert.ToString(value, Invariant);
        }
    }
}
