/*
 * Drives scene 0 from typed commands and answers each with lines for what a player would see or
 * hear change. The constructor starts the scene, runs one frame and stores a first snapshot in
 * seen. Do hands the words to Act, runs the frames Act asks for, then Changes compares a fresh
 * Look snapshot with seen and replaces it. A refused command comes back as one line and leaves
 * seen as it was, so anything it did is told with the next accepted command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part: scene 0 loaded, a frame run after each typed command, and a line for each
// thing a player would see or hear change.
public class Game
{
    /// <summary>
    /// The last snapshot holds the value and parent visibility key for each label|property key;
    /// only the constructor and Changes replace it.
    /// </summary>
    Dictionary<string, (string value, string parent)> seen;

    public Game()
    {
        SceneManager.AddScene(0, Scene.Build);
        Host.Begin(0);
        // The snapshot is taken after one frame, so the state that frame leaves is the baseline
        // and the first command does not tell it.
        Host.Frame();
        seen = Look().ToDictionary(s => s.key, s => (s.value, s.parent));
    }

    public List<string> Do(string line)
    {
        // Runs of spaces count as one separator; a blank line runs no frame and tells nothing.
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return new List<string>();
        // An InvalidOperationException from Act or from a frame becomes the only returned line,
        // and Changes is skipped.
        try
        {
            var frames = Act(words);
            for (var i = 0; i < frames; i++) Host.Frame();
        }
        catch (InvalidOperationException refusal)
        {
            return new List<string> { refusal.Message };
        }
        return Changes();
    }

    // Does what the command says and tells how many frames to run after it.
    int Act(string[] w)
    {
        // Each verb checks its word count in its guard; a known verb with a wrong count falls
        // through to the usage error below.
        switch (w[0])
        {
            case "type" when w.Length >= 2:
                var field = Find(w[1]).GetComponent<InputField>();
                if (field == null || !field.interactable) throw new InvalidOperationException(w[1] + " takes no typing");
                // All words after the name form the text, rejoined with single spaces, so "type x"
                // alone empties it; onEndEdit is then raised by hand with that text.
                field.text = string.Join(" ", w.Skip(2));
                field.onEndEdit.Invoke(field.text);
                return 1;
            case "click" when w.Length == 2:
                var clicked = Find(w[1]);
                // Each active, enabled click handler on the object gets the click; with none, the
                // frame still runs and nothing is told.
                foreach (var b in clicked.GetComponents<MonoBehaviour>().Where(b => b is IPointerClickHandler && b.isActiveAndEnabled))
                {
                    Host.Call(b, "OnPointerClick", new PointerEventData());
                }
                return 1;
            case "press" when w.Length == 2:
                Input.Press(Key(w[1]));
                return 1;
            case "hold" when w.Length == 2:
                Input.Hold(Key(w[1]));
                return 1;
            case "release" when w.Length == 2:
                Input.Release(Key(w[1]));
                return 1;
            case "axis" when w.Length >= 3:
                // The axis name is every word between the verb and the last, so "axis Mouse X 90"
                // sets "Mouse X" to 90.
                Input.SetAxis(string.Join(" ", w.Skip(1).SkipLast(1)), Number(w[^1]));
                return 1;
            case "wait" when w.Length == 2:
                // Seconds become frames: at a deltaTime of 0.02, "wait 1" runs 50 frames; halves
                // round to even, and zero or negative seconds run none.
                return (int)Math.Round(Number(w[1]) / Host.deltaTime);
            case "walk" when w.Length == 2:
                // The target is found before the player, so an unknown name is reported first;
                // only x and z are taken, with y set to 0.
                var at = Find(w[1]).transform.position;
                var player = GameObject.FindWithTag("Player") ?? throw new InvalidOperationException("the player is not in the world yet");
                player.transform.position = new Vector3(at.x, 0, at.z);
                return 1;
            case "touch" when w.Length == 3:
                GameObject one = Find(w[1]), other = Find(w[2]);
                // Each object gets both messages naming the other, so the handler reacts whichever
                // side holds it.
                foreach (var (a, b) in new[] { (one, other), (other, one) })
                {
                    a.SendMessage("OnCollisionEnter", new Collision(b.transform));
                    a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
                }
                return 1;
            case "mouse" when w.Length == 3:
                var over = Find(w[1]);
                Input.SetMouseButtonDown((int)Number(w[2]));
                over.SendMessage("OnMouseOver", null);
                return 1;
        }
        throw new InvalidOperationException("unknown command: " + string.Join(" ", w)
            + " (type NAME TEXT, click NAME, press|hold|release KEY, axis NAME VALUE, wait SECONDS, walk NAME, touch NAME OTHER, mouse NAME BUTTON, quit)");
    }

    static GameObject Find(string name)
    {
        // Several matches resolve to the first active one in Host.Objects order; if all of them
        // are inactive, the error says so.
        var found = Host.Objects().Where(o => o.name == name).ToList();
        if (found.Count == 0) throw new InvalidOperationException("nothing named " + name);
        return found.FirstOrDefault(o => o.activeInHierarchy) ?? throw new InvalidOperationException(name + " is not shown");
    }

    static KeyCode Key(string name) =>
        Enum.TryParse<KeyCode>(name, out var key) ? key : throw new InvalidOperationException("unknown key " + name + " (" + string.Join(", ", Enum.GetNames<KeyCode>()) + ")");

    static float Number(string text) =>
        float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : throw new InvalidOperationException("not a number: " + text);

    List<string> Changes()
    {
        var said = new List<string>();
        HashSet<string> flipped = new HashSet<string>(), told = new HashSet<string>();
        var now = Look();
        foreach (var (key, value, line, parent, shown) in now)
        {
            // self is the visibility key of this entry's object, e.g. "door|text" gives
            // "door|shown".
            var known = seen.TryGetValue(key, out var before);
            var self = key.Remove(key.LastIndexOf('|')) + "|shown";
            // A flip is told unless its parent's flip came earlier in this pass, which holds when
            // parents are listed before children. A new object is told only if it appears shown,
            // and told collects the objects whose flip was told.
            if (key.EndsWith("|shown"))
            {
                if (known && before.value == value) continue;
                flipped.Add(key);
                if (!flipped.Contains(parent) && (known || value == "yes"))
                {
                    said.Add(line);
                    told.Add(key);
                }
            }
            else if (known && before.value == value
                ? shown && key.EndsWith("|text") && value != "" && told.Contains(self)
                : shown && (known || !key.EndsWith("|at") && !key.EndsWith("|turned")))
            {
                // Two paths reach here. An unchanged value is retold only as the non-empty text of
                // an object just told shown, so a label reappearing with "Hi" also says it reads
                // "Hi". A changed or new value is told only while shown, and a new object's
                // position and rotation are left out.
                said.Add(line);
            }
        }
        // What was shown and is gone from the world is told hidden, unless its parent is gone too.
        var keys = now.Select(s => s.key).ToHashSet();
        // A root's parent key is "", which is never a key, so a gone root is always told.
        var gone = seen.Where(s => s.Key.EndsWith("|shown") && s.Value.value == "yes" && !keys.Contains(s.Key)).ToList();
        foreach (var (key, (_, parent)) in gone)
        {
            if (!gone.Any(g => g.Key == parent)) said.Add(key.Remove(key.LastIndexOf('|')) + " hidden");
        }
        // Keys must be unique, since ToDictionary throws on a repeat, e.g. one coming from an
        // object with two Text components.
        seen = now.ToDictionary(s => s.key, s => (s.value, s.parent));
        return said;
    }

    // What can be seen or heard, each with a key to compare it by, the line that tells it,
    // the key of its parent's visibility, and whether it is shown.
    static List<(string key, string value, string line, string parent, bool shown)> Look()
    {
        var all = new List<(string, string, string, string, bool)>();
        // labels[up] below needs Host.Objects to list each parent before its children.
        var objects = Host.Objects().ToList();
        var names = objects.GroupBy(o => o.name).ToDictionary(g => g.Key, g => g.Count());
        var labels = new Dictionary<GameObject, string>();
        foreach (var o in objects)
        {
            var up = o.transform.parent?.gameObject;
            var label = o.name;
            // A name unique in the whole world is its own label. A repeated one gets its parent's
            // label before it and, among same-named siblings, a 1-based number in list order, e.g.
            // "leaderboardRows/playerInfo(Clone)#2".
            if (names[o.name] > 1)
            {
                var twins = objects.Where(x => x.transform.parent == o.transform.parent && x.name == o.name).ToList();
                label = (up == null ? "" : labels[up] + "/") + o.name + (twins.Count > 1 ? "#" + (twins.IndexOf(o) + 1) : "");
            }
            labels[o] = label;
            // This is taken once per object, so every entry of an inactive object, or of one under
            // an inactive parent, counts as not shown.
            var shown = o.activeInHierarchy;
            void Add(string what, object value, string line) =>
                all.Add((label + "|" + what, value.ToString(), label + " " + line, up == null ? "" : labels[up] + "|shown", shown));
            Add("shown", shown ? "yes" : "no", shown ? "shown" : "hidden");
            // These are local values, so moving a parent does not tell its children as moved.
            Add("at", Vector(o.transform.localPosition), "at " + Vector(o.transform.localPosition));
            Add("turned", Vector(Signed(o.transform.localEulerAngles)), "turned " + Vector(Signed(o.transform.localEulerAngles)));
            foreach (var c in o.GetComponents<Component>())
            {
                switch (c)
                {
                    case Text t:
                        // The value keeps real newlines; only the line escapes them.
                        Add("text", t.text, "reads \"" + t.text.Replace("\n", "\\n") + "\"");
                        break;
                    case InputField f:
                        Add("input", f.text, "input \"" + f.text + "\"");
                        Add("interactable", f.interactable, f.interactable ? "enabled" : "disabled");
                        break;
                    case Button b:
                        Add("interactable", b.interactable, b.interactable ? "enabled" : "disabled");
                        break;
                    case Image i:
                        Add("colour", Colour(i.color), "colour " + Colour(i.color));
                        if (i.sprite) Add("sprite", i.sprite.name, "sprite " + i.sprite.name);
                        break;
                    case MeshRenderer m:
                        Add("mesh", m.enabled, m.enabled ? "mesh shown" : "mesh hidden");
                        Add("colour", Colour(m.material.color), "colour " + Colour(m.material.color));
                        break;
                    case Animator a:
                        Add("animation", a.enabled, a.enabled ? "animation plays" : "animation stopped");
                        break;
                    case AudioSource s:
                        // The line is the same whatever s.plays holds, so each change of that
                        // value is told as a bare "sound".
                        Add("sound", s.plays, "sound");
                        break;
                    case Camera cam:
                        // The value is the raw field of view, while the alpha below is rounded
                        // first. So a view change hidden by rounding is still told, but such an
                        // alpha change is not.
                        Add("view", cam.fieldOfView, "field of view " + Number(cam.fieldOfView));
                        break;
                    case CanvasGroup g:
                        Add("alpha", Number(g.alpha), "alpha " + Number(g.alpha));
                        break;
                }
            }
        }
        var cursor = (Cursor.lockState == CursorLockMode.Locked ? "locked" : "free") + (Cursor.visible ? ", visible" : ", hidden");
        // This world-wide entry has no parent key and is always shown, so every cursor change is
        // told.
        all.Add(("cursor|state", cursor, "cursor " + cursor, "", true));
        return all;
    }

    /// <summary>
    /// Rounds to two decimals with halves to even; adding 0.0 turns a negative zero into 0, so
    /// -0.001 prints "0", not "-0".
    /// </summary>
    static string Number(float f) => (Math.Round(f, 2) + 0.0).ToString(CultureInfo.InvariantCulture);
    static string Vector(Vector3 v) => "(" + Number(v.x) + ", " + Number(v.y) + ", " + Number(v.z) + ")";
    /// <summary>
    /// Turns Unity's 0 to 360 degree angles into -180 to 180, e.g. 324 becomes -36; 180 itself
    /// stays.
    /// </summary>
    static Vector3 Signed(Vector3 v) => new Vector3(v.x > 180 ? v.x - 360 : v.x, v.y > 180 ? v.y - 360 : v.y, v.z > 180 ? v.z - 360 : v.z);

    static string Colour(Color c)
    {
        foreach (var (name, named) in new[] { ("yellow", Color.yellow), ("white", Color.white), ("green", Color.green), ("blue", Color.blue), ("cyan", Color.cyan) })
        {
            // Equality is exact, so only a colour matching a named one in every component gets its
            // name; any other prints as rounded r, g, b, a.
            if (named.r == c.r && named.g == c.g && named.b == c.b && named.a == c.a) return name;
        }
        return "(" + Number(c.r) + ", " + Number(c.g) + ", " + Number(c.b) + ", " + Number(c.a) + ")";
    }
}
