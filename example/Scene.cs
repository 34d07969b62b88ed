// The host's part that the engine plays from its scene file: the objects the scripts look up, as
// blank placeholders, and the five prefabs with the child paths and components the scripts find.
// Every button has a BoxCollider2D of its own spot on the screen.
using System;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using ZucksAdNetwork;

public static class Scene
{
    /// <summary>
    /// The next free grid spot for Button, shared by every prefab; Prefab sets it back to 0, so
    /// each prefab's buttons start again at the top left.
    /// </summary>
    static int spot;

    /// <summary>
    /// Lays out the scene afresh; the settings come from dataUrl, progress is kept in prefsFile.
    /// </summary>
    public static void Build(string dataUrl, string prefsFile)
    {
        Engine.Reset();
        // The list of banner views is cleared as well, so AdTap and Show only see ads made after
        // this build.
        BannerView.views.Clear();
        PlayerPrefs.Open(prefsFile);

        // Prefabs are assets, not part of the scene: they wait under an inactive root.
        GameObject prefabs = new GameObject("Prefabs");
        // This must be set before Intro, Menu, Cell, Play and Miss run below, so the components
        // Node adds under it stay asleep.
        prefabs.SetActive(false);

        GameObject system = new GameObject("System");
        // At z = -10 the camera sees the buttons at z = 0; Player.Touch turns their positions into
        // screen points through this camera.
        Node(system, "Main Camera", typeof(Camera), typeof(FixAspectFor2DCamera)).transform.localPosition = new Vector3(0, 0, -10);
        Node(system, "DataCode", typeof(DataCode));
        SoundCode sound = Node(system, "SoundCode", typeof(SoundCode)).GetComponent<SoundCode>();
        // Index 0 is the clip that BGM_INDEX.TITLE names.
        sound.bgm_clips = new[] { Resources.Load<AudioClip>("Sounds/bgm_title") };
        // Index 0 is the clip that SE_INDEX.OK names; the other three are reached only by their
        // plain index.
        sound.se_clips = new[] { Resources.Load<AudioClip>("Sounds/se_ok"), Resources.Load<AudioClip>("Sounds/se_word"), Resources.Load<AudioClip>("Sounds/se_success"), Resources.Load<AudioClip>("Sounds/se_miss") };
        Node(system, "InputCode", typeof(InputCode));
        // The one address ConnectionCode is given. MainProcessCode restarts the connection after
        // every error, so a bad address keeps it retrying.
        Node(system, "ConnectionCode", typeof(ConnectionCode)).GetComponent<ConnectionCode>().urls = new[] { dataUrl };
        Node(system, "IntroCode", typeof(IntroCode)).GetComponent<IntroCode>().prefabIntroBase = Intro(prefabs);
        MenuCode menu = Node(system, "MenuCode", typeof(MenuCode)).GetComponent<MenuCode>();
        menu.prefabMenuBase = Menu(prefabs);
        menu.prefabCellBase = Cell(prefabs);
        Node(system, "PlayCode", typeof(PlayCode)).GetComponent<PlayCode>().prefabPlayBase = Play(prefabs);
        Node(system, "MissCode", typeof(MissCode)).GetComponent<MissCode>().prefabMissBase = Miss(prefabs);
        // MainProcessCode.Start finds its siblings as "System/<name>", so these names and this
        // parent must stay as they are.
        Node(system, "MainProcessCode", typeof(MainProcessCode));

        SdkKeys keys = new GameObject("SdkManageObjects", typeof(SdkKeys)).GetComponent<SdkKeys>();
        keys.ADMOB_FOOTER_ANDROID = "ca-app-pub-3940256099942544/6300978111";
        keys.ADMOB_RECTANGE_ANDROID = "ca-app-pub-3940256099942544/6300978111";
        keys.IRON_ANDROID_KEY = "test-iron-key";

        // Each object is named after its type, which is the name MainProcessCode and Player pass
        // to GameObject.Find.
        foreach (Type type in new[] { typeof(AdMobBannerCode), typeof(AdMobInterstitialCode), typeof(AdMobMediumRectangleCode), typeof(IronSourceCode), typeof(FirebaseAnalyticsCode), typeof(TenjinCode), typeof(IgaworksAndroidInit), typeof(NativeDialogCode), typeof(UniClipboardCode) })
        {
            new GameObject(type.Name, type);
        }

        // The component's serialized frame id, as the scene file would set it.
        ZucksAdNetworkInterstitial zucks = new GameObject("ZucksAdNetworkInterstitial", typeof(ZucksAdNetworkInterstitial)).GetComponent<ZucksAdNetworkInterstitial>();
        // frameId is a private instance field, so it is reached by reflection; if the name
        // changes, GetField returns null and the next line throws.
        FieldInfo frameIdField = typeof(ZucksAdNetworkInterstitial).GetField("frameId", BindingFlags.Instance | BindingFlags.NonPublic);
        // The true argument lets a non-public constructor of the field's type be used.
        object frameId = Activator.CreateInstance(frameIdField.FieldType, true);
        frameId.GetType().GetField("android", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frameId, "test-frame");
        frameIdField.SetValue(zucks, frameId);
        foreach (EventInfo e in typeof(ZucksAdNetworkInterstitial).GetEvents())
        {
            // C# gives each foreach pass a fresh e, so every handler prints the name of its own
            // event.
            e.AddEventHandler(zucks, new EventHandler<EventArgs>((sender, args) => Console.WriteLine("[Zucks] " + e.Name + " from " + ((Component)sender).name)));
        }
    }

