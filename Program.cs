/*
 * Builds the game's two scenes in code and plays them from text. Main loads scene 0, which holds
 * only the menu script. It then passes each console line to Command and prints Status after it.
 * Command sends "play" or "quit" to the menu while one exists; a line that starts with a number
 * instead runs frames with the other words held as keys. The statics menu, player and ui are
 * shared by Command, Status and the tests.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

// Does the engine's part: builds the menu (scene 0) and the run (scene 1) and plays typed lines.
public class Program
{
    /// <summary>
    /// Set by BuildMenu and cleared by BuildRun, so a non-null value means the menu scene is
    /// loaded; Command and Status branch on it.
    /// </summary>
    public static MainMenu menu;
    public static GameObject player;
    static List<GameObject> ui = new();

    static void Main()
    {
        Start();
        string line;
        // Stops at the end of input or once Application.quitting has been set, as a quit command
        // does.
        while (!Application.quitting && (line = Console.ReadLine()) != null) {
            Command(line);
            Console.WriteLine(Status());
        }
    }

    public static void Start()
    {
        Engine.scenes = new Action[] { BuildMenu, BuildRun };
        Engine.Load(0);
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ');
        if (menu != null && words[0] == "play") {
            menu.PlayGame();
            // Engine loads a requested scene only at the end of a frame. This zero-length frame
            // applies a scene change asked for during PlayGame without moving Time.time.
            Engine.Frame(0);
        } else if (menu != null && words[0] == "quit") {
            menu.QuitGame();
        } else if (float.TryParse(words[0], out float seconds)) {
            Input.keys.UnionWith(words[1..]);
            for (int i = 0; i < Math.Round(seconds * 50); i++) {
                Engine.Frame(0.02f);
            }
            Input.keys.Clear();
        }
    }

    static string Status()
    {
        string place = menu != null ? "menu" : $"x {player.transform.position.x:F2}, z {player.transform.position.z:F2}";
        string shown = "";
        foreach (GameObject o in ui) {
            if (o.activeInHierarchy) {
                TextMeshProUGUI label = o.GetComponent<TextMeshProUGUI>();
                // Each shown object adds its name, plus its label text in quotes when it has a
                // TextMeshProUGUI, giving for example ' Coins "7"'.
                shown += " " + o.name + (label == null ? "" : " \"" + label.text + "\"");
            }
        }
        return $"time {Time.time:F2}: {place}, coins {CollactableControl.coinCount}, powerup {SuperSaiyan.powerup}, shown:{shown}";
    }

    static GameObject Make(string name, GameObject parent, float x, float z)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, 0, z);
        return o;
    }

    static GameObject UI(string name, bool active, GameObject parent = null)
    {
        GameObject o = Make(name, parent, 0, 0);
        o.SetActive(active);
        ui.Add(o);
        return o;
    }

    static void BuildMenu()
    {
        menu = Make("Menu", null, 0, 0).AddComponent<MainMenu>();
        ui.Clear();
    }

    static void BuildRun()
    {
        menu = null;
        ui.Clear();
        player = Make("Player", null, -9.8f, 0);
        player.AddComponent<objMovement>();
        player.AddComponent<SuperSaiyan>();
        player.AddComponent<BoxCollider>();
        GameObject model = Make("Model", player, 0, 0);
        model.AddComponent<Animator>();
        GameObject camera = Make("Camera", player, 0, -5);
        camera.AddComponent<Animator>().enabled = false;
        AudioSource coinFX = Make("CoinSound", null, 0, 0).AddComponent<AudioSource>();

        GameObject level = Make("Level", null, 0, 0);
        LevelGenerator generator = level.AddComponent<LevelGenerator>();
        EndRunSequence end = level.AddComponent<EndRunSequence>();
        end.enabled = false;
        LevelStarter starter = level.AddComponent<LevelStarter>();
        CollactableControl counter = level.AddComponent<CollactableControl>();

        end.liveCoins = counter.coinCountDisplay = UI("Coins", true);
        end.endScreen = UI("EndScreen", false);
        // EndCoins sits under EndScreen, so it counts as shown only while EndScreen is active,
        // even though its own flag is true.
        counter.coinEndDisplay = UI("EndCoins", true, end.endScreen);
        end.liveCoins.AddComponent<TextMeshProUGUI>();
        counter.coinEndDisplay.AddComponent<TextMeshProUGUI>();
        end.fadeOut = UI("EndFade", false);
        for (int i = 10; i >= 0; i--) {
            // Fills LevelStarter's public fields countDown10 down to countDown0 by name; a missing
            // field makes GetField return null and SetValue throw.
            typeof(LevelStarter).GetField("countDown" + i).SetValue(starter, UI("Countdown" + i, false));
        }
        starter.fadeIn = UI("FadeIn", false);
        starter.fadeOut = UI("FadeOut", true);

        // A section runs 50 along z; its lanes lie at x -5 (left), -2.6 (middle) and -0.2 (right).
        void Coin(GameObject section, float x, float z)
        {
            GameObject coin = Make("Coin", section, x, z);
            coin.AddComponent<BoxCollider>();
            coin.AddComponent<CoinCollector>().coinFX = coinFX;
        }
        void Block(GameObject section, float x, float z)
        {
            GameObject block = Make("Block", section, x, z);
            block.AddComponent<BoxCollider>();
            ObstacleCollision hit = block.AddComponent<ObstacleCollision>();
            hit.thePlayer = player;
            hit.charModel = model;
            hit.lvlstoppr = level;
            hit.camout = camera;
        }
        // Three template sections sit at x 100, 200 and 300, away from the player at x -9.8. Each
        // has nine middle-lane coins at z 5 to 45 and a left-lane block at z 20. The second adds a
        // right-lane block at z 30, and the third adds nine right-lane coins.
        generator.section = new GameObject[3];
        for (int i = 0; i < 3; i++) {
            GameObject section = generator.section[i] = Make("Section", null, 100 * (i + 1), 0);
            section.AddComponent<Destroyer>();
            for (int z = 5; z < 50; z += 5) {
                Coin(section, -2.6f, z);
                if (i == 2) {
                    Coin(section, -0.2f, z);
                }
            }
            Block(section, -5, 20);
            if (i == 1) {
                Block(section, -0.2f, 30);
            }
        }
    }
}
