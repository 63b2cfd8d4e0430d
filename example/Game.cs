// The example's commands, one a line: each is echoed, then its output. Unity's part is done here: input,
// contacts and clicks go to the scene's objects, and a command advances the frames it takes.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public static class Game
{
    static Game()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.AddScene("GameMenuScene", Scenes.GameMenu);
        Engine.AddScene("IntroScene", Scenes.Intro);
        Engine.AddScene("MasterScene", Scenes.Master);
        Engine.AddScene("CatDemoScene", Scenes.CatDemo);
        Engine.AddScene("TMPSampleScene", Scenes.TMPSample);
    }

    public static void Start(string scene) => Engine.Launch(scene);

    public static void Run(string line)
    {
        Console.WriteLine("> " + line);
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (words.Length > 0) Do(words);
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.Message);
        }
    }

    static void Do(string[] w)
    {
        switch (w[0])
        {
            case "wait": Frames((int)Math.Round(float.Parse(w[1]) * 60)); return;
            case "key": Engine.Press(Enum.Parse<KeyCode>(w[1], true)); Frames(2); return;
            case "move": Player().SendMessage("OnMove", new InputValue(new Vector2(float.Parse(w[1]), float.Parse(w[2])))); break;
            case "jump": Player().SendMessage("OnJump", new InputValue(1f)); break;
            case "touch": case "leave": Engine.Contact(Find(w[1]), Find(w[2]), w[0] == "touch"); break;
            case "click": Click(Find(w[1])); break;
            case "select": Find(w[1]).GetComponent<TMP_Dropdown>().value = int.Parse(w[2]); break;
            case "type": Type(Find(w[1]), string.Join(" ", w.Skip(2))); break;
            case "place": Find(w[1]).transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4])); break;
            case "set": Set(Find(w[1]), w[2], w[3]); break;
            case "show": Show(Find(string.Join(" ", w.Skip(1)))); return;
            case "screen": Screen(); return;
            case "scene": SceneManager.LoadScene(w[1]); break;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
        Frames(1);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
    }

    static GameObject Find(string name) =>
        Engine.objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("nothing named " + name);

    // PlayerInput sends the actions to the player object.
    static GameObject Player() =>
        GameObject.FindGameObjectWithTag("Player") ?? throw new ArgumentException("no active player");

    static void Click(GameObject target)
    {
        var button = target.GetComponent<Button>() ?? throw new ArgumentException(target.name + " is not a button");
        if (!target.activeInHierarchy || target.GetComponentInParent<CanvasGroup>()?.interactable == false)
            throw new ArgumentException(target.name + " cannot be clicked now");
        button.onClick();
    }

    // As TMP_InputField does with a custom validator: each typed char goes through Validate.
    static void Type(GameObject target, string text)
    {
        var field = target.GetComponent<TMP_InputField>();
        foreach (char ch in text)
        {
            string current = field.text;
            int pos = current.Length;
            field.inputValidator.Validate(ref current, ref pos, ch);
            field.text = current;
        }
        Console.WriteLine($"{target.name}: {field.text}");
    }

    static void Set(GameObject target, string name, string value)
    {
        foreach (var c in target.GetComponents<Component>())
        {
            var field = c.GetType().GetField(name);
            if (field == null) continue;
            field.SetValue(c, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, value) : Convert.ChangeType(value, field.FieldType));
            return;
        }
        throw new ArgumentException($"{target.name} has no field {name}");
    }

    static void Show(GameObject target)
    {
        Console.WriteLine($"{target.name}: active {target.activeSelf}, position {target.transform.position}, parent {target.transform.parent?.name ?? "none"}");
        foreach (var c in target.GetComponents<Component>().Where(c => c is not Transform))
        {
            var members = c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m is FieldInfo || m is PropertyInfo)
                .Where(m => !m.DeclaringType.IsAssignableFrom(typeof(MonoBehaviour)))
                .Select(m => m.Name + "=" + Format(m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c)));
            Console.WriteLine($"  {c.GetType().Name}: {string.Join(", ", members)}");
        }
    }

    static string Format(object value) =>
        value is IEnumerable items && value is not string ? "[" + string.Join(", ", items.Cast<object>()) + "]" : value?.ToString()?.Replace("\n", " / ") ?? "null";

    static void Screen()
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        var active = Engine.objects.Where(g => g.activeInHierarchy).ToList();
        foreach (var g in active)
        {
            foreach (var text in g.GetComponents<TMP_Text>()) Console.WriteLine($"{g.name}: {Format(text.text)}");
            foreach (var text in g.GetComponents<UnityEngine.UI.Text>()) Console.WriteLine($"{g.name}: {text.text}");
            foreach (var group in g.GetComponents<CanvasGroup>()) Console.WriteLine($"{g.name}: alpha {group.alpha}");
        }
        var live = active.Select(g => g.GetComponent<CinemachineVirtualCamera>()).Where(c => c != null && c.enabled)
            .OrderByDescending(c => c.Priority).FirstOrDefault();
        if (live != null) Console.WriteLine("live camera: " + live.name);
    }
}

// Stands in for a UI button: its On Click list, as the scene wires it.
public class Button : MonoBehaviour
{
    public Action onClick;
}
