// The player's fingers and eyes on the laid-out scene: each command runs the frames the game needs
// to react. A button can be tapped while it is on screen: active, and not in a closed popup.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using ZucksAdNetwork;

public static class Player
{
    /// <summary>
    /// What a command waits for the game to react: long enough for a change of screen.
    /// </summary>
    public const float Settle = 1.0f;

    public static MainProcessCode Main { get { return GameObject.Find("System/MainProcessCode").GetComponent<MainProcessCode>(); } }

    public static void Frames(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++) Engine.Frame();
    }

    /// <summary>
    /// Runs one typed command; false for quit.
    /// </summary>
    public static bool Command(string line)
    {
        string[] words = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        string word = words.Length > 0 ? words[0] : string.Empty;
        string rest = words.Length > 1 ? words[1] : string.Empty;
        float number = 0;
        if ((word == "cell" || word == "wait") && !float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number)) word = "?";
        switch (word)
        {
            case "": break;
            case "tap": if (rest == string.Empty) TapEmpty(); else if (!Tap(rest)) Console.WriteLine("no " + rest + " on screen"); break;
            case "cell": if (!Cell((int)number)) Console.WriteLine("no cell " + rest + " on screen"); break;
            case "type": if (!Type(rest)) Console.WriteLine("no text field on screen"); break;
            case "dialog": if (!Dialog(rest == "yes")) Console.WriteLine("no dialog on screen"); break;
            case "adtap": if (!AdTap()) Console.WriteLine("no rectangle ad on screen"); break;
            case "wait": Frames(number); break;
            case "show": Console.Write(Show()); break;
            case "pause": Engine.Pause(true); Frames(Settle); break;
            case "resume": Engine.Pause(false); Frames(Settle); break;
            case "zucks": Zucks(rest); break;
            case "zuckslog": if (rest == "show") ZucksAdNetworkLog.Show(); else ZucksAdNetworkLog.Hide(); break;
            case "quit": return false;
            default:
                Console.WriteLine("commands: tap NAME | tap | cell N | type TEXT | dialog yes|no | adtap | wait SECONDS | show | pause | resume | zucks load|show|dismiss | zuckslog show|hide | quit");
                break;
        }
        return true;
    }

    /// <summary>
    /// A press and a release on the button's spot, then the game's reaction.
    /// </summary>
    public static bool Tap(string name)
    {
        GameObject button = Buttons().FirstOrDefault(b => b.name == name);
        if (button == null) return false;
        Touch(button.transform.position);
        return true;
    }

    /// <summary>
    /// A tap where no button is.
    /// </summary>
    public static void TapEmpty()
    {
        Touch(new Vector3(0, -4.6f, 0));
    }

    static void Touch(Vector3 world)
    {
        Camera camera = GameObject.Find("System/Main Camera").GetComponent<Camera>();
        Vector2 screen = camera.WorldToScreenPoint(world);
        Engine.Frame(new Touch { phase = TouchPhase.Began, position = screen });
        Engine.Frame(new Touch { phase = TouchPhase.Ended, position = screen });
        Frames(Settle);
    }

    /// <summary>
    /// A click on the menu cell whose code is n; a disabled button takes no click.
    /// </summary>
    public static bool Cell(int n)
    {
        UIButtonInputListenerCode cell = Screens().SelectMany(Walk).Select(t => t.GetComponent<UIButtonInputListenerCode>()).FirstOrDefault(c => c != null && c.code == n);
        if (cell == null) return false;
        UnityEngine.UI.Button button = cell.GetComponent<UnityEngine.UI.Button>();
        if (button.enabled) button.onClick.Invoke();
        Frames(Settle);
        return true;
    }

    public static bool Type(string text)
    {
        InputField field = Screens().SelectMany(Walk).Select(t => t.GetComponent<InputField>()).FirstOrDefault(f => f != null);
        if (field == null) return false;
        field.text = text;
        return true;
    }

    public static bool Dialog(bool yes)
    {
        if (DialogManager.Instance.shown == null) return false;
        DialogManager.Instance.Answer(yes);
        Frames(Settle);
        return true;
    }

    public static bool AdTap()
    {
        BannerView ad = BannerView.views.FirstOrDefault(v => v.shown && v.size == AdSize.MediumRectangle);
        if (ad == null) return false;
        ad.Click();
        Frames(Settle);
        return true;
    }

    static void Zucks(string what)
    {
        ZucksAdNetworkInterstitial zucks = GameObject.Find("ZucksAdNetworkInterstitial").GetComponent<ZucksAdNetworkInterstitial>();
        if (what == "load") zucks.Load();
        else if (what == "show") zucks.Show();
        else zucks.Dismiss();
    }

    /// <summary>
    /// The state, then what is on screen: dialog, ads, open popups, pictures, texts, menu cells and
    /// buttons (a tile or slot with its letter).
    /// </summary>
    public static string Show()
    {
        StringBuilder s = new StringBuilder();
        MainProcessCode main = Main;
        FieldInfo state = typeof(MainProcessCode).GetFields().FirstOrDefault(f => f.Name.StartsWith("STATE_") && (int)f.GetValue(main) == main.main_state);
        s.AppendLine("state: " + state.Name.Substring(6));
        if (DialogManager.Instance.shown != null) s.AppendLine("dialog: " + DialogManager.Instance.shown);
        foreach (BannerView ad in BannerView.views.Where(v => v.shown)) s.AppendLine("ad: " + ad.size + " at " + ad.place);
        List<string> buttons = new List<string>();
        foreach (Transform t in Screens().SelectMany(Walk))
        {
            string path = Path(t);
            if (t.name.StartsWith("popup")) s.AppendLine("popup: " + t.name);
            if (t.GetComponent<SpriteRenderer>() != null) s.AppendLine("picture: " + t.GetComponent<SpriteRenderer>().sprite.name);
            // A button's letter goes with the button, a cell's texts with the cell.
            TextMesh mesh = t.GetComponent<TextMesh>();
            if (mesh != null && mesh.text != string.Empty && t.parent.GetComponent<BoxCollider2D>() == null) s.AppendLine("text: " + path + " = " + mesh.text.Replace("\n", " "));
            Text text = t.GetComponent<Text>();
            if (text != null && text.text != string.Empty && t.parent.GetComponent<UIButtonInputListenerCode>() == null) s.AppendLine("text: " + path + " = " + text.text.Replace("\n", " "));
            if (t.GetComponent<InputField>() != null) s.AppendLine("field: " + path + " = " + t.GetComponent<InputField>().text);
            if (t.GetComponent<UIButtonInputListenerCode>() != null) s.AppendLine(Cell(t));
            if (t.GetComponent<BoxCollider2D>() != null)
            {
                TextMesh label = t.Find("text") != null ? t.Find("text").GetComponent<TextMesh>() : null;
                buttons.Add(t.name + (label != null ? "[" + label.text + "]" : string.Empty));
            }
        }
        s.AppendLine("buttons: " + string.Join(" ", buttons));
        return s.ToString();
    }

    static string Cell(Transform cell)
    {
        string line = "cell " + cell.GetComponent<UIButtonInputListenerCode>().code + ": " + cell.Find("TextNum").GetComponent<Text>().text + " " + cell.Find("TextTitle").GetComponent<Text>().text;
        if (cell.Find("ImageIconLock").GetComponent<Image>().enabled) line += " locked";
        if (cell.Find("ImageIconOpen").GetComponent<Image>().enabled) line += " open";
        if (cell.Find("ImageClear").GetComponent<Image>().enabled) line += " cleared";
        return line;
    }

    /// <summary>
    /// The buttons on screen.
    /// </summary>
    public static IEnumerable<GameObject> Buttons()
    {
        return Screens().SelectMany(Walk).Where(t => t.GetComponent<BoxCollider2D>() != null).Select(t => t.gameObject);
    }

    /// <summary>
    /// The screens made from prefabs.
    /// </summary>
    static IEnumerable<Transform> Screens()
    {
        return Engine.Objects().Where(o => o.transform.parent == null && o.name.EndsWith("(Clone)") && o.activeSelf).Select(o => o.transform);
    }

    /// <summary>
    /// The objects on screen below t: active ones, outside closed popups (whose animation last
    /// played no "in" clip).
    /// </summary>
    static IEnumerable<Transform> Walk(Transform t)
    {
        if (!t.gameObject.activeSelf) yield break;
        if (t.name.StartsWith("popup") && t.Find("anim") != null)
        {
            string clip = t.Find("anim").GetComponent<Animation>().playingClip;
            if (clip == null || !clip.EndsWith("_in")) yield break;
        }
        yield return t;
        for (int i = 0; i < t.childCount; i++)
        {
            foreach (Transform c in Walk(t.GetChild(i))) yield return c;
        }
    }

    static string Path(Transform t)
    {
        return t.parent == null ? string.Empty : (t.parent.parent == null ? t.name : Path(t.parent) + "/" + t.name);
    }
}
