// The host's part: the scenes and prefabs that the Unity editor would hold, built in code with every
// object and field the scripts look up. Sprites are blank placeholders with names.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Host.Start loads this scene first; its builder makes only a GoGameUI object.
    /// </summary>
    public const string First = "Start";
    /// <summary>The objects the screen lists as panels when they are shown.</summary>
    public static List<GameObject> Panels = new List<GameObject>();

    /// <summary>
    /// Eight colours; BuildPeas gives GameMainPlay1 a clone, so changes to BothColor leave this
    /// array untouched.
    /// </summary>
    static readonly Color[] LevelColors =
    {
        new Color(1, 1, 1), new Color(0.6f, 0.6f, 0.6f), new Color(0.3f, 0.8f, 0.3f), new Color(0.3f, 0.5f, 1),
        new Color(0.7f, 0.3f, 0.9f), new Color(1, 0.3f, 0.3f), new Color(1, 0.9f, 0.2f), new Color(1, 0.6f, 0.9f),
    };

    /// <summary>
    /// Maps scene and prefab names to the builders that make them; Host.Start calls this before
    /// loading the first scene.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene(First, () => Obj("GoGameUI").AddComponent<GoGameUI>());
        Engine.RegisterScene("LoadUI", BuildLoadUI);
        Engine.RegisterScene("peas", BuildPeas);
        Engine.RegisterScene("GameFail", BuildGameFail);
        Engine.RegisterPrefab("LiuBian", () => Cell("LiuBian", "LiuBian", null));
        // Piece x offsets: one tile at 0, or two at -0.67 and 0.67, which are 1.34 apart, the
        // board's column spacing.
        Engine.RegisterPrefab("1", () => Piece("1", 0));
        Engine.RegisterPrefab("2", () => Piece("2", -0.67f, 0.67f));
        Engine.RegisterPrefab("KuoSan", () => WithAnimator(Obj("KuoSan")));
        Engine.RegisterPrefab("HeCheng2", () => { var go = Obj("HeCheng2"); go.AddComponent<SpriteRenderer>().sprite = Blank("hecheng"); return go; });
        // The End child carries the sprite and the Animator; the root itself has neither.
        Engine.RegisterPrefab("TouWeiGameObject", () => { var go = Obj("TouWeiGameObject"); WithAnimator(Renderer("End", go.transform, "arrow_end").gameObject); return go; });
        Engine.RegisterPrefab("yushe/baozha", () => WithAnimator(Obj("baozha")));
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent when there is
    /// one; z is always 0.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    /// <summary>
    /// Each call makes a new Sprite, so two Blank calls with one name give distinct objects.
    /// </summary>
    static Sprite Blank(string name) { return new Sprite { name = name }; }
    static GameObject WithAnimator(GameObject go) { go.AddComponent<Animator>(); return go; }

    static SpriteRenderer Renderer(string name, Transform parent, string sprite)
    {
        var r = Obj(name, parent).AddComponent<SpriteRenderer>();
        r.sprite = sprite == null ? null : Blank(sprite);
        return r;
    }

    /// <summary>
    /// Deactivates and returns the same object, so it can wrap a constructor call.
    /// </summary>
    static GameObject Hidden(GameObject go) { go.SetActive(false); return go; }

    /// <summary>
    /// Every panel goes into Panels, which Host.Screen lists while it is active; pass animator
    /// false for panels that need no Animator, such as CoinBar and NewRecord.
    /// </summary>
    static GameObject Panel(string name, Transform parent, bool animator = true)
    {
        var go = Obj(name, parent);
        go.AddComponent<RectTransform>();
        if (animator) go.AddComponent<Animator>();
        Panels.Add(go);
        return go;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        var t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Picture(string name, Transform parent, string sprite)
    {
        var image = Obj(name, parent).AddComponent<Image>();
        image.sprite = Blank(sprite);
        return image;
    }

    static Button Press(string name, Transform parent, string sprite)
    {
        var button = Picture(name, parent, sprite).gameObject.AddComponent<Button>();
        // The pressed sprite's name adds 2: voice_btn gives voice_btn2.
        button.spriteState = new SpriteState { pressedSprite = Blank(sprite + "2") };
        return button;
    }

    static GameObject Canvas(string name)
    {
        var go = Obj(name);
        go.AddComponent<RectTransform>();
        go.AddComponent<Canvas>();
        return go;
    }

    /// <summary>One board cell or piece tile, with every child PeasTitle references.</summary>
    static GameObject Cell(string name, string layer, Transform parent, float x = 0)
    {
        // The layer comes from its name: board cells use LiuBian, piece tiles ReadyBox. A collider
        // radius of 0.6 keeps neighbours 1.34 apart from touching, since 0.6 + 0.6 = 1.2.
        var go = Obj(name, parent, x);
        go.layer = LayerMask.NameToLayer(layer);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<CircleCollider2D>().radius = 0.6f;
        go.AddComponent<Animator>();
        var p = go.AddComponent<PeasTitle>();
        p.DiPicTure = Renderer("Di", go.transform, "di");
        // The Di sprite starts switched off; Number, Preview and LevelUp start without a sprite.
        p.DiPicTure.enabled = false;
        p.SelfSZSprite = Renderer("Number", go.transform, null);
        p.HidePicyure = Renderer("Preview", go.transform, null);
        // TouWei, CueiZi and Close start hidden; TouWei holds the Arrow renderer, which has an
        // Animator, and the ArrowBase renderer.
        p.TouWeiAnimation = Hidden(Obj("TouWei", go.transform));
        WithAnimator(Renderer("Arrow", p.TouWeiAnimation.transform, "arrow").gameObject);
        p.TouWeiDi = Renderer("ArrowBase", p.TouWeiAnimation.transform, "arrow_base");
        p.CueiZiAnimation = Hidden(Obj("CueiZi", go.transform));
        p.CloseAnimation = Hidden(Obj("Close", go.transform));
        p.HeChengNumberSprite = WithAnimator(Renderer("LevelUp", go.transform, null).gameObject);
        return go;
    }

    static GameObject Piece(string name, params float[] xs)
    {
        var root = Obj(name);
        // One ReadyBox tile per offset, made a child of the root, so moving the root moves the
        // whole piece.
        foreach (float x in xs) Cell("Tile", "ReadyBox", root.transform, x);
        return root;
    }

    static void BuildLoadUI()
    {
        // Cleared first so that Panels holds only this scene's panels; the Start scene's builder
        // leaves the list as it was.
        Panels.Clear();
        Obj("Background").AddComponent<SpriteRenderer>().sprite = Blank("bg");
        var canvas = Canvas("Canvas").transform;
        Picture("Logo", canvas, "logo");
        var set = Panel("SetUI", canvas);
        var setUI = set.AddComponent<GameSetUI>();
        setUI.VioceImage = Picture("VoiceIcon", set.transform, "voice_on");
        setUI.VoiceButton = Press("VoiceButton", set.transform, "voice_btn");
        setUI.VioceSprite = new[] { Blank("voice_on"), Blank("voice_on2"), Blank("voice_off"), Blank("voice_off2") };
        var load = Obj("LoadUI", canvas).AddComponent<LoadUI>();
        // outLine is the canvas's RectTransform, and SetUI is the panel built just above.
        load.outLine = canvas.GetComponent<RectTransform>();
        load.SetUI = set;
        Press("StartButton", canvas, "start");
        Obj("ChangeSpriteSkin").AddComponent<ChangeSpriteSkin>();
    }

    static void BuildPeas()
    {
        Panels.Clear();
        var cam = Obj("Main Camera", null, 0, 0);
        // The camera sits at z -10 over the x, y origin, so world point (0,0) lies straight ahead
        // of it.
        cam.transform.position = new Vector3(0, 0, -10);
        var camera = cam.AddComponent<Camera>();
        Obj("Background").AddComponent<SpriteRenderer>().sprite = Blank("bg");

        var board = Obj("GameMainPlay1", null, -2.68f, -19.88f);
        var play = board.AddComponent<GameMainPlay1>();
        play.GameBox = new[] { (GameObject)Resources.Load("LiuBian") };
        // Eight pea sprites, pea0 to pea7, but seven number sprites, num0 to num6, all blank.
        play.BothSprite = new Sprite[8];
        play.BothSpriteMount = new Sprite[7];
        for (int i = 0; i < 8; i++) play.BothSprite[i] = Blank("pea" + i);
        for (int i = 0; i < 7; i++) play.BothSpriteMount[i] = Blank("num" + i);
        play.BothColor = (Color[])LevelColors.Clone();

        var canvas = Canvas("GameUI");
        // MousnPostionChoicePeople and its SpecialFunction share one object; it gets the peas
        // camera and the rotate button from the canvas, and GameMainPlay1 is given the same
        // instance.
        var input = Obj("MousePostion");
        var mouse = input.AddComponent<MousnPostionChoicePeople>();
        mouse.MyCamera = camera;
        mouse.SpecialFun = input.AddComponent<SpecialFunction>();
        mouse.RotationGa = Picture("RotateButton", canvas.transform, "rotate").gameObject;
        play.MousePostion = mouse;
        Obj("BuiltBoxGameObject", null, 0, -4.5f);
        var effects = Obj("moxingrotation");
        effects.AddComponent<moxingrotation>();
        effects.AddComponent<Animator>();
        effects.AddComponent<Rigidbody2D>();

        var ui = canvas.AddComponent<GameUI>();
        var c = canvas.transform;
        ui.outLine = canvas.GetComponent<RectTransform>();
        ui.GameScore = Label("GameScore", c);
        ui.CurrentPointMount = Label("CurrentPointMount", c);
        ui.TopScore = Label("TopScore", c);
        ui.TopScoreUp = Label("TopScoreUp", c);
        var pause = Press("PauseButton", c, "pause").gameObject;
        // HelpHide collects the pause button, the top score label and the CoinBar panel.
        ui.HelpHide = new[] { pause, ui.TopScore.gameObject, Panel("CoinBar", c, false) };
        ui.GetPointUI = Panel("GetPointUI", c);
        ui.GetPointUI.AddComponent<GetPointUI>();
        ui.StopGameUI = Panel("StopGameUI", c);
        ui.StopGameUI.AddComponent<StopGameUI>();
        ui.GameOverUI = Panel("GameOverUI", c);
        // The result panel's labels, record badge and screenshot image are children of GameOverUI,
        // so they hide along with it.
        var over = ui.GameOverUI.AddComponent<GameOverUI>();
        var o = ui.GameOverUI.transform;
        over.CurrentScore = Label("ResultScore", o);
        over.TopScore = Label("ResultTopScore", o);
        over.IsNewScore = Panel("NewRecord", o, false);
        over.GameFaill = Picture("Screenshot", o, "screenshot");
        over.GetDMount = Label("ResultDiamonds", o);
        over.GetPlayMount = Label("ResultPlayCount", o);
        ui.LookShiPingGPoint = Panel("LookShiPingGPoint", c);
        ui.TipSwap = Panel("TipSwap", c, false);
        ui.LinkCombo = WithAnimator(Obj("LinkCombo", c));
        ui.TwoGameObject = new[] { Panel("TwoGameObject0", c, false), Panel("TwoGameObject1", c, false) };
        ui.ThreeHelpImage = new GameObject[3];
        ui.ThreeSmallImage = new GameObject[3];
        // Three tutorial pages and three dots, numbered from 1, all hidden and none animated.
        for (int i = 0; i < 3; i++)
        {
            ui.ThreeHelpImage[i] = Hidden(Panel("HelpPage" + (i + 1), c, false));
            ui.ThreeSmallImage[i] = Hidden(Panel("HelpDot" + (i + 1), c, false));
        }
        ui.TipPicTure = Panel("TipPicTure", c, false);
        ui.AnimatorHelpMove = Panel("HelpMove", c).GetComponent<Animator>();
        ui.AddCText = Label("AddCText", c);
        // AddCText starts hidden, unlike the other labels.
        ui.AddCText.gameObject.SetActive(false);
        Obj("ChangeSpriteSkin").AddComponent<ChangeSpriteSkin>();
    }

    /// <summary>
    /// Only two labels and a GameFail component; the labels are siblings of the GameFail object,
    /// not its children.
    /// </summary>
    static void BuildGameFail()
    {
        Panels.Clear();
        var canvas = Canvas("Canvas").transform;
        var fail = Obj("GameFail", canvas).AddComponent<GameFail>();
        fail.TopScore = Label("FailTopScore", canvas);
        fail.currentScore = Label("FailScore", canvas);
    }
}
