/*
 * Drives the level-select screen. It fills the static mission tables and shows a Chartboost
 * interstitial. It lights the stars earned on each level button, and when a button is pressed it
 * shows that level's objective panel before loading the level's scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelSelection : MonoBehaviour
{

    public Transform[] button;
    public Transform Objective;
    public Text[] messages;
    public Text objective;
    public AudioClip click;

    ScoreManager scoremanager;

    int currentlevel;


    void Start()
    {
        AudioListener.volume = 1;

        // Init must run before any button press, because CreateMessages reads the static
        // dictionaries that Init builds.
        scoremanager = new ScoreManager();
        scoremanager.Init();


        
        adstest.Instance.ShowChatboost();
        
        for (int i = 0; i < button.Length; i++)
        {
            // Button i shows its first starcount children as stars, using the count saved under
            // the key Stars plus the button index.
            int starcount = PlayerPrefs.GetInt("Stars" + i);

            Debug.Log(starcount);
            for (int j = 0; j < starcount; j++)
            {

                button[i].GetChild(j).gameObject.SetActive(true);
            }
        }

    }



    void Update()
    {
     

    }


    public  void Load_selected(int currentlevel)
    {
        this.currentlevel = currentlevel;
        CreateMessages();
        Objective.gameObject.SetActive(true);

        GetComponent<AudioSource>().PlayOneShot(click);

    }


    void CreateMessages()
    {
        // currentlevel is one-based while the tables are keyed from zero, so level 1 reads key 0.
        messages[0].GetComponent<Text>().text = ScoreManager.missonscores[currentlevel - 1].message1 + " " + ScoreManager.levelManager[currentlevel - 1].MaxScore;
        messages[1].GetComponent<Text>().text = ScoreManager.missonscores[currentlevel - 1].message2 + " " + ScoreManager.levelManager[currentlevel - 1].minScore;
        messages[2].GetComponent<Text>().text = ScoreManager.missonscores[currentlevel - 1].message3 + " ";

        objective.text = ScoreManager.levelManager[currentlevel - 1].missionobjective;

    }


    public void Loadlevel()
    {
        GetComponent<AudioSource>().PlayOneShot(click);
        // The scene index is the level number plus one, so level 1 opens scene 2.
        Application.LoadLevel((currentlevel + 1));
    }


}
