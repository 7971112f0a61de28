// Starts the game, doing Unity's part through the stand-in in stubs/: it builds the two scenes as their
// scene files would, with blank placeholder art, loads "splash", then runs frames and the input typed on
// standard input, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects by hand and sets the fields that a scene file would otherwise fill
/// in. Register must run before any scene is loaded, because loading looks up the builder by its
/// name and a missing key throws.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Scenes["splash"] = BuildSplash;
        Engine.Scenes["scene"] = BuildPlay;
    }

    /// <summary>
    /// An object at x, y in its parent, w by h in size.
    /// </summary>
    static GameObject Make(string name, Transform parent, float x, float y, float w, float h)
    {
        // The cast always holds, because every GameObject gets a RectTransform as its first
        // component when it is constructed.
        GameObject go = new GameObject(name);
        RectTransform rt = (RectTransform)go.transform;
        rt.SetParent(parent);
        // The anchored position is the offset from the parent's centre, and with a null parent it
        // is the world position itself.
        rt.anchoredPosition = new Vector2(x, y);
        rt.sizeDelta = new Vector2(w, h);
        return go;
    }

    static TextMeshProUGUI Text(string name, Transform parent, float x, float y, string text)
    {
        // Every text box made here is 400 by 60, whatever its content.
        TextMeshProUGUI t = Make(name, parent, x, y, 400f, 60f).AddComponent<TextMeshProUGUI>();
        t.text = text;
        return t;
    }

    static Image Picture(string name, Transform parent, float x, float y, float w, float h, Sprite sprite)
    {
        Image image = Make(name, parent, x, y, w, h).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    /// <summary>
    /// Blank placeholder art of a pixel size.
    /// </summary>
    static Sprite Art(string name, float w, float h)
    {
        // The rect holds only a width and height, with no position.
        return new Sprite { name = name, rect = new Rect(w, h) };
    }

    /// <summary>
    /// A 1920 by 1080 screen: positions in the canvas plus its centre are screen points.
    /// </summary>
    static Transform MakeCanvas()
    {
        // A child's screen point is its local position plus 960,540; for example, the skip button
        // at 860,-490 is centred at 1820,50.
        GameObject canvas = Make("Canvas", null, 960f, 540f, 1920f, 1080f);
        canvas.AddComponent<Canvas>();
        return canvas.transform;
    }

    static void BuildSplash()
    {
        Transform canvas = MakeCanvas();
        // AddComponent runs a script's Awake immediately, before the fields below are assigned, so
        // Awake cannot see them; Start runs on the next frame, after they are set.
        SplashController splash = Make("SplashController", canvas, 0f, 0f, 0f, 0f).AddComponent<SplashController>();
        splash.Logo1 = MakeLogo("Logo1", canvas, "http://studio.example", "Jingle1");
        splash.Logo2 = MakeLogo("Logo2", canvas, "Made with a game engine", "Jingle2");
        splash.Logo2.LogoScale = 0.5f;
        splash.Logo2.Volume = 0.5f;

        // At 160 by 60 around screen point 1820,50, the button spans x 1740 to 1900 and y 20 to
        // 80.
        GameObject skip = Picture("SkipButton", canvas, 860f, -490f, 160f, 60f, null).gameObject;
        Text("Text", skip.transform, 0f, 0f, "Skip");
        // The click command calls this delegate directly, so "click SkipButton" works only while
        // the SkipButton object is active.
        skip.AddComponent<Button>().onClick = splash.INPUT_OpenPlayScene;
    }

    static Logo MakeLogo(string name, Transform canvas, string text, string audio)
    {
        GameObject go = Make(name, canvas, 0f, 0f, 0f, 0f);
        Logo logo = go.AddComponent<Logo>();
        logo.img = go.AddComponent<CanvasGroup>();
        logo.image = go.AddComponent<Image>();
        logo.audioSource = go.AddComponent<AudioSource>();
        logo.text = Text("Text", go.transform, 0f, -200f, "");
        logo.LogoSprite = Art(name + "Art", 512f, 256f);
        logo.Text = text;
        logo.Audio = new AudioClip { name = audio };
        return logo;
    }

    static void BuildPlay()
    {
        Transform canvas = MakeCanvas();
        Refs refs = Make("Refs", canvas, 0f, 0f, 0f, 0f).AddComponent<Refs>();
        // This is the Canvas component that MakeCanvas added to the root object.
        refs.Canvas = canvas.GetComponent<Canvas>();

        GameController game = Make("GameController", canvas, 0f, 0f, 0f, 0f).AddComponent<GameController>();
        game.UsesScore = true;
        game.Score = 1234;
        game.ScoreFormat = "N0";
        // With this entry, GetCategoryColor(PANEL) returns 0.2,0.4,0.6 instead of the default
        // white.
        game.UIColors.Add(new UIColor(ColorCategory.PANEL, new Color(0.2f, 0.4f, 0.6f, 1f)));
        // This controller's Update reads both joysticks through Refs.obj every frame, so they must
        // be assigned, as they are below, before the first frame runs.
        Make("InputController", canvas, 0f, 0f, 0f, 0f).AddComponent<InputController>();

        Ground ground = Make("Ground", canvas, 0f, 0f, 0f, 0f).AddComponent<Ground>();
        // Set also reaches private fields through reflection; if the name does not match a field
        // exactly, GetField returns null and the call throws.
        Engine.Set(ground, "FoundationPrefab", MakeFoundation());

        GameObject scorePanel = Make("ScorePanel", canvas, -760f, 480f, 400f, 80f);
        // The score text sits at the panel's centre, which is screen point 200,1020.
        Text("Score", scorePanel.transform, 0f, 0f, "").gameObject.AddComponent<ScoreDisplay>().TextBecoreScore = "Score: ";
        Text("DebugText", canvas, 760f, 420f, "").gameObject.AddComponent<DebugText>();

        Image panel = Picture("Panel", canvas, 0f, 300f, 800f, 100f, null);
        panel.color = new Color(1f, 1f, 1f, 0.8f);
        // The PANEL category matches the colour entry added to UIColors above.
        panel.gameObject.AddComponent<UIColorer>().Category = ColorCategory.PANEL;

        // Both sticks sit at y -350, so their centres are at screen points 260,190 and 1660,190.
        refs.VirtualJoystickLeft = MakeJoystick("JoystickLeft", canvas, -700f);
        refs.VirtualJoystickRight = MakeJoystick("JoystickRight", canvas, 700f);

        VirtualButton primary = Picture("VirtualButtonPrimary", canvas, 450f, -350f, 120f, 120f, null).gameObject.AddComponent<VirtualButton>();
        primary.T = Text("Text", primary.transform, 0f, 0f, "");
        primary.gameObject.AddComponent<Button>().onClick = primary.INPUT_OnPress;
        // The only callback here prints its string argument after "Pressed: ".
        primary.SetUp(new List<Action<string>> { buttonName => Console.WriteLine("Pressed: " + buttonName) }, "A", true);
        refs.VirtualButtonPrimary = primary;

        ControlIndicator indicator = Make("ControlIndicator", canvas, 0f, -480f, 800f, 60f).AddComponent<ControlIndicator>();
        indicator.GO = indicator.gameObject;
        indicator.Text = Text("Text", indicator.transform, 0f, 0f, "");
        indicator.Setup("Left/Right: plot  Up/Down: building  Return: build");

        UILineRenderer line = Picture("Line", canvas, 0f, 0f, 0f, 0f, null).gameObject.AddComponent<UILineRenderer>();
        line.RT = (RectTransform)line.transform;
        // The line's ends are at screen points 560,740 and 1360,790, which are 800 apart across
        // and 50 apart up.
        line.start = (RectTransform)Make("LineStart", canvas, -400f, 200f, 0f, 0f).transform;
        line.end = (RectTransform)Make("LineEnd", canvas, 400f, 250f, 0f, 0f).transform;

        // The fader is made last, so it is the last child of the canvas, and the show command
        // prints it last; it is opaque black over the whole 1920 by 1080 screen.
        Image fader = Picture("Fader", canvas, 0f, 0f, 1920f, 1080f, null);
        fader.color = new Color(0f, 0f, 0f, 1f);
        // The CanvasGroup is added first so that it already exists when GameStartFadeOut's Awake
        // runs inside AddComponent.
        fader.gameObject.AddComponent<CanvasGroup>();
        refs.GameStartFader = fader.gameObject.AddComponent<GameStartFadeOut>();
    }

    /// <summary>
    /// The plot prefab that Ground copies, kept out of the running scene.
    /// </summary>
    static Foundation MakeFoundation()
    {
        // With a null parent this object is a root, and once it is marked as a prefab its whole
        // hierarchy is not active in the hierarchy: it gets no Start or Update, and Find, Roots
        // and show skip it.
        GameObject go = Make("Foundation", null, 0f, 0f, 250f, 250f);
        Foundation foundation = go.AddComponent<Foundation>();
        GameObject built = Make("GO_Built", go.transform, 0f, 0f, 250f, 250f);
        GameObject notBuilt = Make("GO_NotBuilt", go.transform, 0f, 200f, 250f, 100f);
        Sprite house = Art("House", 250f, 250f);
        Sprite shop = Art("Shop", 250f, 250f);
        Sprite factory = Art("Factory", 250f, 250f);

        // These fields point at objects inside this hierarchy, so Instantiate redirects each
        // copy's fields to the copy's own objects. The BuildingImages list is rebuilt with its
        // items redirected in the same way. The sprites are not part of the hierarchy, so copies
        // share them.
        Engine.Set(foundation, "GO_Built", built);
        Engine.Set(foundation, "GO_NotBuilt", notBuilt);
        Engine.Set(foundation, "BuildingImages", new List<Image> { Picture("Building", built.transform, 0f, 0f, 250f, 250f, null) });
        Engine.Set(foundation, "SpriteResidential", house);
        Engine.Set(foundation, "SpriteCommercial", shop);
        Engine.Set(foundation, "SpriteIndustrial", factory);
        Engine.Set(foundation, "IsSelectedIndicator", Picture("Selected", go.transform, 0f, -150f, 250f, 20f, null).gameObject);
        Engine.Set(foundation, "BuildingOptionResidential", Picture("Residential", notBuilt.transform, -80f, 0f, 70f, 70f, house));
        Engine.Set(foundation, "BuildingOptionCommercial", Picture("Commercial", notBuilt.transform, 0f, 0f, 70f, 70f, shop));
        Engine.Set(foundation, "BuildingOptionIndustrial", Picture("Industrial", notBuilt.transform, 80f, 0f, 70f, 70f, factory));
        // Only the root is flagged, and its children become inactive in the hierarchy through
        // their parent.
        Engine.Prefab(go);
        return foundation;
    }

    /// <summary>
    /// A stick whose touch area is a graphic that draws nothing.
    /// </summary>
    static VirtualJoystick MakeJoystick(string name, Transform canvas, float x)
    {
        GameObject go = Make(name, canvas, x, -350f, 200f, 200f);
        // The show command leaves out the colour of a NonDrawableGraphic.
        go.AddComponent<NonDrawableGraphic>();
        VirtualJoystick joystick = go.AddComponent<VirtualJoystick>();
        // The touch, drag and release commands look up an EventTrigger on the named object and
        // call it.
        go.AddComponent<VirtualJoystickEventTrigger>();
        joystick.RT = (RectTransform)go.transform;
        joystick.HandleRT = (RectTransform)Picture("Handle", go.transform, 0f, 0f, 80f, 80f, null).transform;
        return joystick;
    }
}

