// The host's part: builds each scene that the game loads, as the editor's scenes hold it, plays the
// user's part through the engine stand-in, and prints what each screen shows.
using System;
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the game as a console program: Frames advances the engine and has Build make a scene when
/// loadedLevel changes, and Race and Cargo act as the player by moving objects and sending trigger
/// messages.
/// </summary>
class Program
{
    /// <summary>
    /// Index of the scene Build made last; -1 matches no index, so the first Frames call builds
    /// scene 0, the loadedLevel the engine starts with.
    /// </summary>
    static int built = -1;
    /// <summary>
    /// Set by Build; after LoadLevel clears the scene they still point at the dropped objects until
    /// the next Build replaces them.
    /// </summary>
    static MainMenuScene menu;
    static LevelSelection levels;
    static GameManger camera;
    static GameObject player, rival, parking, ball;
    static GameObject[] waypoints;
    static Text lapText, placeText;
    static LuguageManager cargo;

    static void Main()
    {
        // Ten frames of 0.1 s bring Time.time to 1.0 before the splash's alpha is read; fifteen
        // more bring it to 2.5.
        Frames(10);
        Console.WriteLine("Splash shown, alpha " + menu.spriterenderer.material.color.a.ToString("0.00"));
        Frames(15);
        Console.WriteLine("Splash shown: " + menu.spriterenderer.gameObject.activeSelf + "; menu shown: " + GameObject.Find("Mainmenu(Clone)").activeSelf);

        Console.WriteLine("> Play");
        menu.Playbutton();
        // Choose uses the LevelSelection that Build makes for scene 1, so this frame is where that
        // scene gets built.
        Frames(1);
        // Level 1 maps to scene 2 and level 3 to scene 4 (level + 1), the two mission scenes Build
        // makes.
        Choose(1);
        Race();

        Console.WriteLine("> Back to the level selection");
        Application.LoadLevel(1);
        Frames(1);
        Choose(3);
        Cargo();

        Console.WriteLine("> Back to the level selection");
        Application.LoadLevel(1);
        Frames(1);
        ShowStars();
    }

