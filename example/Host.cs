// The host: plays Unity's part for the game's scripts. It registers the builders of scenes 0
// (boot), 1 (menu) and 2 (game), which make each scene's objects in code with blank art, runs
// frames, and passes typed input on (the commands that README.md lists, one a line).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using com.unity3d.player;
using UnityEngine;
using Object = UnityEngine.Object;

public class Host
{
    /// <summary>
    /// A 960-unit-high screen under the UI Root spans 2 world units, so the screen's half-width of
    /// 320 units is 320 * 2 / 960 ≈ 0.667 in world space.
    /// </summary>
    const float uiScale = 2f / 960f;
    bool fingerDown;

    public Host()
    {
        // The invariant culture makes the float.Parse calls on typed commands read "1.5" with a
        // point, and keeps State's output the same on any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset();
        // The builders are registered before LoadLevel(0), so scene 0's builder is there when it
        // loads.
        Engine.AddScene(0, BuildBoot);
        Engine.AddScene(1, BuildMenu);
        Engine.AddScene(2, BuildGame);
        Engine.LoadLevel(0);
    }

    public static void Main()
    {
        Host host = new Host();
        string line;
        // Reading stops at the end of input or as soon as a command makes the game quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            host.Run(line);
        }
        // Quit runs once, even when input ends before the game quits.
        if (!Engine.quit) Engine.Quit();
    }

    /// <summary>Carries out one command line.</summary>
    public void Run(string line)
    {
        // Runs of spaces count as one, and a blank line does nothing. A command with too few or
        // malformed arguments throws from its indexing or parsing.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "wait":
                // Fewer frames run if the game quits midway, and none for a count of zero or less.
                for (int i = int.Parse(w[1]); i > 0 && !Engine.quit; i--) Engine.Frame();
                break;
            case "press":
                // The button is matched by its BUT value's name and its number, as in "press SHOP
                // 2", not by the object's name. A miss leaves null, which Click reports.
                Click(Engine.FindAll<pressed>().Find(p => p.b_t.ToString() == w[1] && p.i_b == int.Parse(w[2])), line);
                break;
            case "click":
                string[] tm = w[1].Split('.');
                // The argument is the class and method of a click target, as in "click
                // Menujs.ToGame". Without a dot, tm[1] throws.
                Click(Engine.FindAll<UIButton>().Find(b => b.onClick.Exists(d => d.target.GetType().Name == tm[0] && d.methodName == tm[1])), line);
                break;
            case "drag":
                // The same delta goes to every drag object.
                foreach (UIDragObject d in Engine.FindAll<UIDragObject>())
                {
                    Engine.Send(d.gameObject, "OnDrag", new Vector2(float.Parse(w[1]), float.Parse(w[2])));
                }
                break;
            case "touch":
                // The position is updated on every touch, but OnPress(true) goes out only on the
                // first touch after a lift.
                UICamera.lastTouchPosition = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
                if (!fingerDown) Press(true);
                break;
            case "lift":
                if (fingerDown) Press(false);
                break;
            case "key":
                // Enum.Parse matches the KeyCode name case-sensitively and throws on an unknown
                // name.
                Engine.keysNext.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
                break;
            case "send":
                if (w[1] == "PayResult") Console.WriteLine("refused: billing answers come from the billing stand-in alone");
                else UnityPlayer.UnitySendMessage("GameContraller", w[1], w.Length > 2 ? string.Join(" ", w, 2, w.Length - 2) : "");
                break;
            case "state":
                Console.WriteLine(State());
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>Clicks a button shown on the screen (640 x 960 under the UI Root's scale).</summary>
    static void Click(Component button, string line)
    {
        // A button counts as on the screen when its world position is within ±320 by ±480 UI
        // units. An object parked at x = 1500 is at 1500 * 2 / 960 = 3.125 and is refused.
        if (button == null) Console.WriteLine("no such button: " + line);
        else if (Math.Abs(button.transform.position.x) > 320f * uiScale || Math.Abs(button.transform.position.y) > 480f * uiScale) Console.WriteLine("not on the screen: " + line);
        else Engine.Send(button.gameObject, "OnClick", null);
    }

    void Press(bool down)
    {
        // The flag is set first so the next touch or lift sees the new finger state.
        fingerDown = down;
        foreach (Grab g in Engine.FindAll<Grab>()) Engine.Send(g.gameObject, "OnPress", down);
    }

    /// <summary>One line: scene, game state, mode, money, lives, power, maps open and now, plane,
    /// gun level, hurt, sound, daily-reward day and flag, kills, enemies alive.</summary>
    public string State()
    {
        int alive = Engine.FindAll<EnemyPlane>().FindAll(e => e.alive).Count;
        // Money is cut to an int, so 12.9 shows as 12.
        return "scene=" + Engine.scene + " state=" + GameDatajs.game_state + " mode=" + GameDatajs.game_mode
            + " money=" + (int)GameDatajs.f_my_money + " lives=" + GameDatajs.i_my_life + " power=" + GameDatajs.i_power
            + " maps=" + GameDatajs.i_map_open + "/" + GameDatajs.i_map_now + " plane=" + GameDatajs.i_myplane
            + " gun=" + GameDatajs.i_gunmy_level + " hurt=" + GameDatajs.i_hurt + " sound=" + GameDatajs.i_sound
            + " day=" + GameDatajs.i_everyday + "/" + GameDatajs.b_everyday
            + " kills=" + string.Join(",", GameDatajs.in_kill) + " enemies=" + alive;
    }

    // ---- building blocks -------------------------------------------------------------------

    static GameObject Make(string name, Transform parent, float x = 0f, float y = 0f)
    {
        GameObject g = new GameObject(name);
        // The parent is set before the position, so (x, y) is relative to the parent rather than
        // the world.
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, 0f);
        return g;
    }

    static GameObject UIRoot()
    {
        GameObject root = new GameObject("UI Root");
        root.transform.localScale = new Vector3(uiScale, uiScale, uiScale);
        return root;
    }

    static BoxCollider Box(GameObject g, float w, float h)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(w, h, 0f);
        return box;
    }

    /// <summary>A button on an object of its own under parent that runs target's public method when clicked.</summary>
    static UIButton Button(Transform parent, MonoBehaviour target, string method)
    {
        return Button(Make(method, parent), target, method);
    }

    /// <summary>Makes g, an object that holds no other button, a button that runs target's public method.</summary>
    static UIButton Button(GameObject g, MonoBehaviour target, string method)
    {
        UIButton b = g.AddComponent<UIButton>();
        // Run's click command finds buttons by this target's class name and this method name.
        b.onClick.Add(new EventDelegate { target = target, methodName = method });
        return b;
    }

    /// <summary>A button whose pressed component sends (bt, nb) to GameDatajs.press.</summary>
    static pressed Pressed(Transform parent, BUT bt, int nb)
    {
        // The object is named, for example, "SHOP 2". The press command ignores this name and
        // matches b_t and i_b.
        pressed p = Make(bt + " " + nb, parent).AddComponent<pressed>();
        p.b_t = bt;
        p.i_b = nb;
        // The pressed component is its own click target.
        Button(p.gameObject, p, "press");
        return p;
    }

    static void Pressed(Transform parent, BUT bt, int from, int to)
    {
        // Both ends are included: 0 to 4 makes five buttons.
        for (int nb = from; nb <= to; nb++) Pressed(parent, bt, nb);
    }

    /// <summary>
    /// Fills each public field of a script that names an engine object and is still empty with
    /// a blank one: a child object with that component (itself filled), a clip or a texture.
    /// Arrays keep their declared length. A transform t_X is the object of the script's cns_X or
    /// c_X where it has one of the same shape.
    /// </summary>
    static void Fill(Component c)
    {
        FieldInfo[] fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
        // OrderBy is stable and puts false before true, so Transform fields are filled last. By
        // then the cns_X and c_X components that Same looks up already exist.
        foreach (FieldInfo f in fields.OrderBy(f => f.FieldType == typeof(Transform) || f.FieldType == typeof(Transform[])))
        {
            if (typeof(UIWidget).IsAssignableFrom(f.DeclaringType)) continue;
            Type t = f.FieldType;
            if (t.IsArray && typeof(Object).IsAssignableFrom(t.GetElementType()))
            {
                Array a = (Array)f.GetValue(c);
                // A null array is left null, and its length is never changed.
                for (int i = 0; a != null && i < a.Length; i++)
                {
                    // Only empty slots are filled. A blank is named after the field and its index,
                    // as in "t_choselevel3".
                    if (a.GetValue(i) == null) a.SetValue(Same(c, f, i) ?? Blank(t.GetElementType(), f.Name + i, c.transform), i);
                }
            }
            else if (typeof(Object).IsAssignableFrom(t) && f.GetValue(c) == null)
            {
                // A field that is already set is kept. Callers rely on this to set some fields
                // before calling Fill.
                f.SetValue(c, Same(c, f, 0) ?? Blank(t, f.Name, c.transform));
            }
        }
    }

    /// <summary>The transform of the component that the transform field t_X names, if any.</summary>
    static Transform Same(Component c, FieldInfo f, int i)
    {
        // Because && binds tighter than ||, this returns null unless the name starts with "t_" and
        // the type is Transform or Transform[].
        if (!f.Name.StartsWith("t_") || f.FieldType.GetElementType() != typeof(Transform) && f.FieldType != typeof(Transform)) return null;
        // For t_foo, cns_foo is tried before c_foo.
        FieldInfo p = c.GetType().GetField("cns_" + f.Name[2..]) ?? c.GetType().GetField("c_" + f.Name[2..]);
        // The shapes must match: both arrays, or both single fields.
        if (p == null || p.FieldType.IsArray != f.FieldType.IsArray) return null;
        Component same = (Component)(p.GetValue(c) is Array a ? a.GetValue(i) : p.GetValue(c));
        return same == null ? null : same.transform;
    }

    static Object Blank(Type t, string name, Transform parent)
    {
        if (t == typeof(AudioClip)) return new AudioClip(name, 1f);
        if (t == typeof(Texture)) return new Texture { name = name };
        GameObject g = Make(name, parent);
        if (t == typeof(GameObject)) return g;
        if (t == typeof(Transform)) return g.transform;
        // The type is known only at run time, so the generic AddComponent is called through
        // reflection. The new component is filled in turn, one child level deeper.
        Component c = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(g, null);
        Fill(c);
        return c;
    }

    static MessageShow Message(Transform parent)
    {
        MessageShow m = Make("MessageShow", parent).AddComponent<MessageShow>();
        Fill(m);
        Button(m.gameObject, m, "press");
        return m;
    }

    // ---- scene 0: boot -----------------------------------------------------------------------

    static void BuildBoot()
    {
        GameObject g = new GameObject("GameContraller");
        // The object's name has to be "GameContraller", the receiver that Run's send command
        // addresses.
        GameContraljs sound = g.AddComponent<GameContraljs>();
        Fill(sound);
        g.AddComponent<PayObject>();
        g.AddComponent<GameStart>();
    }

    // ---- scene 1: menu -----------------------------------------------------------------------

    static void BuildMenu()
    {
        GameObject root = UIRoot();
        Menujs m = root.AddComponent<Menujs>();
        // Fill keeps this length and fills all three empty slots with blank sprites.
        m.cns_uplevel_name_nb = new UISprite[3];
        Fill(m);
        // This relies on Menujs declaring these arrays non-null. Fill skips a null array, and
        // .Length would then throw. Plane 1's sprite is "chose_plane10".
        for (int i = 0; i < m.cnb_chose_planes.Length; i++) m.cnb_chose_planes[i].normalSprite = "chose_plane" + i + "0";
        foreach (UIButton b in m.cnb_upbutton) b.normalSprite = "up_levelbed";
        // The level map's marks, from the bottom up in rows of three.
        for (int i = 0; i < m.t_choselevel.Length; i++) m.t_choselevel[i].localPosition = new Vector3((i % 3 - 1) * 180f, i / 3 * 200f - 300f, 0f);
        m.t_have_name0.gameObject.AddComponent<UISprite>();
        m.t_have_name1.gameObject.AddComponent<UISprite>();

        LevelChose chose = m.t_choselevel_chose.gameObject.AddComponent<LevelChose>();
        chose.cns_chose = m.t_choselevel_chose.gameObject.AddComponent<UISprite>();
        Bibi bibi = Make("Bibi", m.t_menu, -200f, -300f).AddComponent<Bibi>();
        bibi.cns_bibi = bibi.gameObject.AddComponent<UISprite>();
        Pressed(bibi.transform, BUT.PAY_BIBI, 0);
        Wait close = Make("Wait", m.t_prompt, 200f, 200f).AddComponent<Wait>();
        close.t_aim = m.t_prompt;
        Button(close.gameObject, close, "press");
        Message(root.transform);

        Button(m.t_everyday, m, "PressEveryDay");
        foreach (string method in new[] { "ToGame", "ToChallenge", "ToUpdate", "ToShoping", "ToHelp", "ToClose", "ToMoreGame", "changeSoundOpen", "changeSoundClose" })
        {
            Button(m.t_menu, m, method);
        }
        Pressed(m.t_chosec, BUT.CHOSE, 0, 4);
        Pressed(m.t_chosec, BUT.CHOSEPLANE, 0, 1);
        Pressed(m.t_chosec, BUT.CHOSEPLANEL, 0);
        Pressed(m.t_chosec, BUT.CHOSEPLANER, 0);
        Pressed(m.t_shopc, BUT.SHOP, 0, 3);
        Pressed(m.t_shopc, BUT.SHOPBACK, 0);
        Pressed(m.t_upc, BUT.UP, 0, 4);
        Pressed(m.t_upc, BUT.UPBACK, 0);
        Pressed(m.t_upc, BUT.UPLEVEL, 0);
        Pressed(m.t_upc, BUT.UPSHOP, 0);
        Pressed(m.t_buy_money, BUT.UPMONEY, 0, 1);
        Pressed(m.t_cl_c, BUT.CHOSELEVEL, 0, 11);
        Pressed(m.t_cl_c, BUT.CHOSEBACK, 0);
        Pressed(m.t_cl_c, BUT.CHOSESTART, 0);
        Pressed(m.t_give, BUT.CHOSEOPENNEWLEVEL, 0);
        Pressed(m.t_prompt, BUT.CHOSEPROMPT, 0);
    }

    // ---- scene 2: game -----------------------------------------------------------------------

    static GameObject Prefab(string name)
    {
        GameObject g = new GameObject(name);
        Engine.Asset(g);
        return g;
    }

    /// <summary>A bullet prefab: Bullet on the root, its sprite and collider on the child.</summary>
    static GameObject BulletPrefab(string name, string child)
    {
        GameObject g = Prefab(name);
        Bullet b = g.AddComponent<Bullet>();
        b.g_bullet = Make(child, g.transform);
        b.g_bullet.AddComponent<UISprite>();
        Box(b.g_bullet, UIWidget.placeholderSize, UIWidget.placeholderSize);
        return g;
    }

    static void BuildGame()
    {
        GameObject root = UIRoot();
        Game game = root.AddComponent<Game>();
        foreach (string father in new[] { GameDatajs.s_my_bullet_father, GameDatajs.s_enemy_father, GameDatajs.S_enemy_bullet_father,
                                          GameDatajs.S_prop_father, GameDatajs.s_enemy_effect_father, GameDatajs.s_bullet_effect_father })
        {
            Make(father, root.transform);
        }

        GameObject tMan = Make("t_man", root.transform, 0f, -300f);
        UIDragObject drag = tMan.AddComponent<UIDragObject>();
        drag.target = tMan.transform;
        GameObject man = Make(GameDatajs.s_myplaen, tMan.transform);
        man.AddComponent<UISprite>();
        man.AddComponent<MyPlane>();
        Box(man, UIWidget.placeholderSize, UIWidget.placeholderSize);
        game.t_man = tMan.transform;
        game.g_man = man;

        game.gf_bullet = BulletPrefab("bullet", GameDatajs.s_my_bullet);
        game.gf_enemy_bullet = BulletPrefab("enemybullet", GameDatajs.s_enemy_bullet);
        game.gf_enemy0 = Prefab("enemy");
        game.gf_enemy0.AddComponent<UISprite>();
        EnemyPlane enemy = game.gf_enemy0.AddComponent<EnemyPlane>();
        enemy.cns_shadow = Make("shadow", game.gf_enemy0.transform, 10f, -10f).AddComponent<UISprite>();
        Box(game.gf_enemy0, UIWidget.placeholderSize, UIWidget.placeholderSize);
        game.gf_prop = Prefab("prop");
        game.gf_prop.AddComponent<UISprite>();
        game.gf_prop.AddComponent<Prop>();
        Box(game.gf_prop, UIWidget.placeholderSize, UIWidget.placeholderSize);
        game.gf_bullet_bomb = Prefab("bullet_bomb");
        game.gf_bullet_bomb.AddComponent<UISprite>();
        game.gf_bomb_effect = Prefab("bomb_effect");
        game.gf_bomb_effect.AddComponent<UISprite>();

        // At x = 1500 the panel and its buttons sit off the screen, so Click refuses them until
        // the game moves the panel.
        game.t_gamelose = Make("t_gamelose", root.transform, 1500f).transform;
        relifeEffect relife = Make("relifeEffect", game.t_gamelose).AddComponent<relifeEffect>();
        relife.gameObject.AddComponent<Lose>();
        // c_pressed is set before Fill, so Fill keeps this button rather than making a blank one.
        relife.c_pressed = Pressed(relife.transform, BUT.GAMELOSE, 1);
        Fill(relife);
        Pressed(game.t_gamelose, BUT.GAMELOSE, 0);
        game.c_relife = relife;
        game.t_lose_life = Make("t_lose_life", root.transform, -250f, 420f).transform;

        game.t_gamelevel = Make("t_gamelevel", root.transform, 1500f).transform;
        PlayEnd end = game.t_gamelevel.gameObject.AddComponent<PlayEnd>();
        Fill(end);
        Pressed(end.t_but, BUT.GAMELEVEL, 0);

        Boss boss = Make("Boss", root.transform).AddComponent<Boss>();
        for (int b = 0; b < boss.c_bossPart.Length; b++)
        {
            // Parts are laid out in rows of four with x at -150, -50, 50 or 150 and rows 90 apart.
            // Part 5 sits at (-50, -90).
            GameObject part = Make("boss", boss.transform, (b % 4) * 100f - 150f, -(b / 4) * 90f);
            part.AddComponent<UISprite>();
            Box(part, UIWidget.placeholderSize, UIWidget.placeholderSize);
            BossPart p = part.AddComponent<BossPart>();
            p.c_boss = boss;
            p.t_boss = boss.transform;
            boss.c_bossPart[b] = p;
        }
        game.c_boss = boss;

        Grab grab = Make("Grab", root.transform).AddComponent<Grab>();
        // Grab's structure is built before Fill(grab), so Fill keeps these transforms.
        grab.t_all = Make("t_all", grab.transform).transform;
        GrabBox box = Make("GrabBox", grab.t_all, 0f, 100f).AddComponent<GrabBox>();
        box.c_grab = grab;
        Box(box.gameObject, 120f, 120f);
        grab.t_grabTrail = Make("GrabTrail", grab.t_all).transform;
        Box(grab.t_grabTrail.gameObject, 40f, 40f);
        grab.t_all1 = Make("t_all1", grab.transform).transform;
        Fill(grab);
        // Fill put these blanks directly under Grab, and they are moved under t_all1 here.
        foreach (Transform t in new[] { grab.t_show, grab.t_power, grab.t_timer, grab.t_lose, grab.t_win }) t.parent = grab.t_all1;
        game.c_grab = grab;

        // Fill(game) runs after the fields above are set, so it fills only the rest. That includes
        // t_level_big and t_pause, which the lines below need.
        Fill(game);
        Fill(game.t_level_big.gameObject.AddComponent<BigShow>());
        Message(root.transform);
        Button(root.transform, game, "Pause");
        Button(root.transform, game, "toBuyLife");
        Button(game.t_pause, game, "rePause");
        Button(game.t_pause, game, "toMenu");
    }
}
