/*
 * Plays the tennis-ball mission against the engine stub: Cargo builds scene 4 by hand and runs its
 * first frame, Drop sends a ball's exit trigger from one detecter, and Park sends the enter
 * trigger between car and parking spot, then reads the camera's game-over text. The tests check
 * the ball count, how the mission ends, the saved stars and the arrow angle as the car moves and
 * turns.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CargoTests
{
    /// <summary>Level 3's tennis-ball scene (build index 4), with three balls held and its first frame run.</summary>
    static LuguageManager Cargo()
    {
        Application.LoadLevel(4);
        Scene.MainCamera();
        LuguageManager cargo = Scene.Make<LuguageManager>("Player", "Player");
        cargo.gameObject.AddComponent<Collider>();
        cargo.totalballs = 3;
        cargo.parkingpos = Scene.Make<Collider>("ParkingSpot", "Parking").transform;
        // 20 units straight ahead of the car, which sits unrotated at the origin, so the arrow
        // starts at 0.
        cargo.parkingpos.position = new Vector3(0, 0, 20);
        cargo.arrow = Scene.Make<RectTransform>("Arrow");
        cargo.tennisballs = Scene.Make<Text>("Balls");
        cargo.detecter = new[] { Scene.Make<Collisiondetecter>("Detecter1"), Scene.Make<Collisiondetecter>("Detecter2"), Scene.Make<Collisiondetecter>("Detecter3") };
        Scene.Frames(1);
        return cargo;
    }

    static void Drop(Collisiondetecter detecter)
    {
        Engine.Trigger(detecter.gameObject, Scene.Make<Collider>("Ball").gameObject, false);
        Scene.Frames(1);
    }

    static string Park(LuguageManager cargo)
    {
        Engine.Trigger(cargo.gameObject, cargo.parkingpos.gameObject, true);
        return GameObject.Find("Main Camera").GetComponent<GameManger>().GameOverText.text;
    }

    [Fact]
    public void EachLostBallCountsAndAllLostFailsTheMission()
    {
        Scene.Load(4);
        // GameManger takes level 4 - 1 = 3 and saves under "Stars" + (3 - 1); a failed mission
        // gives 0 stars, which never replaces a saved 1.
        PlayerPrefs.SetInt("Stars2", 1);
        LuguageManager cargo = Cargo();
        Assert.Equal("3 / 3", cargo.tennisballs.text);
        Drop(cargo.detecter[0]);
        Assert.Equal("2 / 3", cargo.tennisballs.text);
        Assert.False(Constants.Isgameover);

        Drop(cargo.detecter[1]);
        Drop(cargo.detecter[2]);
        Assert.True(Constants.Isgameover);
        Assert.Equal("All Tennis balls have fallen", Park(cargo));
        Assert.Equal(1, PlayerPrefs.GetInt("Stars2"));
    }

    [Fact]
    public void ParkingWinsWithTheBallsHeldInANewMission()
    {
        Scene.Load(4);
        // Left over as if from an ended mission; GameManger.Start clears it on the first frame.
        Constants.Isgameover = true;
        LuguageManager cargo = Cargo();
        Assert.False(Constants.Isgameover);
        Drop(cargo.detecter[0]);
        Drop(cargo.detecter[1]);
        Assert.Equal("Mission Achived", Park(cargo));
        Assert.True(Constants.Isgameover);
        Assert.Equal(1, PlayerPrefs.GetInt("Stars2"));
    }

    [Fact]
    public void ArrowPointsAtParkingAsSeenFromTheCar()
    {
        Scene.Load(4);
        LuguageManager cargo = Cargo();
        Assert.Equal(0f, cargo.arrow.localEulerAngles.z, 3);

        cargo.transform.position = new Vector3(-20, 0, 20);
        Scene.Frames(1);
        // The spot is now 20 units to the car's right, at local (20,0,0).
        Assert.Equal(-90f, cargo.arrow.localEulerAngles.z, 3);

        cargo.transform.position = new Vector3(0, 0, 40);
        // The offset (0,0,-20), turned back a quarter turn about y, gives local (20,0,0) again, so
        // the angle stays -90.
        cargo.transform.rotation = Quaternion.AngleAxis(90, new Vector3(0, 1, 0));
        Scene.Frames(1);
        Assert.Equal(-90f, cargo.arrow.localEulerAngles.z, 3);
    }
}