    /// <summary>Runs frames, first building the scene that Application.LoadLevel asked for.</summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // The new scene is built before the step, so its behaviours get Start in the same
            // frame; a LoadLevel made during the last step of a call waits for the next Frames
            // call.
            if (Application.loadedLevel != built)
                Build(Application.loadedLevel);
            Engine.Step(0.1f);
        }
    }

    static void Build(int level)
    {
        built = level;
        Console.WriteLine("== Scene " + level);
        AudioClip click = new AudioClip { name = "click" };
        if (level == 0)
        {
            menu = Make<MainMenuScene>("MainMenu");
            menu.gameObject.AddComponent<AudioSource>();
            menu.click = click;
            menu.spriterenderer = Make<Image>("Splash");
            menu.Mainmenu = Inactive("Mainmenu");
            menu.ExitDialoge = Inactive("ExitDialoge");
        }
        else if (level == 1)
        {
            levels = Make<LevelSelection>("LevelSelection");
            levels.gameObject.AddComponent<AudioSource>();
            levels.click = click;
            // Six buttons, each with three inactive Star children; ShowStars counts the active
            // ones as that level's stars.
            levels.button = Enumerable.Range(1, 6).Select(i => WithChildren("Level" + i, "Star", 3)).ToArray();
            levels.messages = new[] { Make<Text>("Goal1"), Make<Text>("Goal2"), Make<Text>("Goal3") };
            levels.objective = Make<Text>("ObjectiveText");
            levels.Objective = Inactive("Objective").transform;
        }
        else if (level == 2)
        {
            camera = MainCamera();
            waypoints = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                waypoints[i] = WithChildren("Waypoint" + i, "Marker", 1).gameObject;
                // Waypoints are tagged "1", "2" and "3" in order; only the first one's marker
                // starts active.
                waypoints[i].tag = (i + 1).ToString();
                waypoints[i].AddComponent<Collider>();
                waypoints[i].transform.GetChild(0).gameObject.SetActive(i == 0);
                // Places them at (0,0,100), (40,0,60) and (80,0,20).
                waypoints[i].transform.position = new Vector3(i * 40, 0, 100 - i * 40);
            }
            lapText = Make<Text>("LapText");
            placeText = Make<Text>("PlaceText");
            player = Car("Player", lapText);
            rival = Car("Rival", null);
            PositionManager positions = Make<PositionManager>("PositionManager");
            positions.allCars = new[] { player.GetComponent<LapManager>(), rival.GetComponent<LapManager>() };
            positions.positionNumber = placeText;
        }
        else if (level == 4)
        {
            camera = MainCamera();
            // Each object gets a Collider so that Engine.Trigger passes a non-null one to the
            // other side.
            player = new GameObject("Player") { tag = "Player" };
            player.AddComponent<Collider>();
            parking = new GameObject("ParkingSpot") { tag = "Parking" };
            parking.AddComponent<Collider>();
            parking.transform.position = new Vector3(0, 0, 100);
            ball = new GameObject("Ball");
            ball.AddComponent<Collider>();
            cargo = player.AddComponent<LuguageManager>();
            cargo.totalballs = 3;
            cargo.parkingpos = parking.transform;
            cargo.arrow = Make<RectTransform>("Arrow");
            cargo.tennisballs = Make<Text>("BallsText");
            // As children of the player, the detecters count as active only while the player is.
            cargo.detecter = Enumerable.Range(1, 3).Select(i => Make<Collisiondetecter>("Detecter" + i)).ToArray();
            foreach (Collisiondetecter detecter in cargo.detecter)
                detecter.transform.SetParent(player.transform);
        }
        else
            Console.WriteLine("(this scene is not built by the example)");
    }

    static void ShowStars()
    {
        // Counts the active ones among the first three children of each button, for example "level
        // 1 2" when two stars show.
        Console.WriteLine("Stars: " + string.Join(", ", levels.button.Select((b, i) => "level " + (i + 1) + " " + Enumerable.Range(0, 3).Count(j => b.GetChild(j).gameObject.activeSelf))));
    }

    static void Choose(int level)
    {
        ShowStars();
        Console.WriteLine("> Level " + level);
        levels.Load_selected(level);
        Console.WriteLine("Goals: " + string.Join(" | ", levels.messages.Select(m => m.text)) + "; objective: " + levels.objective.text);
        Console.WriteLine("> Play");
        levels.Loadlevel();
        Frames(1);
    }

    /// <summary>Two laps; the player takes each waypoint first and the rival follows one behind.</summary>
    static void Race()
    {
        // The waypoint the player took one step before, for the rival to take next; null on the
        // first step, which the Object bool conversion treats as false.
        GameObject behind = null;
        for (int lap = 0; lap < 2; lap++)
            for (int k = 0; k < 3; k++)
            {
                Drive(player, waypoints[k]);
                if (behind)
                    Drive(rival, behind);
                behind = waypoints[k];
                Frames(1);
                // Six steps over two laps: the player takes all six waypoints, the rival only the
                // first five.
                Console.WriteLine("Waypoint " + (k + 1) + " taken: lap " + lapText.text + ", place " + placeText.text);
            }
        Console.WriteLine("Game over: " + camera.GameOverText.text);
        // The rival's sixth waypoint, taken after the player has finished; the print shows whether
        // the place changes.
        Drive(rival, behind);
        Frames(1);
        Console.WriteLine("Rival finished: " + rival.GetComponent<LapManager>().iscompleted + "; place still " + placeText.text);
    }

    /// <summary>One ball falls off on the way, then the car turns toward the parking spot and reaches it.</summary>
    static void Cargo()
    {
        ShowCargo();
        Console.WriteLine("> A ball falls off");
        // An exit trigger between detecter 0 and the ball stands for a ball leaving the cargo.
        Engine.Trigger(cargo.detecter[0].gameObject, ball, false);
        Frames(1);
        ShowCargo();
        // 50 units left of the parking spot at (0,0,100), unrotated, so InverseTransformPoint puts
        // the spot at local (50,0,0).
        player.transform.position = new Vector3(-50, 0, 100);
        Frames(1);
        ShowCargo();
        Console.WriteLine("> The car turns right");
        // A quarter turn about y: the spot's local point becomes (0,0,50), straight ahead.
        player.transform.rotation = Quaternion.AngleAxis(90, new Vector3(0, 1, 0));
        Frames(1);
        ShowCargo();
        player.transform.position = parking.transform.position;
        Engine.Trigger(player, parking, true);
        Frames(1);
        Console.WriteLine("Game over: " + camera.GameOverText.text);
    }

    static void ShowCargo()
    {
        // Adding 0f turns a -0 angle into +0, so it prints as 0 rather than -0.
        Console.WriteLine("Balls " + cargo.tennisballs.text + ", arrow " + (cargo.arrow.localEulerAngles.z + 0f).ToString("0") + " degrees");
    }

    static void Drive(GameObject car, GameObject waypoint)
    {
        // Moves first, so a script reading the car's position in the trigger sees it at the
        // waypoint.
        car.transform.position = waypoint.transform.position;
        Engine.Trigger(car, waypoint, true);
    }

    static GameObject Car(string name, Text lapsNumber)
    {
        GameObject car = new GameObject(name) { tag = name == "Player" ? "Player" : "Untagged" };
        LapManager laps = car.AddComponent<LapManager>();
        laps.TotalLaps = 2;
        // Reads the waypoints field, so Build must make the waypoints before any car.
        laps.TotalWaypoints = waypoints.Select(w => w.transform).ToArray();
        laps.LapsNumber = lapsNumber;
        car.AddComponent<VehicleController>();
        car.AddComponent<VehicleStandardInput>();
        car.AddComponent<Collider>();
        car.AddComponent<AudioSource>();
        return car;
    }

    static GameManger MainCamera()
    {
        GameManger manager = Make<GameManger>("Main Camera");
        manager.gameObject.AddComponent<Camera>();
        // Starts hidden; GameOverMessage shows it when the mission ends.
        manager.GameOverPanel = Inactive("GameOver");
        manager.GameOverText = Make<Text>("GameOverText");
        return manager;
    }

    static T Make<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject Inactive(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    static Transform WithChildren(string name, string childName, int count)
    {
        Transform parent = new GameObject(name).transform;
        for (int i = 0; i < count; i++)
            Inactive(childName).transform.SetParent(parent);
        return parent;
    }
}