/// <summary>
/// Reads commands from standard input, one per line, and steps the engine in frames of 1/60 second.
/// </summary>
public static class Program
{
    public const float FrameTime = 1f / 60f;

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("splash");
        // The loop ends when ReadLine returns null at the end of input.
        for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // A command with a missing argument, a bad number, an unknown enum name or an
                // unknown object throws, and the error is printed here so the next line still
                // runs. Exceptions inside scripts during a frame are already caught by the engine.
                Console.WriteLine("Error: " + e.Message);
            }
        }
    }

    public static void Wait(float seconds)
    {
        // The frame count is seconds times 60, rounded: "wait 0.5" runs 30 frames, and "wait
        // 0.005" runs none.
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
        {
            Engine.Frame(FrameTime);
        }
    }

    public static void Run(string line)
    {
        // Removing empty entries lets repeated spaces pass, and a blank line gives an empty array,
        // which the null case ignores.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                Wait(Number(words[1]));
                break;
            case "key":
                // The name must match a KeyCode member exactly, such as LeftArrow or Return. The
                // key is seen by one frame's Update and is cleared when that frame ends.
                Engine.KeyDown(Enum.Parse<KeyCode>(words[1]));
                Engine.Frame(FrameTime);
                break;
            case "button":
                Engine.ButtonDown(words[1]);
                Engine.Frame(FrameTime);
                break;
            case "axis":
                // No frame runs here; the axis keeps its value and affects every frame from the
                // next wait, key or button command onward.
                Engine.SetAxis(words[1], Number(words[2]));
                break;
            case "touch":
                // The x and y come from the third and fourth words and are screen points.
                Trigger(words[1]).OnPointerDown(Point(words));
                break;
            case "drag":
                Trigger(words[1]).OnDrag(Point(words));
                break;
            case "release":
                EventTrigger trigger = Trigger(words[1]);
                // Both calls get event data with a zero position.
                trigger.OnPointerUp(new PointerEventData());
                trigger.OnEndDrag(new PointerEventData());
                break;
            case "click":
                // No frame runs after the click; an object without a Button gives a null
                // reference, which Main reports.
                Find(words[1]).GetComponent<Button>().onClick();
                break;
            case "set":
                // Everything after the field name is joined with single spaces, so runs of spaces
                // inside the value collapse to one.
                Set(Find(words[1]), words[2], string.Join(" ", words.Skip(3)));
                break;
            case "show":
                Engine.Roots().ForEach(root => Show(root.transform, ""));
                break;
            default:
                // words[0] exists here, because an empty line is handled by the null case.
                Console.WriteLine("Unknown command: " + words[0]);
                break;
        }
    }

    static float Number(string text)
    {
        // The invariant culture makes the decimal separator always a point, whatever the machine's
        // locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static PointerEventData Point(string[] words)
    {
        return new PointerEventData { position = new Vector2(Number(words[2]), Number(words[3])) };
    }

    static GameObject Find(string name)
    {
        // Only objects active in the hierarchy are found, and among duplicate names the first one
        // made wins; for example, "Text" in the play scene finds the primary button's label.
        return GameObject.Find(name) ?? throw new ArgumentException("Unknown object: " + name);
    }

    static EventTrigger Trigger(string name)
    {
        return Find(name).GetComponent<EventTrigger>();
    }

    /// <summary>
    /// Sets a public field of the first component on the object that has it, as the Inspector would.
    /// </summary>
    static void Set(GameObject go, string field, string value)
    {
        foreach (Component component in go.GetComponents<Component>())
        {
            // Only fields match, not properties.
            FieldInfo f = component.GetType().GetField(field);
            if (f != null)
            {
                // Enum fields are parsed by member name, and other types are converted from the
                // string: "set GameController Score 99" stores the int 99. A field type that
                // cannot be converted from a string, such as Color, throws.
                f.SetValue(component, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, value) : Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture));
                return;
            }
        }
        throw new ArgumentException("Unknown field: " + field);
    }

    static string F(float value)
    {
        // Prints at most two decimals and drops trailing zeros: 0.8 gives "0.8", 1820 gives
        // "1820", and 0.3333 gives "0.33".
        return value.ToString("0.##", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Prints an active object and its active children with what a player would see of them.
    /// </summary>
    static void Show(Transform t, string indent)
    {
        GameObject go = t.gameObject;
        // Checking only this object's own flag is enough, because an inactive object returns
        // before its children are visited.
        if (!go.activeSelf)
        {
            return;
        }
        RectTransform rt = (RectTransform)t;
        // The position is the world point, which is the sum of the local positions up the
        // hierarchy, while the size is the object's own.
        string line = indent + go.name + " at " + F(t.position.x) + "," + F(t.position.y) + " size " + F(rt.sizeDelta.x) + "x" + F(rt.sizeDelta.y);
        if (t.rotation.eulerAngles.z != 0f)
        {
            line += " angle " + F(t.rotation.eulerAngles.z);
        }
        TextMeshProUGUI text = go.GetComponent<TextMeshProUGUI>();
        if (text)
        {
            // A null text prints as an empty pair of quotes, and line breaks are shown as " | ".
            line += " text \"" + text.text?.Replace("\n", " | ") + "\"";
        }
        Image image = go.GetComponent<Image>();
        // Most pictures made here have no sprite, so this part is left out for them.
        if (image && image.sprite)
        {
            line += " sprite " + image.sprite.name;
        }
        Graphic graphic = go.GetComponent<Graphic>();
        // GetComponent also matches derived types, so any component deriving from Graphic reports
        // its colour here.
        if (graphic && !(graphic is NonDrawableGraphic))
        {
            line += " colour " + F(graphic.color.r) + "," + F(graphic.color.g) + "," + F(graphic.color.b) + " alpha " + F(graphic.color.a);
        }
        CanvasGroup group = go.GetComponent<CanvasGroup>();
        if (group)
        {
            line += " group alpha " + F(group.alpha);
        }
        Console.WriteLine(line);
        // Children are printed depth-first in the order they were parented, indented two more
        // spaces per level.
        for (int i = 0; i < t.childCount; i++)
        {
            Show(t.GetChild(i), indent + "  ");
        }
    }
}
