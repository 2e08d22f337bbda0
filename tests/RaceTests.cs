/*
 * Runs lap counting, finishing and race placing on a level-1 race scene with three waypoints in a
 * row along z. Race() builds the camera manager and the waypoints, each with a marker child that
 * is lit only on the car's next waypoint. Car() builds a LapManager with a vehicle, input,
 * collider and audio. Take() moves a car onto waypoints and fires their triggers in order.
 * PositionManager ranks the cars given to Positions() and writes the player's place.
 */
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// Set by Race() and read by Car(), Take() callers and Marker(), so Race() must run first.
    /// </summary>
    Transform[] waypoints;

    /// <summary>Level 1's race scene: three waypoints tagged "1".."3" along z, each with a marker.</summary>
    GameManger Race()
    {
        Scene.Load(2);
        GameManger camera = Scene.MainCamera();
        // Waypoints are named Waypoint0..2 but tagged "1".."3".
        waypoints = Enumerable.Range(0, 3).Select(i => Scene.Make<Collider>("Waypoint" + i, (i + 1).ToString()).transform).ToArray();
        for (int i = 0; i < 3; i++)
        {
            waypoints[i].position = new Vector3(0, 0, 10 * (i + 1));
            // Only the first waypoint's marker starts lit.
            Scene.Child(waypoints[i], i == 0);
        }
        return camera;
    }

    LapManager Car(string name, int totalLaps)
    {
        // Only the car named "Player" gets the Player tag, and that tag decides whose finish ends
        // the race and whose place is shown.
        LapManager car = Scene.Make<LapManager>(name, name == "Player" ? "Player" : "Untagged");
        car.TotalLaps = totalLaps;
        car.TotalWaypoints = waypoints;
        car.gameObject.AddComponent<VehicleController>();
        // Forward input starts at 1 so a finish can be seen dropping it to 0.
        car.gameObject.AddComponent<VehicleStandardInput>().forwardInput = 1;
        car.gameObject.AddComponent<Collider>();
        car.gameObject.AddComponent<AudioSource>();
        return car;
    }

    static PositionManager Positions(params LapManager[] cars)
    {
        PositionManager positions = Scene.Make<PositionManager>("Positions");
        positions.allCars = cars;
        positions.positionNumber = Scene.Make<Text>("Place");
        return positions;
    }

    static void Take(LapManager car, params Transform[] waypoints)
    {
        foreach (Transform waypoint in waypoints)
        {
            car.transform.position = waypoint.position;
            // The car is placed on the waypoint first, then the trigger fires as an enter event.
            Engine.Trigger(car.gameObject, waypoint.gameObject, true);
        }
    }

    bool Marker(int waypoint) { return waypoints[waypoint].GetChild(0).gameObject.activeSelf; }

    [Fact]
    public void WaypointsCountOnlyInOrderAndLapsFollowTotalLaps()
    {
        Race();
        LapManager player = Car("Player", 3);
        player.LapsNumber = Scene.Make<Text>("Laps");
        AudioSource audio = player.GetComponent<AudioSource>();
        Scene.Frames(1);

        // Taking waypoint 1 before waypoint 0 counts nothing and plays no sound.
        Take(player, waypoints[1]);
        Assert.Equal(0, player.CurrentWaypointnumber);
        Assert.Null(audio.played);

        Take(player, waypoints[0]);
        Assert.Equal(1, player.CurrentWaypointnumber);
        Assert.Same(waypoints[1].gameObject, player.CurrentWaypoint);
        Assert.Equal("CoinGrab", audio.played.name);
        Assert.False(Marker(0));
        Assert.True(Marker(1));

        // Passing the last waypoint ends the lap: the lap goes to 2, the count resets to 0 and the
        // marker goes back to the first waypoint, so the laps text reads "2 / 3".
        Take(player, waypoints[1], waypoints[2]);
        Scene.Frames(1);
        Assert.Equal(2, player.CurrentLap);
        Assert.Equal(0, player.CurrentWaypointnumber);
        Assert.True(Marker(0));
        Assert.False(Marker(2));
        Assert.Equal("2 / 3", player.LapsNumber.text);
        Assert.False(player.iscompleted);
    }

    [Fact]
    public void FinishingRivalGoesOnButFinishingPlayerEndsRaceWithItsPlace()
    {
        GameManger camera = Race();
        LapManager player = Car("Player", 1), rival = Car("Rival", 1);
        PositionManager positions = Positions(player, rival);
        Scene.Frames(1);

        // A rival that finishes gets its handbrake set, but the race goes on.
        Take(rival, waypoints);
        Scene.Frames(1);
        Assert.True(rival.iscompleted);
        Assert.Equal(1f, rival.GetComponent<VehicleController>().handbrakeInput);
        Assert.False(Constants.Isgameover);
        Assert.False(camera.GameOverPanel.activeSelf);

        // With the rival finished, a player two waypoints in ranks 2nd.
        Take(player, waypoints[0], waypoints[1]);
        Scene.Frames(1);
        Assert.Equal("2nd", positions.positionNumber.text);
        Take(player, waypoints[2]);
        Scene.Frames(1);
        Assert.True(player.iscompleted);
        Assert.Equal(1f, player.GetComponent<VehicleController>().handbrakeInput);
        Assert.Equal(0f, player.GetComponent<VehicleStandardInput>().forwardInput);
        Assert.True(Constants.Isgameover);
        Assert.True(camera.GameOverPanel.activeSelf);
        Assert.Equal("Mission Achived", camera.GameOverText.text);
        // Finishing 2nd saves 2 stars for level index 0.
        Assert.Equal(2, PlayerPrefs.GetInt("Stars0"));

        // Stars0 survives the scene change and shows on the first level button.
        Application.LoadLevel(1);
        LevelSelection levels = Scene.LevelSelection();
        Scene.Output(() => Scene.Frames(1));
        Assert.Equal(new[] { 2, 0, 0, 0, 0, 0 }, Scene.Stars(levels));
    }

    [Fact]
    public void WinnerGetsThreeStars()
    {
        GameManger camera = Race();
        LapManager player = Car("Player", 1), rival = Car("Rival", 1);
        Positions(player, rival);
        Take(player, waypoints[0], waypoints[1]);
        Scene.Frames(1);
        Take(player, waypoints[2]);
        // The result text is set on the trigger itself, with no frame after the finish.
        Assert.Equal("You won the race !", camera.GameOverText.text);
        Assert.Equal(3, PlayerPrefs.GetInt("Stars0"));
    }

    [Fact]
    public void PlacesRankByLapThenWaypointThenDistanceWithFinishedCarsAhead()
    {
        Race();
        LapManager player = Car("Player", 2), rival = Car("Rival", 2);
        PositionManager positions = Positions(player, rival);
        // Both cars are on lap 1 with no waypoints taken, so distance decides. The player at z = 8
        // is nearer the first waypoint at z = 10 than the rival at z = 5.
        player.transform.position = new Vector3(0, 0, 8);
        rival.transform.position = new Vector3(0, 0, 5);
        Scene.Frames(1);
        Assert.Equal("1st", positions.positionNumber.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Position"));
        Assert.Same(player, positions.carOrder[0]);

        // One waypoint taken beats any distance.
        Take(rival, waypoints[0]);
        Scene.Frames(1);
        Assert.Equal("2nd", positions.positionNumber.text);
        Assert.Same(rival, positions.carOrder[0]);

        // The player's finished lap (lap 2) beats the rival's two waypoints on lap 1.
        Take(player, waypoints);
        Take(rival, waypoints[1]);
        Scene.Frames(1);
        Assert.Equal("1st", positions.positionNumber.text);

        // A finished car ranks ahead even with fewer laps.
        rival.iscompleted = true;
        Scene.Frames(1);
        Assert.Equal("2nd", positions.positionNumber.text);

        // Once Isgameover is set, neither the saved Position nor the place text changes, even
        // though undoing the rival's finish would put the player first.
        Constants.Isgameover = true;
        rival.iscompleted = false;
        positions.positionNumber.text = "";
        Scene.Frames(1);
        Assert.Equal(2, PlayerPrefs.GetInt("Position"));
        Assert.Equal("", positions.positionNumber.text);
    }
}
