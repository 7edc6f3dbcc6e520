/*
 * Runs the rewarded-video step of the menu UI and holds the inspector references and static match
 * data that the rest of the class uses. The video flow tries a ready Heyzap incentivized ad first,
 * then the Unity Ads "rewardedVideo" placement, and otherwise fetches a Heyzap ad, shows a loading
 * label and hides the watch button. It then checks once more after three seconds. A completed
 * Heyzap ad, or a check that still finds nothing, loads the ModeSelection scene. A lazily found
 * singleton gives other code access to the component in the scene.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using Heyzap;
using UnityEngine.Advertisements;

public partial class UI_Manager : MonoBehaviour
{

    /// <summary>
    /// Only two Heyzap state strings are handled, and every other state is ignored. Only a complete
    /// result moves the player on to ModeSelection; an incomplete one leaves them on the current
    /// screen.
    /// </summary>
    Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
    {
        if (adState.Equals("incentivized_result_complete"))
        {
            SceneManager.LoadScene("ModeSelection");
        }
        if (adState.Equals("incentivized_result_incomplete"))
        {
            //result for incomplete ad
        }
    };

    public void watchvideo()
    {
        if (HZIncentivizedAd.IsAvailable())
        {
            // The same listener delegate is registered here and in waitfortimetoload, so both
            // Heyzap paths end the same way.
            HZIncentivizedAd.Show();
            HZIncentivizedAd.SetDisplayListener(listener);
        }
        else
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // Unity Ads reports through HandleShowResult, not through the Heyzap listener, so
            // changes to the outcome must be made in both places.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            Heyzap.HZIncentivizedAd.Fetch();
            adloading.enabled=true;
            watchvideobtn.SetActive(false);
            // Invoke looks the method up by its string name, so renaming waitfortimetoload breaks
            // the retry with no compile error. The delay is three seconds, and there is only one
            // retry.
            Invoke("waitfortimetoload",3);
         
        }

        

        
    }
    public void watchvideopanelclose()
    {
        watchvideopanel.SetActive(false);
    }

    /// <summary>
    /// This is the single retry after a fetch. If Heyzap is ready, it restores the button and label
    /// that watchvideo changed and shows the ad. Otherwise it goes straight to ModeSelection, so
    /// the player moves on even with no ad. Unity Ads is not checked again here.
    /// </summary>
    public void waitfortimetoload()
    {
        if (HZIncentivizedAd.IsAvailable())
        {
            adloading.enabled=false;
            watchvideobtn.SetActive(true);
            HZIncentivizedAd.Show();
            HZIncentivizedAd.SetDisplayListener(listener);
        }
        else {
            SceneManager.LoadScene("ModeSelection");
        }
           
    }



    /// <summary>
    /// Unity does not serialize static fields, so these values never show in the inspector. They
    /// live for the whole app session and are shared across scene loads.
    /// </summary>
    [Header("challenge UI")]
    public static int teamKO0;
    [Header("challenge UI")]
    public static int teamKO1;
    [Header("challenge UI")]
    public static int teamKO2;
    [Header("challenge UI")]
    public static int teamKOsemi2A;
    [Header("challenge UI")]
    public static int teamKOsemi2B;
    public static int teamS1;
    public static int teamS2;
    public static int teamS3;
    public static int teamS4;
    public static int teamS5;

    public GameObject challengecanvas;
    public GameObject knockoutpanel;
    public GameObject seriespanel;
    public Image[] teamsinKO;
    public Image[] teamsinseries;
    public Sprite[] teamflags;
    /// <summary>
    /// These static strings stay null until some other code assigns them.
    /// </summary>
    public static string BowlingKOTN;
    public static string BowlinglistKOsemi;
    public static string BowlingKOfinalTN;
    public static string BowlinglistKOfinal;

    public static string[] Bowlingseriesteam;
    public Text adloading;

    //for menu

    [Header("UI menu")]
    public Animator UIE_anim;
    [Header("UI menu")]
    public Animator canvasTut;
    public Animator playbtn;
    public Animator practicebtn;
    public GameObject halloffamepanel;

    [Header("Overs_Buttons")]
    public GameObject[] overs_btn;
    [Header("Overs_Buttons")]
    public GameObject[] overs_btn1;
    [Header("Overs_Buttons")]
    public GameObject[] overs_btn2;
    public Sprite overselected;
    public Sprite overdisselect;
    public Text error;
    public Image Userflag;
    public Image oppflag;
    public GameObject watchvideopanel;
    public GameObject watchvideobtn;


    [Header("Team_Buttons")]
    public GameObject[] BattingteamImg;
    public GameObject[] BowlingteamImg;
    public GameObject TeamA;
    public GameObject TeamA1;
    public GameObject Teamseries;
    public GameObject TeamB;

    [Header("Languages")]
    public GameObject[] languagebtn;
    [Header("English")]
    public Font Englishfont;
    [Header("Hindi")]
    public Font Hindifont;
    [Header("Audio")]
    public AudioClip bgmusic;


    [Header("Mode_Buttons")]
    public GameObject[] Mode_btn;
    [Header("Mode_Buttons")]
    public GameObject[] Mode_btn1;
    [Header("Mode_Buttons")]
    public GameObject[] Mode_btn2;
    public Animator Settingsbtn;
    public Sprite musicON;
    public Sprite musicOff;
    public GameObject musicToggle;
    public Sprite sfxON;
    public Sprite sfxOff;
    public GameObject sfxToggle;

    [Header("xtra")]
    public RectTransform contentbat;
    public RectTransform contentball;

    [Header("UI")]
    public GameObject Instructions;
    public GameObject Credits;
    public GameObject Closebtn;
    public GameObject Closebtn2;
    public GameObject Panels;
    public GameObject Panels2;
    public GameObject panel3;
    public static int teamkono;
    public GameObject Teamsopt;
    public GameObject QC;
    public GameObject Err;



    [Header("UIAnim_buttons")]
    public GameObject back_btn;
    public GameObject Next_btn;
    public GameObject DayNightbtn;
    public Sprite DaySprite;
    public Sprite NightSprite;
    public Text DayLabel;
    public Text NightLabel;
    
    [Header("Team&overs_Selected")]
    public Text teamselected;
    public Text OppTeamSelected;
    public Text userselected;
    public Text AISelected;
    public Text teamselectedKO;
    public Text teamselectedseries;






    /// <summary>
    /// Private fields with no initializer start at 0.
    /// </summary>
    int SelectedBatTeamId;
    int SelectedBowlTeamId;
    public GameObject bgbargroup;
    public GameObject Bowlingbgbargroup;
    public GameObject barimg;
    public GameObject playernametxt;
    private string CricketJsonString;
    private System.Collections.Generic.List<CricketPlayers> BattingTeamList;
    private System.Collections.Generic.List<CricketPlayers> BowlingTeamList;

    private string EngData;
    private string HinData;


    List<Sprite> Otherteams = new List<Sprite>();
   
    /// <summary>
    /// Each instance gets its own System.Random, seeded from the clock, so two instances made at
    /// nearly the same time may produce the same sequence.
    /// </summary>
    System.Random rnd = new System.Random();
    public Team slctBowlingTeam = new Team();
       


    private static UI_Manager maininstance;

    /// <summary>
    /// The lookup runs on first access and returns null if no UI_Manager is in the scene. Unity's
    /// == overload treats a destroyed object as null, so after a scene change the getter searches
    /// again instead of returning the stale reference.
    /// </summary>
    public static UI_Manager Instance
    {
        get
        {
            if (maininstance == null)
            {
                maininstance = FindObjectOfType<UI_Manager>();
            }

            return maininstance;
        }
    }

    public int f;
    public int j;
    Sprite[] leftflags;


    /// <summary>
    /// These lists start empty rather than null, so code can add to them without a null check.
    /// </summary>
    List<Sprite> semiPair = new List<Sprite>();
    List<Sprite> otherSemiPairA = new List<Sprite>();
    List<Sprite> otherSemiPairB = new List<Sprite>();
    List<Sprite> finalPair = new List<Sprite>();
    List<Sprite> seriesf = new List<Sprite>();
}
