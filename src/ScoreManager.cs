/*
 * Builds two static lookup tables keyed by zero-based level index, 0 to 5. One holds the three
 * mission label strings, the other holds the score targets, result messages, objective text and
 * mission kind. Init must run before any read, since both dictionaries stay null until then. Each
 * call to Init replaces both dictionaries with fresh ones, so repeated calls just rebuild the same
 * data.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScoreManager {

    /// <summary>
    /// Static, so the tables outlive the ScoreManager instance that filled them and stay readable
    /// across scene loads.
    /// </summary>
    public static Dictionary<int, Properties> levelManager;
  public  static Dictionary<int, MissonScores> missonscores;

    public void Init()
    {
        //missonscores
        levelManager = new Dictionary<int, Properties>();
        // Creating new dictionaries here, rather than adding to existing ones, lets Init run again
        // without Add throwing on a duplicate key.
        missonscores = new Dictionary<int,MissonScores>();

        // Keys must line up with levelManager. For the same key, LevelSelection shows message1
        // followed by MaxScore and message2 followed by minScore.
        missonscores.Add(0, new MissonScores() { message1 = "Postion ==" , message2 = "Position >=", message3 = "Mission Achived" });
        missonscores.Add(1, new MissonScores() { message1 = "Distance =<", message2 = "Distance >=", message3 = "Mission Achived" });
        missonscores.Add(2, new MissonScores() { message1 = "Tennis ball ==", message2 = "Tennis ball ==", message3 = "Mission Achived" });
        missonscores.Add(3, new MissonScores() { message1 = "Boxes ==", message2 = "Boxes ==", message3 = "Mission Achived" });
        missonscores.Add(4, new MissonScores() { message1 = "Distance =<", message2 = "Distance >=", message3 = "Mission Achived" });
        missonscores.Add(5, new MissonScores() { message1 = "No border touched", message2 = "Time <=", message3 = "Mission Achived" });

        //level Manager





        levelManager.Add(0, new Properties()
        {
            missionachived = true,
            MaxScore = 1,
            minScore = 3,
            missonachivemessage = "You won the race !",
            missonpassmessage = "Mission Achived",
            missionfailmessage = "You lost the race !",
            missionobjective ="Be the first in the race",
            missontype = Properties.MissonType.SoloRace,

        }
       );


        // On the chase level both targets are distances, so the first objective line ends in 18
        // and the second in 22.
        levelManager.Add(1, new Properties()
        {

            missionachived = true,
            MaxScore = 18,
            minScore = 22,
            missonachivemessage = "You have Chased the Gangster",
            missonpassmessage = "Mission Achived",
            missionfailmessage = "You have been out run !",
            missionobjective ="Try to follow the gangster car",
            missontype= Properties.MissonType.GangsterChase,

        }
        );

        // On the tennis-ball level MaxScore 3 matches the three balls that the ball counter counts
        // down from.
        levelManager.Add(2, new Properties()
        {

            missionachived = true,
            MaxScore = 3,
            minScore = 2,
            missonachivemessage = "You have transported the tennis balls ! ",
            missonpassmessage = "Mission Achived",
            missionfailmessage = "All Tennis balls have fallen",
            missionobjective = "Don't drop the tennis balls !",
            missontype= Properties.MissonType.Tennisballs,


        }
        );

        levelManager.Add(3, new Properties()
        {

            missionachived = true,
            MaxScore = 3,
            minScore = 2,
            missonachivemessage = "You have transported the Boxes ! ",
            missonpassmessage = "Mission Achived",
            missionfailmessage = "All Boxes have fallen",
            missionobjective = "Don't drop the Boxes !",
            missontype = Properties.MissonType.Boxes,

        }
      );

        levelManager.Add(4, new Properties()
        {
            missionachived = true,
            MaxScore = 18,
            minScore = 22,
            missonachivemessage = "You have Chased the Monster",
            missonpassmessage = "Mission Achived",
            missionfailmessage = "You have been out run !",
            missionobjective ="Try to follow the Monster",
            missontype = Properties.MissonType.MonsterChase,

        }
      );


        // Key 5 is the last entry. LevelSelection reads key currentlevel minus one, so a level
        // number above 6 has no entry and the indexer throws KeyNotFoundException.
        levelManager.Add(5, new Properties()
        {
            missionachived = true,
            MaxScore = 47,
            minScore = 50,
            missonachivemessage = "Misson Completed",
            missonpassmessage = "Mission Achived",
            missionfailmessage = "Mission Failed",
            missionobjective= "No Border Touch",
            missontype = Properties.MissonType.GroundRace,

        }
        );




    }


}
