/*
 * Runs the main menu. On first entry it pulses a splash image for two seconds, then hides it,
 * spawns a copy of the menu object and starts a full-screen video ad; on later entries it skips
 * the splash. Start also loads and shows the AdMob banner and sets up Unity Ads, Chartboost and
 * AdColony. Each button handler plays a click, then loads the first level, opens the exit dialog,
 * quits, or opens a store page.
 */
using UnityEngine;



using UnityEngine.UI;

public class MainMenuScene : MonoBehaviour
{
	public GameObject Play;
	public GameObject Exit;
    public Camera ControllerCamera;
    RaycastHit hit;
    public AudioClip click;


    public GameObject ExitDialoge;
    public GameObject Yes;
    public GameObject No;
    bool isActive = false;
    /// <summary>
    /// Static, so it keeps its value across scene loads; once the splash has run, coming back to
    /// this scene goes straight to the menu.
    /// </summary>
    public static bool IsgameStarted= false;

    public Image spriterenderer;
    public Color mainColor;
    public Color secondcolor;

    public GameObject Mainmenu;

    public GameObject MoreApps;



    public void MoreAppsLink()
    {
        GetComponent<AudioSource>().PlayOneShot(click);
        Application.OpenURL("https://itunes.apple.com/pk/developer/sample-studio/id0000000000?mt=8");
        Debug.Log("Called");

    }

    // Use this for initialization
    void Start ()
    {

        adstest.Instance.Load_Admob_Banner();


        adstest.Instance.InitializeUnityAds(false);
         adstest.Instance.InitChatboost();

            adstest.Instance.Show_Admob_Bnanner();
        
        adstest.Instance.InitializeAdsColony();


        mainColor = new Color(1.0f, 1.0f, 1.0f);
        secondcolor = new Color(1.0f,1.0f, 1.0f,0.6f);


        if(!IsgameStarted)
        {
            // Invoked by name, so renaming SetMainMenu breaks this delayed call.
            Invoke("SetMainMenu",2f);
        }

        if (IsgameStarted)
        {
            spriterenderer.gameObject.SetActive(false);
            SetRefrences();
        }
            

    }
	
	// Update is called once per frame
	void Update ()
	{

        // PingPong(Time.time*0.5, 1) climbs from 0 to 1 over two seconds and falls back over two
        // more, so the splash fades between full and 0.6 alpha on a four-second cycle.
        if(!IsgameStarted)
        spriterenderer.material.color = Color.Lerp(mainColor, secondcolor, Mathf.PingPong(Time.time*0.5f,1));
    }

    public void Playbutton()
    {
        GetComponent<AudioSource>().PlayOneShot(click);
        Application.LoadLevel(1);
    }
    public void Exitbutton()
    {
        ExitDialoge.SetActive(true);
        isActive = true;

        GetComponent<AudioSource>().PlayOneShot(click);
    }

   public void Onyesclick()
    {
        GetComponent<AudioSource>().PlayOneShot(click);
        Application.Quit();
    }

    public void On_noClick()
    {
        isActive = false;
        GetComponent<AudioSource>().PlayOneShot(click);
        ExitDialoge.SetActive(false);

    }

    public  void Button_Rateus()
    {
        GetComponent<AudioSource>().PlayOneShot(click);
        Application.OpenURL("market://details?id=com.example.rccar.racing");
    }

    void SetRefrences()
    {

        GameObject cameraobject = Instantiate(Mainmenu, Mainmenu.transform.position, Mainmenu.transform.rotation) as GameObject;

        cameraobject.SetActive(true);
       

        // Adsflag flips on every call, so successive menu entries alternate between a Unity Ads
        // video and an AdColony video, and the choice persists between app runs.
        if(PlayerPrefs.GetInt("Adsflag")==0)
        {
            PlayerPrefs.SetInt("Adsflag", 1);
            StartCoroutine(adstest.Instance.displayunityads());

        }
        else
        {
            PlayerPrefs.SetInt("Adsflag", 0);
            StartCoroutine(adstest.Instance.DisplayColonyAds());
        }

    }

    void SetMainMenu()
    {
        IsgameStarted = true;

        this.spriterenderer.material.color=new Color(1.0f,1.0f,1.0f,1.0f);

        spriterenderer.gameObject.SetActive(false);
        SetRefrences();
    }


}
