// The console host: does the Unity player's part for the scripts in src/ through the engine stand-in.
// It builds the two scenes' objects with blank box colliders, wires their public fields, feeds input,
// runs frames and prints the state after each command.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Returned instead of the status for an unknown word, for a word whose guard fails, such as
    /// "frames x" or "click twice", and for an empty line, whose first word is null.
    /// </summary>
    const string usage = "commands: frames N | click | space | press NAME | hit TAG";

    /// <summary>
    /// Registration order sets the build indexes, "main" 0 and "game" 1. The static constructor
    /// runs before Main or any first Host call, such as Begin from the tests, so both scenes exist
    /// before any load.
    /// </summary>
    static Host()
    {
        SceneManager.Register("main", Menu);
        SceneManager.Register("game", Game);
    }

    public static void Main()
    {
        Begin();
        Console.WriteLine(Status());
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            Console.WriteLine(Command(line));
    }

    /// <summary>The start: loads the first scene, as the player does.</summary>
    public static void Begin() => SceneManager.LoadScene("main");

    static void Menu()
    {
        Text txt = new GameObject("rewardtxt").AddComponent<Text>();
        Clickable("play").AddComponent<play>();
        Clickable("exit").AddComponent<exit>();
        Clickable("reward").AddComponent<reward>().rewardtxt = txt;
    }

    /// <summary>
    /// Scene objects join Engine.objects as they are made, while bodies made with prefab true stay
    /// out of it and appear only as the copies the spawners make. Engine.Load wakes and starts
    /// everything after this returns, so every field wired here is set before any Awake or Start.
    /// </summary>
    static void Game()
    {
        GameManager gm = new GameObject("gamemanager").AddComponent<GameManager>();
        gm.scoretxt = new GameObject("scoretxt").AddComponent<Text>();
        gm.learning = new GameObject("learning").AddComponent<Text>();
        gm.over = new GameObject("over").AddComponent<Image>();
        gm.title = new GameObject("title").AddComponent<Text>();
        gm.finscoretxt = new GameObject("finscoretxt").AddComponent<Text>();
        gm.again = Clickable("again").GetComponent<Button>();
        gm.again.gameObject.AddComponent<playagain>();
        gm.tomenu = Clickable("menu").GetComponent<Button>();
        gm.tomenu.gameObject.AddComponent<mainmenu>();

        // The player is the one body built as a scene object, 1 by 1 at (-5, 0); hit measures
        // "ahead" from it.
        gm.player = Body("player", "Player", -5, 0, 1, 1, false);
        gm.player.AddComponent<player>().gm = gm;
        gm.player.AddComponent<infection>().gm = gm;
        gm.player.AddComponent<score>().gm = gm;
        shoot gun = gm.player.AddComponent<shoot>();
        gun.firepoint = new GameObject("firepoint").transform;
        gun.firepoint.position = new Vector2(-4, 0);
        gun.healprefab = Scrolling(gm, "heal", "heal", 0.5f, 0.5f);

        // The two obstacle rows span y -5 to -4 and 4 to 5 with 1 by 1 death templates; the score
        // row keeps y at 0 with a thin 0.2 by 6 gate, and no field keeps its spawner.
        gm.obspawn = Obstacles(gm, "obspawn", "death", -5, -4, 1, 1);
        gm.topspawn = Obstacles(gm, "topspawn", "death", 4, 5, 1, 1);
        Obstacles(gm, "scorespawn", "score", 0, 0, 0.2f, 6);
        monsterspawner monsters = new GameObject("monspawn").AddComponent<monsterspawner>();
        monsters.monster1 = Scrolling(gm, "monster1", "monster", 1, 1);
        monsters.monster1.AddComponent<monster>();
        monsters.monster2 = Scrolling(gm, "monster2", "monster", 1, 1);
        monsters.monster2.AddComponent<monster>();
        monsters.minx = 3;
        monsters.maxx = 5;
        gm.monspawn = monsters.gameObject;
        powerupspawner powerups = new GameObject("powerspawn").AddComponent<powerupspawner>();
        powerups.powerup = Scrolling(gm, "powerup", "powerup", 1, 1);
        gm.powerspawn = powerups.gameObject;

        // Two 20-wide tiles laid end to end at x 0 and 20; unlike the templates they are scene
        // objects, so they move from the first frame.
        for (int i = 0; i < 2; i++)
        {
            GameObject tile = Scrolling(gm, "background", "Untagged", 20, 10, false);
            tile.transform.position = new Vector2(i * 20, 0);
            tile.AddComponent<repeatbackground>();
        }
        // A box 2 by 20 centred at x -40 and spanning x -41 to -39, with no Rigidbody2D, so the
        // frame step never moves it.
        GameObject bin = new GameObject("garbage");
        bin.transform.position = new Vector2(-40, 0);
        bin.AddComponent<BoxCollider2D>().size = new Vector2(2, 20);
        bin.AddComponent<garbage>();
    }

    static GameObject Clickable(string name)
    {
        GameObject g = new GameObject(name);
        g.AddComponent<Button>();
        return g;
    }

    static GameObject Body(string name, string tag, float x, float y, float width, float height, bool prefab)
    {
        GameObject g = new GameObject(name, prefab) { tag = tag };
        g.transform.position = new Vector2(x, y);
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return g;
    }

    /// <summary>
    /// A template unless prefab is false; each copy keeps gm because the copy clones every
    /// component field by field.
    /// </summary>
    static GameObject Scrolling(GameManager gm, string name, string tag, float width, float height, bool prefab = true)
    {
        GameObject g = Body(name, tag, 0, 0, width, height, prefab);
        g.AddComponent<scrollingobject>().gm = gm;
        return g;
    }

    static GameObject Obstacles(GameManager gm, string name, string tag, float miny, float maxy, float width, float height)
    {
        obstaclespawner s = new GameObject(name).AddComponent<obstaclespawner>();
        // The template is named after its tag, so its copies carry that name and tag, which Count
        // and hit match on.
        s.obstacle = Scrolling(gm, tag, tag, width, height);
        s.miny = miny;
        s.maxy = maxy;
        return s.gameObject;
    }

    /// <summary>
    /// Gives null when no object has the name; templates are not in the list, so a name shared with
    /// copies finds the first copy.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name);

    static int Count(string tag) => Engine.objects.Count(g => g.activeSelf && g.tag == tag);

    /// <summary>Carries out one line of input and returns what it prints.</summary>
    public static string Command(string line)
    {
        // Runs of spaces are dropped, and arg is set only for exactly two words, so "frames 3 4"
        // has a null arg, fails TryParse and gets the usage. A negative count parses and runs no
        // frames.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length == 2 ? words[1] : null;
        switch (words.FirstOrDefault())
        {
            case "frames" when int.TryParse(arg, out int n):
                for (int i = 0; i < n; i++) Engine.Frame();
                break;
            // The button holds for this one frame only, because Engine.Frame clears Input at its
            // end.
            case "click" when arg == null:
                Input.buttonUp = "Fire1";
                Engine.Frame();
                break;
            case "space" when arg == null:
                Input.keyDown = "space";
                Engine.Frame();
                break;
            case "press" when arg != null:
                GameObject button = Find(arg);
                // The checks let a hidden or button-less object be reported; the message then goes
                // straight to the object without running a frame.
                if (button == null || !button.activeSelf || button.GetComponent<Button>() == null)
                    return "no button " + arg + " shows\n" + Status();
                Engine.Send(button, "OnMouseClick");
                break;
            case "hit" when arg != null:
                Transform me = Find("player").transform;
                // Takes the nearest active object of the tag strictly right of the player, puts it
                // on the player and runs one frame so the overlap raises OnTriggerEnter2D. With
                // gates at x 0, 10, 20 and the player at -5, the gate at 0 is moved.
                GameObject target = Engine.objects.Where(g => g.activeSelf && g.tag == arg && g.transform.position.x > me.position.x)
                    .OrderBy(g => g.transform.position.x).FirstOrDefault();
                if (target == null) return "no " + arg + " ahead\n" + Status();
                target.transform.position = me.position;
                Engine.Frame();
                break;
            default:
                return usage;
        }
        return Status();
    }

    public static string Status()
    {
        // The menu status reads only rewardtxt; the game status adds " off" when the player is
        // inactive, and positions print with at most two decimals through Vector2.ToString.
        if (SceneManager.GetActiveScene().name == "main")
            return "main | reward: " + Find("rewardtxt").GetComponent<Text>().text;
        GameManager gm = Find("gamemanager").GetComponent<GameManager>();
        GameObject p = Find("player");
        return $"game | frame {Engine.frameCount} | score \"{gm.scoretxt.text}\" | infection {gm.infection} heart {gm.heart}"
            + $" speed {gm.scrollspeed} | symptom \"{gm.learning.text}\" | over {(gm.over.enabled ? "shown" : "hidden")}"
            + $" | player {p.transform.position} v {p.GetComponent<Rigidbody2D>().velocity}{(p.activeSelf ? "" : " off")}"
            + $" | monsters {Count("monster")} obstacles {Count("death")} gates {Count("score")} powerups {Count("powerup")} heals {Count("heal")}";
    }
}
