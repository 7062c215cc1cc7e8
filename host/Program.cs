// The start: Unity's part for the game's scripts. It registers the two scenes, loads "Main Menu"
// and reads one command a line from standard input until `quit`, end of input or
// Application.Quit. `--editor` plays as in the Unity editor (keyboard axes).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Application.isEditor = args.Contains("--editor");
        Scenes.Register();
        Engine.Load("Main Menu");
        string line;
        // Reading stops at end of input, on a line that trims to quit, or once a command has made
        // the game quit; the quitting test comes first, so no line is read after that.
        while (!Application.quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // A failing command, such as a missing argument or an unknown name, prints its message
            // and the loop goes on.
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    public static void Run(string line)
    {
        // Runs of spaces count as one separator; a blank line does nothing.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "step":
                // step alone runs one engine step; 0 or a negative count runs none, and the loop
                // stops early once the game quits.
                for (int n = w.Length > 1 ? int.Parse(w[1]) : 1; n > 0 && !Application.quitting; n--) Engine.Step();
                break;
            // The click is queued on Engine.clicks, not run now; w[1] is read only when that
            // action runs, so a missing name fails then.
            case "click": Engine.clicks.Add(() => Click(w[1])); break;
            // Keeps the rest of the line with its inner spaces: press Start Game gives Start Game,
            // once the five letters of press are cut off.
            case "press": GUI.pressed = line.Trim().Substring(5).Trim(); break;
            case "key": Input.keys.Add(w[1]); break;
            case "axis": Input.axes[w[1]] = F(w[2]); break;
            case "tilt": Input.acceleration = new Vector3(F(w[1]), F(w[2]), F(w[3])); break;
            case "stick":
                foreach (var stick in Live().OfType<Joystick>()) stick.position = new Vector2(F(w[1]), F(w[2]));
                break;
            case "add": Add(w); break;
            case "set": Set(Get(w[1]), w[2], w.Skip(3).Select(F).ToArray()); break;
            case "touch": Contact(w, "OnTriggerEnter"); break;
            case "leave": Contact(w, "OnTriggerExit"); break;
            case "hit": Contact(w, "OnCollisionEnter"); break;
            case "show": Show(Get(w[1])); break;
            case "screen":
                foreach (var d in GUI.drawn) Console.WriteLine("draw " + d);
                foreach (var text in Live().OfType<Text>()) Console.WriteLine("text " + text.name + ": " + text.text);
                break;
            default: Console.WriteLine("unknown command: " + w[0]); break;
        }
    }

    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static Component[] Live() { return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToArray(); }

    static GameObject Get(string name)
    {
        var go = Scenes.Find(name);
        if (go == null) throw new ArgumentException("no object " + name);
        return go;
    }

    // A uGUI button: the public METHOD() of the first live script that has it.
    static void Click(string method)
    {
        // The first live script, in object and component order, with a public parameterless method
        // of that name; disabled scripts qualify too, as Live does not test enabled.
        var target = Live().OfType<MonoBehaviour>().FirstOrDefault(c => c.GetType().GetMethod(method, Type.EmptyTypes) != null);
        if (target == null) Console.WriteLine("no live script has " + method + "()");
        else Engine.Send(target, method);
    }

    // add TYPE NAME [X Y Z] [TAG]
    static void Add(string[] w)
    {
        Type type = w[1] == "GameObject" ? null : typeof(Airplane).Assembly.GetType(w[1]);
        if (w[1] != "GameObject" && type == null) throw new ArgumentException("no script " + w[1]);
        var go = new GameObject(w[2]);
        // Kept inactive until Props, the script and Fill are in place, so it goes live with its
        // fields set.
        go.SetActive(false);
        if (w.Length >= 6) go.transform.position = new Vector3(F(w[3]), F(w[4]), F(w[5]));
        // A tag is read at 4 or 7 words: add GameObject box Terrain, or add GameObject box 0 0 0
        // Terrain.
        if (w.Length % 3 == 1) go.tag = w[w.Length - 1];
        Scenes.Props(go);
        if (type != null) go.AddComponent(type);
        Scenes.Fill(go);
        go.SetActive(true);
    }

    // set NAME FIELD V [V V]: a public number or Vector3 field of the object's script, as the inspector sets it.
    static void Set(GameObject go, string field, float[] v)
    {
        var script = go.components.OfType<MonoBehaviour>().FirstOrDefault(c => c.GetType().GetField(field) != null);
        if (script == null) throw new ArgumentException("no script of " + go.name + " has " + field);
        var f = script.GetType().GetField(field);
        // A Vector3 field takes the first three numbers; any other takes only the first, through
        // Convert.ChangeType, so 2.5 set on an int field becomes 2, as Convert rounds halves to
        // even.
        f.SetValue(script, f.FieldType == typeof(Vector3) ? new Vector3(v[0], v[1], v[2]) : Convert.ChangeType(v[0], f.FieldType));
    }

    // An object that is not live, or whose Collider is off, takes part in no contact.
    static void Contact(string[] w, string message)
    {
        GameObject a = Get(w[1]), b = Get(w[2]);
        // An object with no Collider still takes part; only an inactive object or a disabled
        // Collider blocks the contact.
        var idle = new[] { a, b }.FirstOrDefault(o => !o.activeInHierarchy || o.GetComponent<Collider>() is Collider c && !c.enabled);
        if (idle != null)
        {
            Console.WriteLine("no contact: " + idle.name + (idle.activeInHierarchy ? " has its Collider off" : " is not live"));
            return;
        }
        // Both objects get the message, a first: a collision carries a Collision naming the other,
        // and a trigger carries the other's Collider.
        if (message == "OnCollisionEnter")
        {
            a.SendMessage(message, new Collision { gameObject = b });
            b.SendMessage(message, new Collision { gameObject = a });
        }
        else
        {
            a.SendMessage(message, b.GetComponent<Collider>());
            b.SendMessage(message, a.GetComponent<Collider>());
        }
    }

    static void Show(GameObject go)
    {
        Console.WriteLine(go.name + (go.activeSelf ? " active" : " inactive") + " at " + go.transform.position + " turned " + go.transform.eulerAngles);
        foreach (var c in go.components.Where(c => c is MonoBehaviour || c is Text))
        {
            Console.WriteLine("  " + c.GetType().Name + (((Behaviour)c).enabled ? "" : " (disabled)"));
            // DeclaredOnly lists the fields that the script's own class declares, statics
            // included, and leaves out inherited ones.
            foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
                Console.WriteLine("    " + f.Name + " = " + Format(f.GetValue(f.IsStatic ? null : c)));
        }
    }

    static string Format(object v)
    {
        // Unity objects print by name, or null when their bool test fails; arrays print their
        // items the same way.
        if (v is UnityEngine.Object o) return o ? o.name : "null";
        if (v is Array a) return "[" + string.Join(", ", a.Cast<object>().Select(Format)) + "]";
        return v == null ? "null" : v.ToString();
    }
}
