using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the "Main Camera" of each mission scene: starts the mission and ends it with its message
/// and stars.
/// </summary>
public class GameManger : MonoBehaviour
{
    public GameObject GameOverPanel;
    public Text GameOverText;


    void Start()
    {
        // Isgameover is static, so it would still hold the end of the mission before.
        Constants.Isgameover = false;
        new ScoreManager().Init();
    }

    /// <summary>
    /// score is the race place (LapManager) or the balls still held (LuguageManager). One star for
    /// the mission, one more when score lies between MaxScore and minScore, one more when it equals
    /// MaxScore.
    /// </summary>
    public void GameOverMessage(bool win, int score)
    {
        // LevelSelection.Loadlevel loads scene level + 1.
        int level = Application.loadedLevel - 1;
        Properties properties = ScoreManager.levelManager[level - 1];

        int stars = 0;
        if (win)
        {
            stars = 1;
            if (score >= System.Math.Min(properties.MaxScore, properties.minScore) && score <= System.Math.Max(properties.MaxScore, properties.minScore))
                stars++;
            if (score == properties.MaxScore)
                stars++;
        }

        Constants.Isgameover = true;
        GameOverPanel.SetActive(true);
        if (!win)
            GameOverText.text = properties.missionfailmessage;
        else if (stars == 3)
            GameOverText.text = properties.missonachivemessage;
        else
            GameOverText.text = properties.missonpassmessage;

        // LevelSelection shows level button i the stars saved under "Stars" + i.
        string key = "Stars" + (level - 1);
        if (stars > PlayerPrefs.GetInt(key))
            PlayerPrefs.SetInt(key, stars);
    }
}
