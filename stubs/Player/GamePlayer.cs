// The stand-in player's commands: click, tap, press, drag, type, back, wait, screen, prefs. The program reads
// them from standard input; the tests call them directly. After each it tells what the game asked the device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class GamePlayer
{
    static int callsShown, moviesShown;

    /// <summary>Starts the game afresh: no objects, PlayerPrefs in saveFolder, the named (or first) scene built.</summary>
    public static void Boot(string saveFolder, string scene)
    {
        Engine.Reset();
        callsShown = 0;
        moviesShown = 0;
        PlayerPrefs.Folder = saveFolder;
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadFirstScene(scene ?? Scenes.First);
        Engine.Frame();
    }

    /// <summary>Runs one command line and returns what it prints, then what the game asked the device meanwhile.</summary>
    public static string Execute(string line)
    {
        string output = Command(line);
        string device = Device();
        return output.Length > 0 && device.Length > 0 ? output + "\n" + device : output + device;
    }

    /// <summary>A line for each call to the stand-in Android activity and each movie played since the last look.</summary>
    public static string Device()
    {
        List<string> lines = new List<string>();
        for (; callsShown < AndroidJavaObject.Calls.Count; callsShown++)
        {
            string call = AndroidJavaObject.Calls[callsShown];
            if (call.StartsWith("PayMoney ")) call += ", answered " + (AndroidJavaObject.AnswerPaid ? "paid" : "unpaid");
            lines.Add("[Device] " + call);
        }
        for (; moviesShown < Handheld.Movies.Count; moviesShown++) lines.Add("[Device] movie " + Handheld.Movies[moviesShown]);
        return string.Join("\n", lines);
    }

    static string Command(string line)
    {
        string[] p = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0) return "";
        try
        {
            switch (p[0])
            {
                case "click": return Click(line.Trim().Substring(6).Trim());
                case "tap": return Touch(p[1], p[2], 0);
                case "press": return Touch(p[1], p[2], float.Parse(p[3], CultureInfo.InvariantCulture));
                case "drag": return Drag(Point(p[1], p[2]), Point(p[3], p[4]));
                case "type": return Type(p[1], line.Trim().Substring(5 + p[1].Length).Trim());
                case "back": Input.PressKey(KeyCode.Escape); Engine.Frame(); return "";
                case "wait": Engine.Run(float.Parse(p[1], CultureInfo.InvariantCulture)); return "";
                case "screen": return Screen();
                case "prefs": return Prefs();
                default: return "unknown command: " + p[0];
            }
        }
        catch (IndexOutOfRangeException) { return "missing argument: " + line; }
        catch (FormatException) { return "bad number: " + line; }
    }

    /// <summary>A touch at screen point x, y held for the given seconds (a tap holds it one frame).</summary>
    public static string Touch(string x, string y, float seconds)
    {
        Input.Touch(new Vector3(float.Parse(x, CultureInfo.InvariantCulture), float.Parse(y, CultureInfo.InvariantCulture), 0));
        Engine.Frame();
        if (seconds > 0) Engine.Run(seconds);
        Input.Release();
        Engine.Frame();
        return "";
    }

    /// <summary>Typing into the text input whose path ends with path: its label takes the text.</summary>
    public static string Type(string path, string text)
    {
        foreach (GameObject go in Engine.LiveObjects())
        {
            UIInput input = go.GetComponent<UIInput>();
            string shown = ShownPath(go.transform);
            if (input != null && go.activeInHierarchy && (shown == path || shown.EndsWith("/" + path)))
            {
                input.label.text = text;
                return "";
            }
        }
        return "no text input " + path;
    }

    static Vector3 Point(string x, string y)
    {
        return new Vector3(float.Parse(x, CultureInfo.InvariantCulture), float.Parse(y, CultureInfo.InvariantCulture), 0);
    }

    /// <summary>A touch at from that moves to to over ten frames, then lets go.</summary>
    public static string Drag(Vector3 from, Vector3 to)
    {
        Input.Touch(from);
        Engine.Frame();
        for (int i = 1; i <= 10; i++)
        {
            Input.mousePosition = Vector3.Lerp(from, to, i / 10f);
            Engine.Frame();
        }
        Input.Release();
        Engine.Frame();
        return "";
    }

    /// <summary>An NGUI click on the active object whose path ends with path (press, release, click); it needs an enabled collider.</summary>
    public static string Click(string path)
    {
        GameObject target = null;
        foreach (GameObject go in Engine.LiveObjects())
        {
            string shown = ShownPath(go.transform);
            if (go.activeInHierarchy && (shown == path || shown.EndsWith("/" + path)))
                target = go;
        }
        if (target == null) return "no active object " + path;
        Collider c = target.GetComponent<Collider>();
        if (c == null || !c.enabled) return path + " takes no click";
        target.SendMessage("OnPress", true);
        target.SendMessage("OnPress", false);
        target.SendMessage("OnClick");
        Engine.Frame();
        return "";
    }

    /// <summary>The shown windows (and notices) with their visible labels, sprites and buttons.</summary>
    public static string Screen()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject root in Engine.Roots())
        {
            if (root.GetComponent<UIManager>() == null) continue;
            foreach (Transform layer in root.transform)
                foreach (Transform w in layer)
                {
                    if (!w.gameObject.activeSelf) continue;
                    sb.AppendLine("[" + w.gameObject.name + "]");
                    UILabel own = w.GetComponent<UILabel>();
                    if (own != null) sb.AppendLine("  \"" + own.text + "\"");
                    Widgets(w, "", sb);
                }
        }
        Battle(sb);
        Editor(sb);
        return sb.ToString().TrimEnd();
    }

    /// <summary>In a battle: its state, the castle's buildings with the life of each block, and the units.</summary>
    static void Battle(StringBuilder sb)
    {
        if (ManagerBattlefield.Instance == null && ManagerActivity.Instance == null) return;
        sb.AppendLine("[Battle] " + ToolSingleton<ManagerGameState>.Instance.GetState + ", time scale " + Time.timeScale + ", attack " + ModelBattlefield.Instance.AttackID);
        IndicatorManager indicators = IndicatorManager.GetInstance();
        if (indicators != null)
        {
            Range(sb, "circle", indicators.rangeIndicator);
            Range(sb, "cone", indicators.rangeIndicatorCone);
            Range(sb, "rectangle", indicators.rangeIndicatorRect);
        }
        foreach (GameObject go in Engine.LiveObjects())
        {
            if (!go.activeInHierarchy) continue;
            ViewBuilding building = go.GetComponent<ViewBuilding>();
            if (building != null && building.MyModel != null)
            {
                ModelBuilding m = (ModelBuilding)building.MyModel;
                sb.Append("  building " + go.name.Replace("(Clone)", "") + " at " + Cell(go.transform.position) + ":");
                Block(sb, "core", m.theCore); Block(sb, "left wall", m.leftWall); Block(sb, "right wall", m.rightWall); Block(sb, "ceiling", m.theCeiling);
                sb.AppendLine();
            }
            ViewUnit unit = go.GetComponent<ViewUnit>();
            if (unit != null && unit.MyModel != null)
            {
                ModelUnit m = (ModelUnit)unit.MyModel;
                sb.AppendLine("  unit " + m.UnitID + " " + go.name.Replace("(Clone)", "") + " at " + Cell(go.transform.position) + ": life " + m._life + "/" + m._maxLife);
            }
        }
    }

    /// <summary>In the castle editor: each building on its grid cell, and whether it is shown red (placed where it does not fit).</summary>
    static void Editor(StringBuilder sb)
    {
        List<string> rooms = new List<string>();
        foreach (GameObject go in Engine.LiveObjects())
        {
            ViewEditRoom view = go.GetComponent<ViewEditRoom>();
            if (view == null || !go.activeInHierarchy) continue;
            ModelEditRoom m = (ModelEditRoom)view.MyModel;
            MeshRenderer r = go.GetComponent<MeshRenderer>();
            bool red = r != null && r.sharedMaterial != null && r.sharedMaterial.color.Equals(Color.red);
            rooms.Add("  building " + m.RoomId + " at (" + m.gridX + ", " + m.gridY + ")" + (red ? " red" : ""));
        }
        if (rooms.Count == 0) return;
        sb.AppendLine("[Editor]");
        foreach (string line in rooms) sb.AppendLine(line);
    }

    /// <summary>A tower's range as IndicatorManager draws it: the shape, its centre and its width by height.</summary>
    static void Range(StringBuilder sb, string shape, Transform indicator)
    {
        if (indicator == null || !indicator.gameObject.activeInHierarchy) return;
        Vector3 size = indicator.localScale;
        sb.AppendLine("  range " + shape + " at " + Cell(indicator.position) + ", " + size.x.ToString("0.#", CultureInfo.InvariantCulture) + " by " + size.y.ToString("0.#", CultureInfo.InvariantCulture));
    }

    static void Block(StringBuilder sb, string name, ModelBlock block)
    {
        if (block != null && block.maxLife > 0) sb.Append(" " + name + " " + block.crtLife + "/" + block.maxLife);
    }

    static string Cell(Vector3 p)
    {
        return "(" + p.x.ToString("0.#", CultureInfo.InvariantCulture) + ", " + p.y.ToString("0.#", CultureInfo.InvariantCulture) + ")";
    }

    static void Widgets(Transform t, string path, StringBuilder sb)
    {
        foreach (Transform ch in t)
        {
            if (!ch.gameObject.activeSelf) continue;
            string p = path.Length == 0 ? Name(ch) : path + "/" + Name(ch);
            List<string> parts = new List<string>();
            Collider c = ch.GetComponent<Collider>();
            if (c != null && c.enabled) parts.Add("button");
            UILabel label = ch.GetComponent<UILabel>();
            if (label != null && label.enabled) parts.Add("\"" + label.text.Replace("\n", "\\n") + "\"");
            UISprite sprite = ch.GetComponent<UISprite>();
            if (sprite != null && sprite.enabled && sprite.spriteName.Length > 0) parts.Add("sprite " + sprite.spriteName);
            UIProgressBar bar = ch.GetComponent<UIProgressBar>();
            if (bar != null) parts.Add("value " + bar.value.ToString("0.00", CultureInfo.InvariantCulture));
            if (parts.Count > 0) sb.AppendLine("  " + p + ": " + string.Join(" ", parts));
            Widgets(ch, p, sb);
        }
    }

    /// <summary>An object's name, with "#N" (from 1) when siblings share it, as the screen prints it and click takes it.</summary>
    static string Name(Transform t)
    {
        if (t.parent == null) return t.gameObject.name;
        int same = 0, index = 0;
        foreach (Transform s in t.parent)
        {
            if (s.gameObject.name != t.gameObject.name) continue;
            same++;
            if (s == t) index = same;
        }
        return same > 1 ? t.gameObject.name + "#" + index : t.gameObject.name;
    }

    static string ShownPath(Transform t)
    {
        return t.parent == null ? Name(t) : ShownPath(t.parent) + "/" + Name(t);
    }

    public static string Prefs()
    {
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<string, object> kv in PlayerPrefs.All())
            sb.AppendLine(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
        return sb.ToString().TrimEnd();
    }
}