    /// <summary>
    /// A child object; its components come once it hangs in its place, so a prefab's stay asleep.
    /// </summary>
    static GameObject Node(GameObject parent, string name, params Type[] types)
    {
        GameObject go = new GameObject(name, Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new[] { typeof(RectTransform) } : new Type[0]);
        go.transform.parent = parent.transform;
        foreach (Type type in types)
        {
            if (type != typeof(RectTransform)) go.AddComponent(type);
        }
        return go;
    }

    static GameObject Path(GameObject parent, string path, params Type[] types)
    {
        // Parts before the last name are reused when a child of that name already exists, so paths
        // with a shared prefix share their parents. Only the last part gets the types.
        string[] names = path.Split('/');
        for (int i = 0; i < names.Length - 1; i++)
        {
            Transform t = parent.transform.Find(names[i]);
            parent = t != null ? t.gameObject : Node(parent, names[i]);
        }
        return Node(parent, names[names.Length - 1], types);
    }

    /// <summary>
    /// A button on the next free spot of a grid that fills the screen, 9 across.
    /// </summary>
    static GameObject Button(GameObject parent, string name, bool label = false)
    {
        GameObject button = Node(parent, name, typeof(BoxCollider2D));
        button.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.4f);
        // For example, spot 10 gives column 1 and row 1, so x = -2.4 + 0.6 = -1.8 and y = 3.6 -
        // 0.5 = 3.1.
        button.transform.localPosition = new Vector3(-2.4f + 0.6f * (spot % 9), 3.6f - 0.5f * (spot / 9));
        spot++;
        // Player.Show reads this "text" child as the button's letter.
        if (label) Node(button, "text", typeof(TextMesh));
        return button;
    }

    static GameObject Prefab(GameObject prefabs, string name)
    {
        spot = 0;
        return Node(prefabs, name);
    }

    /// <summary>
    /// A popup: name/anim (its Animation) /base, which is returned.
    /// </summary>
    static GameObject Popup(GameObject root, string name, params string[] buttons)
    {
        GameObject popupBase = Path(root, name + "/anim/base");
        // The Animation sits on "anim", the child whose playing clip Player.Walk checks to decide
        // if the popup is open.
        popupBase.transform.parent.gameObject.AddComponent<Animation>();
        foreach (string button in buttons) Button(popupBase, button);
        return popupBase;
    }

    static void Texts(GameObject parent, params string[] paths)
    {
        foreach (string path in paths)
        {
            // Paths ending in "Canvas/Text" get a UI Text; every other path gets a TextMesh.
            if (path.EndsWith("Canvas/Text")) Path(parent, path, typeof(Text));
            else Path(parent, path, typeof(TextMesh));
        }
    }

    static GameObject Intro(GameObject prefabs)
    {
        GameObject root = Prefab(prefabs, "prefabIntroBase");
        GameObject b = Path(root, "anim/base");
        foreach (string name in new[] { "INPUT_BUTTON_START", "INPUT_BUTTON_REVIEW", "INPUT_BUTTON_PRIVACY", "INPUT_BUTTON_SOUND_ON", "INPUT_BUTTON_SOUND_OFF" }) Button(b, name);
        return root;
    }

    static GameObject Menu(GameObject prefabs)
    {
        GameObject root = Prefab(prefabs, "prefabMenuBase");
        // Only the last node, Content, gets a RectTransform; the nodes between are plain.
        GameObject content = Path(root, "anim/base/anim/base/Canvas/Scroll View/Viewport/Content", typeof(RectTransform));
        content.GetComponent<RectTransform>().sizeDelta = new Vector2(340, 2000);
        // A cell is placed inside the menu prefab as well as the separate prefabCellBase prefab.
        // Its listener code keeps its default value.
        Cell(content);
        Texts(root, "anim/base/number_bg/text");
        // Path already made root/anim/base above, so Find returns that object. Because Cell takes
        // no spot, BACK gets spot 0.
        Button(root.transform.Find("anim/base").gameObject, "INPUT_BUTTON_BACK");
        return root;
    }

    static GameObject Cell(GameObject parent)
    {
        // Player.Cell finds this cell by the listener's code and calls the Button's onClick
        // directly.
        GameObject cell = Node(parent, "prefabCellBase", typeof(RectTransform), typeof(UnityEngine.UI.Button), typeof(UIButtonInputListenerCode));
        Node(cell, "TextNum", typeof(Text));
        Node(cell, "TextTitle", typeof(Text));
        foreach (string name in new[] { "ImageLock", "ImageIconLock", "ImageIconOpen" }) Node(cell, name, typeof(Image));
        Node(cell, "ImageClear", typeof(Image), typeof(Animation));
        return cell;
    }

    static GameObject Play(GameObject prefabs)
    {
        GameObject root = Prefab(prefabs, "prefabPlayBase");
        GameObject b = Path(root, "anim/base");
        Node(b, "question_sprite", typeof(SpriteRenderer));
        // The answer slots stand in a row of their own, which PlayCode centres on the word.
        GameObject show = Node(b, "show_base");
        show.transform.localPosition = new Vector3(0, 4.4f);
        for (int i = 0; i < 7; i++)
        {
            // The slots do not go through Button, so they take no grid spot. They sit 0.75 apart
            // from x = 0 inside show_base.
            GameObject slot = Node(show, "INPUT_BUTTON_SHOW_WORD" + i, typeof(BoxCollider2D));
            slot.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.4f);
            slot.transform.localPosition = new Vector3(0.75f * i, 0);
            Node(slot, "text", typeof(TextMesh));
        }
        GameObject input = Node(b, "input_base");
        // These take spots 0 to 13: nine in the first row and five in the second. For example,
        // spot 13 is column 4, row 1, at x = 0.0, y = 3.1.
        for (int i = 0; i < 14; i++) Button(input, "INPUT_BUTTON_INPUT_WORD" + i, true);
        Button(Node(b, "fix_base"), "INPUT_BUTTON_YES");
        foreach (string name in new[] { "INPUT_BUTTON_NO", "INPUT_BUTTON_HINT1", "INPUT_BUTTON_HINT2", "INPUT_BUTTON_CONFIG", "INPUT_BUTTON_BACK" }) Button(b, name);

        // Popup buttons keep using the grid, so they continue after spot 19, which NO to BACK end
        // on.
        Popup(root, "popupConfig", "INPUT_BUTTON_SOUND_ON", "INPUT_BUTTON_SOUND_OFF", "INPUT_BUTTON_REVIEW", "INPUT_BUTTON_SHARE", "INPUT_BUTTON_CLOSE");
        Texts(Popup(root, "popupHint1", "INPUT_BUTTON_CLOSE"), "Canvas/Text");
        Texts(Popup(root, "popupHint2", "INPUT_BUTTON_CLOSE"), "Canvas/Text");
        Texts(Popup(root, "popupHintCheck", "INPUT_BUTTON_YES", "INPUT_BUTTON_CLOSE"), "Canvas/Text");
        Survey(root);
        Popup(root, "popupCheck", "INPUT_BUTTON_YES1", "INPUT_BUTTON_NO1");
        return root;
    }

    static void Survey(GameObject root)
    {
        // Play and Miss both call this, so each of them gets its own popupQA and popupQANext.
        Texts(Popup(root, "popupQA", "INPUT_BUTTON_YES", "INPUT_BUTTON_NO"), "text_count", "Canvas/Text", "text_yes", "text_no");
        Texts(Popup(root, "popupQANext", "INPUT_BUTTON_NEXT", "INPUT_BUTTON_END"), "text", "text_sub");
    }

    static GameObject Miss(GameObject prefabs)
    {
        GameObject root = Prefab(prefabs, "prefabMissBase");
        GameObject b = Path(root, "anim/base");
        foreach (string name in new[] { "INPUT_BUTTON_HOME", "INPUT_BUTTON_SHARE", "INPUT_BUTTON_RETRY", "INPUT_BUTTON_ANSWER" }) Button(b, name);
        Popup(root, "popupShow", "INPUT_BUTTON_CLOSE");
        Popup(root, "popupAnswerCheck", "INPUT_BUTTON_YES", "INPUT_BUTTON_CLOSE");
        Survey(root);
        // Player.Type fills in the first InputField on screen, which is this one once popupLine1
        // is open.
        Path(Popup(root, "popupLine1", "INPUT_BUTTON_LINE_LINK", "INPUT_BUTTON_LINE_COMPLETE", "INPUT_BUTTON_LINE_CLOSE"), "Canvas/InputField", typeof(InputField));
        Texts(Popup(root, "popupLine2", "INPUT_BUTTON_LINE_COPY", "INPUT_BUTTON_LINE_KEYGET", "INPUT_BUTTON_LINE_CLOSE"), "text");
        Popup(root, "popupLineError", "INPUT_BUTTON_CLOSE");
        return root;
    }
}
