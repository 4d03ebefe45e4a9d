/*
 * Builds each scene in code by constructing objects, which add themselves to Engine.objects, and
 * then setting the scripts' fields to point at them. Register maps "game" to Menu and each
 * character key to a closure that calls Run, and SceneManager runs the builder after clearing the
 * old objects. Obj names, tags, parents and places an object, and the other helpers add a
 * component on top of it. Templates built inactive get no frame messages until a script clones
 * them.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code as the scene files would hold them: the main menu "game" and one run
/// scene per character, with every inspector reference that the scripts use.
/// </summary>
public static class Scenes
{
    public static readonly string[] characters = { "deku", "uravity", "kacchan", "todoroki", "aizawa" };

    public static void Register()
    {
        SceneManager.scenes["game"] = Menu;
        foreach (string key in characters)
        {
            // The foreach variable is fresh on each pass, so every closure keeps its own key.
            SceneManager.scenes[key] = () => Run(key);
        }
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged", bool active = true)
    {
        var go = new GameObject(name) { tag = tag, activeSelf = active };
        // The position is set after parenting, so x and y are world coordinates. The setter
        // subtracts the parent's position: for example, x -5.2 under a parent at -6 stores a local
        // x of 0.8.
        go.transform.SetParent(parent == null ? null : parent.transform);
        go.transform.position = new Vector3(x, y);
        return go;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Slider Bar(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Slider>();
    }

    static Image Picture(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Image>();
    }

    /// <summary>A drawn object, with a box collider when w is above 0.</summary>
    static GameObject Sprite(string name, GameObject parent, float x, float y, float w = 0, float h = 0, bool trigger = true, string tag = "Untagged", bool active = true)
    {
        GameObject go = Obj(name, parent, x, y, tag, active);
        go.AddComponent<SpriteRenderer>();
        // A width of 0, the default, leaves the object without a collider. Otherwise the box is
        // centred on the object and is a trigger unless trigger is false.
        if (w > 0)
        {
            Collider2D c = go.AddComponent<Collider2D>();
            c.size = new Vector2(w, h);
            c.isTrigger = trigger;
        }
        return go;
    }

    static GameObject Canvas()
    {
        GameObject canvas = Obj("Canvas");
        // The RectTransform replaces the plain Transform, which is why the player's show command
        // lists this object as a canvas.
        canvas.AddComponent<RectTransform>();
        canvas.AddComponent<Canvas_Script>();
        return canvas;
    }

    static void Menu()
    {
        GameObject canvas = Canvas();
        menu m = Obj("menu", canvas).AddComponent<menu>();
        m.money = Label("money", canvas, "0");
        m.menuu = Obj("menuu", canvas);
        foreach (string button in new[] { "play", "markeet", "exit", "Vkontakte", "achiev", "leader" })
        {
            Label(button + "_button", m.menuu, button);
        }
        Obj("BestScore", m.menuu).AddComponent<Text>().gameObject.AddComponent<BestScore>();
        Label("achievs_button", m.menuu, "achievs");
        Label("bards_button", m.menuu, "bards");

        // The market and its chars panel start hidden, so the scripts beneath them get no Awake or
        // Start until they are shown.
        m.market = Obj("market", canvas, active: false);
        m.ab = Picture("ab", m.market);
        m.ch = Picture("ch", m.market);
        m.abilities = Obj("abilities", m.market);
        m.chars = Obj("chars", m.market, active: false);
        foreach (string key in characters)
        {
            maket_script entry = Obj(key, m.abilities).AddComponent<maket_script>();
            entry.b_price = 100;
            entry.key = key + "_level";
            entry.Charkey = key;
            // Only deku's entry has without set. Each save key is the name plus "_level", for
            // example "deku_level".
            entry.without = key == "deku";
            entry.price = Label(key + "_price", entry.gameObject, string.Empty);
            entry.level = Label(key + "_lvl", entry.gameObject, string.Empty);
            // The lvl array comes from maket_script itself; this loop only fills its slots with
            // pictures.
            for (int i = 0; i < entry.lvl.Length; i++)
            {
                entry.lvl[i] = Picture(key + "_pip" + i, entry.gameObject);
            }
        }

        m.load_gui = Obj("load_gui", canvas, active: false);
        loading_script loading = m.load_gui.AddComponent<loading_script>();
        loading.progressbar = Picture("load_bar", m.load_gui);
        loading.progresstext = Label("load_text", m.load_gui, "0%");
    }

    /// <summary>One run: the character's key is the scene's name, and its flags make its power's code run.</summary>
    static void Run(string key)
    {
        GameObject canvas = Canvas();
        ManagerScript manager = Obj("Manager").AddComponent<ManagerScript>();
        manager.MaxSpeed = 10;
        manager.MinSpeed = 5;

        manager.Gui = Obj("Gui", canvas);
        pause_script pause = manager.Gui.AddComponent<pause_script>();
        GameObject hud = pause.menu_gui = Obj("HUD", manager.Gui);
        GameObject paused = pause.pause_gui = Obj("pause_gui", manager.Gui, active: false);
        pause.num = Label("countdown", manager.Gui, "3");
        Text score = Label("score", hud, "Score:0");
        // The tag lets FindGameObjectWithTag("score") return this label while it is active.
        score.gameObject.tag = "score";
        score.gameObject.AddComponent<score_script>();

        manager.GameOverUI = Obj("GameOverUI", canvas, active: false);
        Label("score_og", manager.GameOverUI, string.Empty).gameObject.AddComponent<score_og>().scccore = score.gameObject;
        Label("BestScore", manager.GameOverUI, string.Empty).gameObject.AddComponent<BestScore>();
        Label("replay_button", manager.GameOverUI, "replay");
        Label("Exit_button", manager.GameOverUI, "Exit");

        // The solid 1 by 2 box rests on the ground. Its bottom and the ground's top both sit at
        // -2.5, which is not an overlap because the test is strict. The first fall (9.81 × 1.5 ×
        // 0.02 ≈ 0.29 of speed per fixed step) makes an overlap, so the physics step puts the
        // player back and zeroes its velocity.
        GameObject player = Sprite("Player", null, -6, -1.5f, 1, 2, false, "Player");
        controller c = player.AddComponent<controller>();
        c.key = key;
        c.a = player.AddComponent<Animator>();
        Rigidbody2D body = player.AddComponent<Rigidbody2D>();
        body.mass = 40;
        body.gravityScale = 1.5f;
        c.hp_slider = Bar("hp", hud);
        c.hp_text = Label("hp_text", hud, "500");
        c.ust = Bar("stamina", hud);
        c.ust_text = Label("stamina_text", hud, string.Empty);
        c.money = Label("money", hud, string.Empty);
        c.hp_s_pause = Bar("hp_pause", paused);
        c.hp_text_pause = Label("hp_text_pause", paused, "500");
        c.ust_pause = Bar("stamina_pause", paused);
        c.ust_text_pause = Label("stamina_text_pause", paused, string.Empty);
        c.money_pause = Label("money_pause", paused, string.Empty);
        c.punch = new Transform[3];
        c.punch_Damage = new[] { 20, 25, 30 };
        c.punch_begin = new bool[3];
        c.punch_end = new bool[3];
        for (int i = 0; i < 3; i++)
        {
            c.punch[i] = Obj("punch" + i, player, -5.2f, -1.5f + 0.3f * (1 - i)).transform;
            if (key == "todoroki") c.a.events.Add((i.ToString(), "todorok", 0.1f));
            c.a.events.Add((i.ToString(), "end", 0.3f));
        }
        c.VisualSuperhero = new[] { Sprite(key + "_power", player, -6, -1.5f, active: false) };
        c.VisualDisable = new[] { Sprite(key + "_look", player, -6, -1.5f) };
        c.speed_multiplier = c.special_animation = key == "deku";
        c.speed_multiplie = 2;
        c.uravity = key == "uravity";
        c.todoroki = key == "todoroki";
        // The aizawa flag is also true for kacchan, while yes is true only for aizawa.
        c.aizawa = key == "aizawa" || key == "kacchan";
        c.yes = key == "aizawa";
        c.kacchan = c.speed_multiplier_2 = c.prich_active = key == "kacchan";
        // The ice template is an inactive 12 by 2 trigger; a clone made by Instantiate starts
        // active.
        c.ice_prefab = Sprite("ice", null, 0, 0, 12, 2, active: false);
        c.ice_prefab.AddComponent<ice_todoroki>();

        GameObject ground = Obj("ground", null, 0, -3, "ground");
        ground.AddComponent<Collider2D>().size = new Vector2(40, 1);
        // This taller trigger copy of the ground overlaps the resting player, because half of 2 +
        // 1.2 is 1.6, which exceeds the 1.5 gap. The player therefore gets OnTriggerEnter2D, then
        // OnTriggerStay2D on every fixed step.
        Collider2D groundTrigger = ground.AddComponent<Collider2D>();
        groundTrigger.size = new Vector2(40, 1.2f);
        groundTrigger.isTrigger = true;

        float[] wayX = { -12, -6, 0, 6, 12 };
        float[] wayY = { 4, 6, 7, 6, 4 };
        for (int i = 0; i < 5; i++)
        {
            // point1 to point5 trace an arch from x -12 to 12, highest at y 7 over x 0.
            Obj("point" + (i + 1), null, wayX[i], wayY[i]);
        }
        Obj("Respawn", null, 12, -1.5f, "Respawn");
        Obj("Finish", null, -12, -1.5f, "Finish");

        GameObject enemy = Sprite("enemy", null, 0, 0, 1, 2, true, "victim", false);
        // Layer 8 places the enemy under bit 256 of an OverlapCircleAll layer mask.
        enemy.layer = 8;
        enemy.AddComponent<Animator>();
        // Cloning remaps references into the copied tree, so a copied field that holds enemy here
        // holds the new clone itself after Instantiate.
        enemy.AddComponent<move>().move_objects = enemy;
        ii brain = enemy.AddComponent<ii>();
        brain.r = enemy;
        brain.hp_bar = Sprite("enemy_hp", enemy, 0, 1.3f);
        GameObject obstacle = Sprite("obstacle", null, 0, 0, 1, 1.5f, active: false);
        obstacle.AddComponent<kill_zone>().speed_multiplyer = 1.5f;
        spawner spawn = Obj("spawner", null, 12, -1.5f).AddComponent<spawner>();
        spawn.prefabs = new[] { enemy, obstacle };
        spawn.ogr = 150;

        GameObject muscular = Sprite("muscular", null, 0, 0, 1.5f, 6, active: false);
        muscular.AddComponent<kill_zone>().muscular = true;
        muscular_spawn muscularSpawn = Obj("muscular_spawn", null, 12, 0.5f).AddComponent<muscular_spawn>();
        muscularSpawn.Prefab = muscular;
        muscularSpawn.Warning = Sprite("Warning", null, 8, 3, active: false);
        muscularSpawn.stop_time = 600;

        move_bg background = Obj("move_bg").AddComponent<move_bg>();
        background.plan = new[] { Sprite("bg_far", null, 0, 2), Sprite("bg_near", null, 0, 0) };
        // Both background layers share one start at x 20 and one end at x -20.
        GameObject begin = Obj("bg_begin", null, 20), end = Obj("bg_end", null, -20);
        background.points_of_begin = new[] { begin, begin };
        background.points_of_end = new[] { end, end };
    }
}
