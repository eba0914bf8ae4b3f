// The host's part: starts the engine on the first scene, turns typed commands into frames, pointer
// events and button clicks, and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Keeps no state of its own: the engine and the scene objects hold it all.
/// </summary>
public static class Host
{
    /// <summary>A fresh engine with its saved settings in prefsFile (null: in memory), on the first scene.</summary>
    public static void Start(string prefsFile)
    {
        // Register must run before LoadScene, since it supplies the builder for Scenes.First.
        Engine.Reset();
        PlayerPrefs.Use(prefsFile);
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.First);
        Engine.Step();
    }

    /// <summary>
    /// Uses the invariant culture, so 1.5 parses on any machine locale; text that is not a number
    /// throws FormatException, which Program prints as an error line.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>Runs one command; returns what it printed, then the screen.</summary>
    public static string Execute(string line)
    {
        // Repeated spaces or tabs count as one separator; missing arguments throw
        // IndexOutOfRangeException, also caught and printed by Program.
        var words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        var result = new StringBuilder();
        // A blank line prints nothing, not even the screen.
        if (words.Length == 0) return "";
        switch (words[0])
        {
            // Each word after the target must be an integer: call T.M 2 5 passes boxed 2 and 5 to
            // a two-parameter method M of an active T.
            case "call": result.Append(Call(words[1], words.Skip(2).Select(int.Parse).Cast<object>().ToArray())); Engine.Step(); break;
            case "tap":
                Pointer("down", F(words[1]), F(words[2])); Engine.Step();
                Pointer("up", F(words[1]), F(words[2])); Engine.Step();
                break;
            case "drag": Drag(F(words[1]), F(words[2]), F(words[3]), F(words[4])); break;
            case "wait": Engine.Run(F(words[1])); break;
            case "scene": UnityEngine.SceneManagement.SceneManager.LoadScene(words[1]); Engine.Step(); break;
            // Matched case-insensitively, so lang english selects SystemLanguage.English; an
            // unknown name throws ArgumentException.
            case "lang": Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), words[1], true); Engine.Step(); break;
            case "show": break;
            // No screen follows an unknown command.
            default: return "unknown command: " + line + "\n";
        }
        return result + Screen();
    }

    /// <summary>A button's click or an animation event: the named method of the active component of that type.</summary>
    static string Call(string target, object[] args)
    {
        // Without a dot, parts[1] throws; text after a second dot is ignored.
        var parts = target.Split('.');
        // Compares the short class name only and takes the first of several matches;
        // FindObjectsOfType skips inactive objects.
        var comp = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == parts[0]);
        if (comp == null) return "no active " + parts[0] + "\n";
        MethodInfo m = null;
        // GetMethods never returns a base class's private methods, so each type up the chain is
        // searched with DeclaredOnly; only the name and parameter count are compared, so the first
        // overload with that count wins.
        for (var t = comp.GetType(); m == null && t != null; t = t.BaseType)
            m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .FirstOrDefault(x => x.Name == parts[1] && x.GetParameters().Length == args.Length);
        if (m == null) return "no method " + target + "\n";
        // Exceptions from the method arrive wrapped in TargetInvocationException, which is why
        // Program prints the InnerException message.
        var value = m.Invoke(comp, args);
        return m.ReturnType == typeof(void) ? "" : "returned " + value + "\n";
    }

    static Camera Camera { get { return Object.FindObjectOfType<Camera>(); } }

    static void Pointer(string kind, float x, float y)
    {
        var cam = Camera;
        // With a camera, x and y are world coordinates converted to screen pixels; without one
        // they pass through as screen coordinates.
        var data = new PointerEventData(cam == null ? new Vector2(x, y) : (Vector2)cam.WorldToScreenPoint(new Vector3(x, y)));
        // No raycast is done: every active, enabled behaviour with the matching handler interface
        // gets the event, wherever it sits.
        foreach (var b in Object.FindObjectsOfType<MonoBehaviour>())
        {
            if (!b.isActiveAndEnabled) continue;
            if (kind == "down" && b is IPointerDownHandler) ((IPointerDownHandler)b).OnPointerDown(data);
            if (kind == "drag" && b is IDragHandler) ((IDragHandler)b).OnDrag(data);
            if (kind == "up" && b is IPointerUpHandler) ((IPointerUpHandler)b).OnPointerUp(data);
        }
    }

    /// <summary>Press, move over ten frames, let the piece follow, release.</summary>
    static void Drag(float x1, float y1, float x2, float y2)
    {
        Pointer("down", x1, y1); Engine.Step();
        for (int i = 1; i <= 10; i++)
        {
            // Step i lies i tenths of the way: drag 0 -4.5 0 0.5 sends y -4.0, -3.5 and so on up
            // to 0.5.
            Pointer("drag", x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10);
            Engine.Step();
        }
        for (int i = 0; i < 30; i++) { Pointer("drag", x2, y2); Engine.Step(); }
        Pointer("up", x2, y2); Engine.Step();
    }

    /// <summary>
    /// Drops z: (1.34, -0.5, 0) prints as (1.34,-0.50).
    /// </summary>
    static string P(Vector3 v) { return string.Format(CultureInfo.InvariantCulture, "({0:F2},{1:F2})", v.x, v.y); }

    /// <summary>What the screen shows, with the lines the engine and the SDK printed since last time.</summary>
    public static string Screen()
    {
        var s = new StringBuilder();
        // Cleared after copying, so each printed line appears under one screen only.
        foreach (var line in Engine.Output) s.Append("  | ").Append(line).Append('\n');
        Engine.Output.Clear();
        s.Append("scene ").Append(Engine.activeScene).Append(string.Format(CultureInfo.InvariantCulture, "  (t={0:F2}s)\n", Time.time));
        if (Object.FindObjectOfType<GameMainPlay1>() != null)
        {
            s.Append("board (level, . empty, ## locked; @ world position):\n");
            for (int r = 0; r < 5; r++)
            {
                // Cells below are 16 characters wide, so these 8 spaces shift odd rows by half a
                // cell, as the board offsets odd rows by half a column.
                s.Append("  row ").Append(r).Append(':').Append(r % 2 == 1 ? "        " : "");
                for (int c = 0; c < 5; c++)
                {
                    var cell = GameClass.Game_Class_GameMainTitle[r, c];
                    var p = cell == null ? null : cell.GetComponent<PeasTitle>();
                    // ? means no cell or no PeasTitle, ## a locked cell, . a negative level;
                    // otherwise the level number.
                    string v = p == null ? "?" : p.Suo ? "##" : p.Peas_Title_BoxType < 0 ? "." : p.Peas_Title_BoxType.ToString();
                    // Both branches give 16 characters: 2 spaces plus 14, or 2 spaces, a 2-wide
                    // level, @ and an 11-wide position.
                    s.Append(p == null || p.Suo ? "  " + v.PadRight(14) : "  " + v.PadRight(2) + "@" + P(cell.transform.position).PadRight(11));
                }
                s.Append('\n');
            }
            var mouse = Object.FindObjectOfType<MousnPostionChoicePeople>();
            if (mouse != null && mouse.WillMoveGame != null)
            {
                s.Append("piece in hand:");
                foreach (var t in mouse.WillMoveGame.GetComponentsInChildren<PeasTitle>())
                    s.Append(' ').Append(t.Peas_Title_BoxType).Append('@').Append(P(t.transform.position));
                s.Append(mouse.RotationGa.activeSelf ? "  [rotate]" : "").Append("  (spawn area x -1.5..1.5, y -6..-3; the piece rides 2.1 above the finger)\n");
            }
        }
        foreach (var t in Object.FindObjectsOfType<Text>()) s.Append("  ").Append(t.name).Append(": ").Append(t.text).Append('\n');
        // The null test drops destroyed panels, which compare equal to null in Unity.
        var open = Scenes.Panels.Where(p => p != null && p.activeInHierarchy).Select(p => p.name).ToArray();
        if (open.Length > 0) s.Append("  shown: ").Append(string.Join(", ", open)).Append('\n');
        var skinned = Object.FindObjectsOfType<Image>().Select(i => i.sprite).Concat(Object.FindObjectsOfType<SpriteRenderer>().Select(r => r.sprite))
            .Where(sp => sp != null && sp.resourcePath != null).Select(sp => sp.resourcePath).Distinct().ToArray();
        if (skinned.Length > 0) s.Append("  skin: ").Append(string.Join(", ", skinned)).Append('\n');
        return s.ToString();
    }
}
