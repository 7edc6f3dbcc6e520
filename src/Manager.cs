/*
 * Runs one batting innings against a chased target. Awake turns the PlayerPrefs team codes into
 * indices. Start builds the scoreboard rows from the JSON team lists, sets the target, picks
 * striker, runner and bowler, and starts two repeating timers. DoBowling, every six seconds,
 * starts a timed chain (throwghostball, ThrowghostballNow, ThrowRun, ThrowRealballAction) that
 * launches a ghost ball and then the counted real ball; wicon, every three seconds, refreshes the
 * scoreboard and puts back fallen stumps. Match state lives in public statics readable from other
 * scripts, so resetlisttotal and ManagerDestroy run before each scene change here. Over ends pass
 * through overcompletedinfo and Over_Complete_btn_Action into noad, and GOcheck ends the innings
 * through Gover's summary.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using System;
using Heyzap;
using UnityEngine.Advertisements;

public class Manager : MonoBehaviour
{

    /// <summary>
    /// Both fonts are loaded in Awake from Resources as "English" and "Hindi". Every text setup
    /// below picks one of them by the LanguageId preference, 0 or 1, with matching font sizes.
    /// </summary>
    [Header("Fonts")]
    Font Englishfont;
    Font hindifont;

    /// <summary>
    /// Start and pause_btn_Action show menu, retry, sound and music and hide back; Gover does the
    /// reverse for the match summary.
    /// </summary>
    [Header("buttons")]
    public GameObject menubtn;
    public GameObject retrybtn;
    public  GameObject musicbtn;
    public GameObject soundbtn;
    public GameObject backbtn;


    /// <summary>
    /// Batting card entry filled by JsonUtility from the "Battinglist" preference. status, runs and
    /// attemptballs change during play and are rewritten into the scoreboard cells by panelupdates.
    /// </summary>
    [Serializable]
    public class CurrentBatsMan
    {
        public string player_name;
        public string sno;
        public string batting_style;
        public string bowling_style;
        public string role;
        public int runs;
        /// <summary>
        /// "-" marks a player who has not batted yet; currentStriker only brings in the next player
        /// while his status still holds this value.
        /// </summary>
        public string status="-";
        public int attemptballs;
        /// <summary>
        /// Each batsman's own milestone flags, so a fifty or hundred fires once per player.
        /// </summary>
        public bool HundredDone = false;
        public bool fiftydone = false;

    }

    /// <summary>
    /// JSON wrapper for the batting side. Start copies exactly the first eleven players, so the
    /// stored list must hold at least eleven entries or the copy throws.
    /// </summary>
    [Serializable]
    public class BattingTeam
    {
        public string team_name;
        public string team_id;
        public List<CurrentBatsMan> players;
    }

    /// <summary>
    /// Bowler entry read from JSON. oversthrown rises in ThrowRealballAction at every sixth ball
    /// while this bowler is current, and wictaken is shown in the bowling wickets column.
    /// </summary>
    [Serializable]
    public class BowlerPlayer
    {
        public string player_name;
        public string sno;
        public string batting_style;
        public string bowling_style;
        public string role;
        public string status;
        public int oversthrown;
        public int wictaken;
    }

    /// <summary>
    /// JSON wrapper for the fielding side; Start takes its first six players as the bowling
    /// rotation.
    /// </summary>
    [Serializable]
    public class BowlerTeam
    {
        public string team_name;
        public string team_id;
        public List<BowlerPlayer> players;
    }

    
    

    /// <summary>
    /// Quit-confirm panel, shown by Escape in Update and closed by gamequityes or gamequitno.
    /// </summary>
    public GameObject QC;
    public GameObject MenuDia;
    public Text MenuDialog;
    public Text overs;
  
    public GameObject HUD;
    public GameObject GPUI;
    public GameObject youwonLoose;

    public Text panelLabel;
    public Text panelLabel2;
    
    public GameObject scoreboard;
    public GameObject controlspanel;
    public GameObject scoreboard_btn;
    public GameObject controls_btn;
    public GameObject retry;
    public  GameObject retryko;
    
 

    /// <summary>
    /// Animated camera. Its Animator plays the establishment, idle, paused and result shots, and
    /// its background colour follows the day or night setting.
    /// </summary>
    public GameObject Cameo;
   
   
   // #################  Configurations #################
    public GameObject Configpanel;
    /// <summary>
    /// The sprite on each toggle doubles as its mute state: MusicToggleButton and SFXtoggle compare
    /// the shown sprite with the ON sprite to decide which way to switch.
    /// </summary>
    public GameObject sfxToggle;
    public GameObject musicToggle;
    public Sprite sfxON;
    public Sprite sfxOff;
    public Sprite musicON;
    public Sprite musicOff;

    
    /// <summary>
    /// Over-completed effect. Several methods read its Animator's next state "overcompletedfx" to
    /// hold off bowling, pausing and the player-lost card while it plays.
    /// </summary>
    public GameObject OCfx;
    public GameObject practiceAsset;
    public GameObject ppanel;
    public GameObject fieldergrp;
    public  GameObject fieldergrpL;
    public GameObject crowdmesh;
    public static bool ballin;
    [Header("Cameras")]
    public GameObject[] camroll;
    /// <summary>
    /// Made solid when the ghost ball is launched and switched back to a trigger when the real ball
    /// is released.
    /// </summary>
    public BoxCollider trig;
    /// <summary>
    /// Fielder objects found by tag in Start, only when the crowd mesh is active, and used by
    /// fielderAlert and laterfielderset under the same check.
    /// </summary>
    public static GameObject[] fielderAct;

    /// <summary>
    /// Retry button sprites: Awake sets Nextsprite for knockout and series, and pause_btn_Action
    /// sets Continuesprite.
    /// </summary>
    public Sprite Retrysprite;
    public Sprite Continuesprite;
    public Sprite Nextsprite;
    public GameObject trans;
    public GameObject bbg;

    /// <summary>
    /// Running progress for incremental achievements. Each award adds 100 and reports the new
    /// total, and as statics the totals keep growing while the process lives.
    /// </summary>
    public static int steps1, steps2, steps3, steps4, steps5, steps6, steps7, steps8;
    /// <summary>
    /// Counts every counted delivery; nothing in this class resets it.
    /// </summary>
    public static int ballscount;
    /// <summary>
    /// Indices 0 to 9 follow the team codes checked in Awake; practice uses 10 for both sides.
    /// </summary>
    public static int battingteamno;
    public static int bowlingteamno;
    /// <summary>
    /// Runs in the current over. noad compares it with 36 (six sixes), awards the achievement and
    /// clears it.
    /// </summary>
    public static int currentoverruns;
    public static int no_of_games_played;
    /// <summary>
    /// All four are cleared in Start. ballsstart counts deliveries started by DoBowling, so the
    /// opening commentary plays only before the first one.
    /// </summary>
    public static int first6, ballsstart, sixcount, fourcount;
    public static bool righthandbatsman;
    /// <summary>
    /// Counted deliveries in the innings. GOcheck ends the innings when it reaches TotalOvers times
    /// 6, e.g. 30 for five overs.
    /// </summary>
    public static int ballsCounter;
    /// <summary>
    /// Run rate as totalscore*6/ballsCounter in integer arithmetic before Mathf.Abs, e.g. 20 runs
    /// off 9 balls gives 120/9 = 13.
    /// </summary>
    public static float tempRR;


    [Header("Audio")]
    public AudioClip crowd;
    [Header("Audio")]
    public AudioClip bgmusic;


    [Header("Ball & Wicket prefabs")]

    GameObject Gballprefab;
    GameObject Rballprefab;
    GameObject wicketPrefab;
    GameObject propadprefab;

    [Header("Day/Night")]
    public GameObject Day, Night;
    public Animator Lights;

    Vector3 bowlerinitpos;
    Text ovrtext;

    [Header("fielders")]
    public Transform[] fielderstransform;
    [Header("UI Text Elements")]
    public Text hitLeft;
    [Header("UI Text Elements")]
    public Text hitright;
    public Text wicketsOutText;
    public Text CountryBatting, CountryBowling;
    public Text RunsText;
    public Text StrikerName;
    public Text RunnerName;
    public Text BowlerName;
    public Text Target;

    public Text Establishment;
    public Text SBbtn;
    public Text CPbtn;

    public Text PLname, PLscored, PLOutStyle;

    public GameObject notouttxt;

    [Header("Bowler Forces")]
    public static float ForcevalueMin;
    public static float ForcevalueMax;

    /// <summary>
    /// Index in playerList of the most recent batsman to come in. Start leaves it at 1 (striker 0,
    /// runner 1), and currentStriker moves it on at each dismissal.
    /// </summary>
    public static int playerPosition = 0;
    /// <summary>
    /// Index of the current bowler in bowList. lbpos holds the same value after swapbowler and
    /// makes the rotation wrap back to 0 after the sixth bowler.
    /// </summary>
    public static int bowlerPosition = 0;
    public static int lbpos = 0;
    /// <summary>
    /// Set once by GOcheck when the innings ends and cleared by Start, gamequityes and yes. It
    /// gates bowling, the over break and the two paths in Continue.
    /// </summary>
    public static bool GameDone = false;
    /// <summary>
    /// True while a pause, ad break or panel holds play. DoBowling, ThrowghostballNow, ThrowRun and
    /// ThrowRealballAction each check it, so setting it mid-sequence stops the next timed step.
    /// </summary>
    public static bool PauseDone = false;

    /// <summary>
    /// Static lists of the eleven batsmen and six bowlers. Scoreboard cells are read by the same
    /// index, so the order built in Start must not change.
    /// </summary>
    public static List<CurrentBatsMan> playerList;
    public static List<BowlerPlayer> bowList;

    /// <summary>
    /// Scoreboard containers found by tag in Start; each child is one cell, in the same order as
    /// the lists.
    /// </summary>
    public static GameObject bgbargroup, nameColumn, statusColumn, runsColumn, ballsColumn;
    public static GameObject bwbgbargroup, bowlerNameColumn, wicketsColumn, oversColumn;

    public GameObject barprefab, txtprefab;
    /// <summary>
    /// Team runs. GOcheck ends the innings once this passes ChasingScore.
    /// </summary>
    public static int totalscore = 0;
    public static int batsmanscore = 0;
    /// <summary>
    /// Copy of totalscore, refreshed every frame in Update and used by the pause label and the
    /// summary.
    /// </summary>
    public static int totalscore2 = 0;

    /// <summary>
    /// Spawn points for the ball prefabs: setpositions uses left (z 3.3) for a right-handed striker
    /// and right (z 1.47) for a left-handed one.
    /// </summary>
    Vector3 leftballside;
    Vector3 rightballside;
    /// <summary>
    /// Ghost-ball launch velocity. ThrowRealballAction reuses it, minus 1.5 on x, as the real
    /// ball's start velocity.
    /// </summary>
    Vector3 RVelocity;
    GameObject GhostBall;
    GameObject Realball;
    GameObject Wic;

    GameObject propad;

    /// <summary>
    /// Force picked per delivery in ThrowghostballNow and applied again to the real ball, so both
    /// balls get the same push.
    /// </summary>
    float RForce;



    public static int wicketsOutNumber = 0;
    /// <summary>
    /// Wickets in hand, shown in the win message. Quick play starts at 10 and practice at 100, and
    /// checkwic resets it to 10 minus wicketsOutNumber.
    /// </summary>
    public static int wicketsleft = 0;
    Quaternion ballrot;


    /// <summary>
    /// balls is the ball within the current over, 0 to 5 between deliveries, and currentOver counts
    /// finished overs; together they print as "over.ball".
    /// </summary>
    public static int balls, currentOver;

    //  #################   batting panel statics #################


    public static Vector3 wicinipos;
    /// <summary>
    /// The stumps in play. checkwic replaces it with a new instance once the old one is inactive.
    /// </summary>
    public static GameObject w1;
    /// <summary>
    /// Striker and Runner point into playerList, so status, runs and attemptballs written through
    /// them show on the scoreboard. temp is used only inside Swap.
    /// </summary>
    public static CurrentBatsMan Striker, Runner, temp;
    public static BowlerPlayer currentBowler;

    GameObject txtStatus, ballsAtt, strRuns, wicCount, oversCount;

    /// <summary>
    /// Cached names for the HUD: sName striker, rName runner, bName bowler, updated wherever those
    /// roles change.
    /// </summary>
    public static string sName;
    public static string rName;
    public static string bName;

    /// <summary>
    /// aBalls mirrors the striker's ball count and is written back to Striker.attemptballs at each
    /// counted delivery.
    /// </summary>
    public static int aBalls, individualruns;

    public static int wicketsCount;
    public static int chasingScore;

    /// <summary>
    /// Set to the stumps prefab in Update on every frame that wickets.wicdwn is true.
    /// </summary>
    public static GameObject newWic;




    public BowlerTeam bowt;

    /// <summary>
    /// Filled by Instance with FindObjectOfType on first use. Unity's null check treats a destroyed
    /// manager as null, so a later access searches again.
    /// </summary>
    private static Manager maininstance = null;
    public static GameObject Runnerman;

    GameObject batsmanBar, bowlerBar, nameCell, bowlerNameCell, statusCell, wicketsCell, runsCell, oversCell, ballsCell;

    public static Manager Instance
    {
        get
        {
            if (maininstance == null)
            {
                maininstance = FindObjectOfType<Manager>();
            }

            return maininstance;
        }
    }
    /// <summary>
    /// Either "wic" or "nowic". After "wic", DoBowling waits 3 seconds instead of 1 before throwing
    /// and noad delays the over effect by a second. ThrowRun puts it back to "nowic".
    /// </summary>
    public static string lastballis="nowic";

    /// <summary>
    /// Super mode picks one of these four forces per delivery; Real mode uses any value from 2750
    /// to 3000.
    /// </summary>
    private float[] forcevalues = { 2700f, 2800f, 2900f, 3000f };

    private HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
    {
        if (adState.Equals("incentivized_result_complete"))
        {
        }
        if (adState.Equals("incentivized_result_incomplete"))
        {
        }
    };

    private HZIncentivizedAd.AdDisplayListener listener2 = delegate (string adState, string adTag)
    {
        if (adState.Equals("incentivized_result_complete"))
        {
        }
        if (adState.Equals("incentivized_result_incomplete"))
        {
        }
    };

    private void initgameobject(GameObject obj,string objname)
    {
        if(obj==null)
        {
            obj = GameObject.FindGameObjectWithTag(objname);
        }
    }

    private void inittextobject(Text obj,string objname)
    {
        if(obj==null)
        {
            obj = GameObject.FindGameObjectWithTag(objname).GetComponent<Text>();
        }
    }

    //#############################Tutorial##############


    public void tut()
    {
        // Shows the hit hint on the striker's side: RF or RH uses hitright and LF or LH uses
        // hitLeft. Any other code shows nothing. trans is the overlay, and tutoff hides it and
        // both hints.
        if(Striker.batting_style == "RF" || Striker.batting_style == "RH")
        {

            hitright.enabled = true;
            trans.SetActive(true);
        }
        else
        if (Striker.batting_style == "LF" || Striker.batting_style == "LH")
        {

            hitLeft.enabled = true;
            trans.SetActive(true);
        }
    }

    public void tutoff()
    {

        trans.SetActive(false);
        hitright.enabled = false;
        hitLeft.enabled = false;
    }



    //#############################Achievements##############
    public void Incrementalachievement(string Iachievement, int steps)
    {
        // Reports the passed running total as the achievement's progress; the result callback is
        // ignored.
        Social.ReportProgress(Iachievement, steps, (bool success) => { });
    }


    public void achievement(string achievement)
    {
        // Reports 100 percent, which completes a standard achievement at once.
        Social.ReportProgress(achievement, 100.0, (bool success) => { });
    }


    /// <summary>
    /// Runs before Start, so BowlingTN and the team indices are set before Start loads the team
    /// lists. It also starts both ad SDKs, requests an incentivized ad, loads the two fonts and
    /// hides the quit panel.
    /// </summary>
    private void Awake()
    {
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

        HZIncentivizedAd.Fetch();

        Debug.Log("heyzap video ad is avialable:" + HZIncentivizedAd.IsAvailable());
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");



        Englishfont = (Font)Resources.Load("English");
        hindifont = (Font)Resources.Load("Hindi");
        QC.SetActive(false);
        
            // Knockout and series copy the opponent code for the current match number into
            // BowlingTN. Knockout match 0 keeps BowlingTN as stored, match 1 takes BowlingKOTN and
            // match 2 BowlingKOfinalTN. Both modes put Nextsprite on the retry button.
            if (PlayerPrefs.GetString("ChallengeType") == "Knockout")
            {
                retry.GetComponent<Image>().sprite = Nextsprite;
            if (PlayerPrefs.GetInt("KOmatchno")==0)
            {


            }else if(PlayerPrefs.GetInt("KOmatchno") == 1)
            {
                PlayerPrefs.SetString("BowlingTN", PlayerPrefs.GetString("BowlingKOTN"));

            }else if(PlayerPrefs.GetInt("KOmatchno") == 2)
            {
                PlayerPrefs.SetString("BowlingTN", PlayerPrefs.GetString("BowlingKOfinalTN"));

            }
        }


            else
            if (PlayerPrefs.GetString("ChallengeType") == "Series")
            {
            // Series matches 0 to 4 each read their own BowlingTNinseries key; any other number
            // leaves BowlingTN as stored.
            retry.GetComponent<Image>().sprite = Nextsprite;
            if (PlayerPrefs.GetInt("seriesmatchno") == 0)
            {
                PlayerPrefs.SetString("BowlingTN", PlayerPrefs.GetString("BowlingTNinseries1"));


            }
            else if (PlayerPrefs.GetInt("seriesmatchno") == 1)
            {
                PlayerPrefs.SetString("BowlingTN", PlayerPrefs.GetString("BowlingTNinseries2"));

            }
            else if (PlayerPrefs.GetInt("seriesmatchno") == 2)
            {
                PlayerPrefs.SetString("BowlingTN", PlayerPrefs.GetString("BowlingTNinseries3"));

            }else if (PlayerPrefs.GetInt("seriesmatchno") == 3)
            {
                PlayerPrefs.SetString("BowlingTN", PlayerPrefs.GetString("BowlingTNinseries4"));

            }
            else if (PlayerPrefs.GetInt("seriesmatchno") == 4)
            {
                PlayerPrefs.SetString("BowlingTN", PlayerPrefs.GetString("BowlingTNinseries5"));

            }
        }

            else
            if (PlayerPrefs.GetString("ChallengeType") == "Non")
            {
            // "Non" writes both team keys back with their own values, so they stay as chosen
            // before this scene.
            PlayerPrefs.SetString("BowlingTN", PlayerPrefs.GetString("BowlingTN"));

            PlayerPrefs.SetString("BattingTN", PlayerPrefs.GetString("BattingTN"));



             }

        // Practice sets index 10 for both sides and skips the code lookup and the team colour.
        if (PlayerPrefs.GetString("gametype") == "practice")
        {
            bowlingteamno = 10;
            battingteamno = 10;
        }
        else
        {
            // Codes map to indices 0 to 9 in this order. An unknown code leaves the static index
            // at its previous value.
            if (PlayerPrefs.GetString("BowlingTN") == "IND")
            {
                bowlingteamno = 0;
            }
            else
     if (PlayerPrefs.GetString("BowlingTN") == "PAK")
            {
                bowlingteamno = 1;
            }
            else
     if (PlayerPrefs.GetString("BowlingTN") == "AUS")
            {
                bowlingteamno = 2;
            }
            else
     if (PlayerPrefs.GetString("BowlingTN") == "SA")
            {
                bowlingteamno = 3;
            }
            else
     if (PlayerPrefs.GetString("BowlingTN") == "SL")
            {
                bowlingteamno = 4;
            }
            else
     if (PlayerPrefs.GetString("BowlingTN") == "ENG")
            {
                bowlingteamno = 5;
            }
            else
     if (PlayerPrefs.GetString("BowlingTN") == "BNG")
            {
                bowlingteamno = 6;
            }
            else
     if (PlayerPrefs.GetString("BowlingTN") == "NZ")
            {
                bowlingteamno = 7;
            }
            else
     if (PlayerPrefs.GetString("BowlingTN") == "WI")
            {
                bowlingteamno = 8;
            }
            else
     if (PlayerPrefs.GetString("BowlingTN") == "ZIM")
            {
                bowlingteamno = 9;
            }


            // Each batting code also tints PlayerColor2 with that side's colour before setting the
            // index.
            if (PlayerPrefs.GetString("BattingTN") == "IND")
            {
                PlayerColor2.GetComponent<Image>().color = new Color32(26, 141, 199, 255);
                battingteamno = 0;
            }
            else
     if (PlayerPrefs.GetString("BattingTN") == "PAK")
            {
                PlayerColor2.GetComponent<Image>().color = new Color32(135, 170, 77, 255);
                battingteamno = 1;
            }
            else
    if (PlayerPrefs.GetString("BattingTN") == "AUS")
            {
                PlayerColor2.GetComponent<Image>().color = new Color32(172, 164, 38, 255);
                battingteamno = 2;
            }
            else
   if (PlayerPrefs.GetString("BattingTN") == "SA")
            {
                PlayerColor2.GetComponent<Image>().color = new Color32(41, 99, 79, 255);
                battingteamno = 3;
            }
            else
  if (PlayerPrefs.GetString("BattingTN") == "SL")
            {
                PlayerColor2.GetComponent<Image>().color = new Color32(22, 47, 105, 255);
                battingteamno = 4;
            }
            else
 if (PlayerPrefs.GetString("BattingTN") == "ENG")
            {
                PlayerColor2.GetComponent<Image>().color = new Color32(52, 77, 126, 255);
                battingteamno = 5;
            }
            else
if (PlayerPrefs.GetString("BattingTN") == "BNG")
            {
                PlayerColor2.GetComponent<Image>().color = new Color32(40, 156, 114, 255);
                battingteamno = 6;
            }
            else
if (PlayerPrefs.GetString("BattingTN") == "NZ")
            {
                PlayerColor2.GetComponent<Image>().color = new Color32(35, 35, 35, 255);
                battingteamno = 7;
            }
            else
if (PlayerPrefs.GetString("BattingTN") == "WI")
            {
                PlayerColor2.GetComponent<Image>().color = new Color32(140, 33, 74, 255);
                battingteamno = 8;
            }
            else
if (PlayerPrefs.GetString("BattingTN") == "ZIM")
            {
                PlayerColor2.GetComponent<Image>().color = new Color32(163, 31, 31, 255);
                battingteamno = 9;
            }
        }

    }

    public GameObject PlayerColor2, PL,ScAn;

    
    /// <summary>
    /// Order matters here. Old scoreboard cells are cleared before new ones are built, the lists
    /// are filled before Striker, Runner and currentBowler are picked, and only then do
    /// setpositions and setposbowler2 run, which read those players' styles.
    /// </summary>
    void Start()
    {

        // Marks that no ball has been thrown; DoBowling sets it to "true" when a delivery starts.
        PlayerPrefs.SetString("ballthrown", "false");
   
        // Keeps the manager across scene loads. Each scene change in this class calls
        // ManagerDestroy first, so the next scene does not keep this instance.
        DontDestroyOnLoad(gameObject);

        if (SoundManager.IsMusicMuted())
        {
            musicToggle.GetComponent<Image>().sprite = musicOff;
        }
        if (SoundManager.IsSFXMuted())
        {
            sfxToggle.GetComponent<Image>().sprite = sfxOff;
        }

        currentoverruns = 0;


        // Counts visits to the gameplay scene across sessions.
        PlayerPrefs.SetInt("gameplayvisited", PlayerPrefs.GetInt("gameplayvisited")+1);

     
        first6 = 0; sixcount = 0; fourcount = 0; ballsstart = 0;
        backbtn.SetActive(false);
        menubtn.SetActive(true);
        retrybtn.SetActive(true);
        soundbtn.SetActive(true);
        musicbtn.SetActive(true);
        bbg.SetActive(false);
        // Stumps prefab from Resources; checkwic instantiates it for new stumps.
        wicketPrefab = Resources.Load("Wickets") as GameObject;

        wicketPrefab.GetComponent<Animator>().Play("idle", 0);
        bgbargroup = GameObject.FindGameObjectWithTag("bgbargrp");
        nameColumn = GameObject.FindGameObjectWithTag("bname");
        statusColumn = GameObject.FindGameObjectWithTag("bstatus");
        runsColumn = GameObject.FindGameObjectWithTag("bruns");
        ballsColumn = GameObject.FindGameObjectWithTag("bballs");
        bwbgbargroup = GameObject.FindGameObjectWithTag("bwbgbargrp");
        bowlerNameColumn = GameObject.FindGameObjectWithTag("bwname");
        wicketsColumn = GameObject.FindGameObjectWithTag("bwwic");
        oversColumn = GameObject.FindGameObjectWithTag("bwovrs");
        // Clears cells left from a previous innings before the new rows are added.
        clearlist();
        GPUI.SetActive(true);
        // Super hides the controls panel and its tab; Real shows both.
        if (PlayerPrefs.GetString("GameMode") == "Super")
        {
            controlspanel.SetActive(false);
            controls_btn.SetActive(false);
        }
        else
        if (PlayerPrefs.GetString("GameMode") == "Real")
        {
            controls_btn.SetActive(true);
            controlspanel.SetActive(true);
        }

        Runnerman = GameObject.FindGameObjectWithTag("Runner");
        Application.targetFrameRate = 100;

        // Quick-play target by difficulty MODE (0 to 2) and TotalOvers (5, 10 or 20). Integer
        // Random.Range excludes its upper bound, so MODE 0 with 5 overs gives 50 to 69. Other
        // values leave ChasingScore as stored.
        if (PlayerPrefs.GetString("gametype") == "Qplay")
        {
            if (PlayerPrefs.GetInt("MODE") == 0)
            {
                if (PlayerPrefs.GetInt("TotalOvers") == 5)
                {
                    PlayerPrefs.SetInt("ChasingScore", UnityEngine.Random.Range(50, 70));
                }
                else
                if (PlayerPrefs.GetInt("TotalOvers") == 10)
                {
                    PlayerPrefs.SetInt("ChasingScore", UnityEngine.Random.Range(70, 90));
                }
                else
                if (PlayerPrefs.GetInt("TotalOvers") == 20)
                {
                    PlayerPrefs.SetInt("ChasingScore", UnityEngine.Random.Range(90, 120));
                }
            }
            else
            if (PlayerPrefs.GetInt("MODE") == 1)
            {
                if (PlayerPrefs.GetInt("TotalOvers") == 5)
                {
                    PlayerPrefs.SetInt("ChasingScore", UnityEngine.Random.Range(80, 100));
                }
                else
                if (PlayerPrefs.GetInt("TotalOvers") == 10)
                {
                    PlayerPrefs.SetInt("ChasingScore", UnityEngine.Random.Range(100, 130));
                }
                else
                if (PlayerPrefs.GetInt("TotalOvers") == 20)
                {
                    PlayerPrefs.SetInt("ChasingScore", UnityEngine.Random.Range(130, 150));
                }
            }
            else
            if (PlayerPrefs.GetInt("MODE") == 2)
            {
                if (PlayerPrefs.GetInt("TotalOvers") == 5)
                {
                    PlayerPrefs.SetInt("ChasingScore", UnityEngine.Random.Range(110, 140));
                }
                else
                if (PlayerPrefs.GetInt("TotalOvers") == 10)
                {
                    PlayerPrefs.SetInt("ChasingScore", UnityEngine.Random.Range(140, 180));
                }
                else
                if (PlayerPrefs.GetInt("TotalOvers") == 20)
                {
                    PlayerPrefs.SetInt("ChasingScore", UnityEngine.Random.Range(200, 270));
                }

            }


            // Full match setup: HUD in, establishment shot, camera triggers and BarE on, 10
            // wickets in hand, runner and crowd shown.
            HUD.GetComponent<Animator>().Play("HUDON");
            practiceAsset.SetActive(false);
            Cameo.GetComponent<Animator>().Play("Establishment");
            GameObject[] camtrig = GameObject.FindGameObjectsWithTag("camtrigs");
            for(int i =0;i<camtrig.Length;i++)
            {
                camtrig[i].SetActive(true);
            }

            GameObject.FindGameObjectWithTag("BarE").SetActive(true);
            wicketsleft = 10;
            Runnerman.SetActive(true);
            crowdmesh.SetActive(true);

            // Day or night sets the scene objects, the sky colour on Cameo and every camroll
            // camera, and the welcome commentary for the chosen language.
            if (PlayerPrefs.GetString("DayNight")=="Day")
            {
                if (PlayerPrefs.GetInt("LanguageId") == 0)
                {
                    SoundManager.PlaySFX("welcomeE (2)");
                }
                else
                if (PlayerPrefs.GetInt("LanguageId") == 1)
                {
                    SoundManager.PlaySFX("welcomeH");
                }
                Day.SetActive(true);
                Night.SetActive(false);
                Cameo.GetComponent<Camera>().backgroundColor = new Color32(162, 192, 253, 255);
                for(int i =0;i<camroll.Length;i++)
                {
                camroll[i].GetComponent<Camera>().backgroundColor = new Color32(162, 192, 253, 255);
            }

            }
            else if (PlayerPrefs.GetString("DayNight") == "Night") 
            {
                if (PlayerPrefs.GetInt("LanguageId") == 0)
                {
                    SoundManager.PlaySFX("welcomeE (1)");
                }
                else
                if (PlayerPrefs.GetInt("LanguageId") == 1)
                {
                    SoundManager.PlaySFX("welcomeH (0)");
                }

                Cameo.GetComponent<Camera>().backgroundColor = new Color32(4, 10, 19, 255);
                for (int i = 0; i < camroll.Length; i++)
                {
                    camroll[i].GetComponent<Camera>().backgroundColor = new Color32(4, 10, 19, 255);
                }
                Day.SetActive(false);
                Night.SetActive(true);
            }

            // Starts the looping crowd sound with music at 0.35 and effects at 0.6.
            SoundManager.Play(crowd, true);
            SoundManager.SetVolumeMusic(0.35f);
            SoundManager.GetVolumeMusic();
            SoundManager.SetVolumeSFX(0.6f);
            SoundManager.GetVolumeSFX();
        }
        else
        if (PlayerPrefs.GetString("gametype") == "practice")
        {
            // Practice uses a day scene with no crowd, runner or camera triggers, 100 wickets in
            // hand and a target of 4000 to 4999. That puts GOcheck's score condition far out of
            // reach, so the over limit ends the session.
            Day.SetActive(true);
            Night.SetActive(false);
            Cameo.GetComponent<Camera>().backgroundColor = new Color32(162, 192, 253, 255);
            for (int i = 0; i < camroll.Length; i++)
            {
                camroll[i].GetComponent<Camera>().backgroundColor = new Color32(162, 192, 253, 255);
            }
            crowdmesh.SetActive(false);
            wicketsleft = 100;
            PlayerPrefs.SetInt("ChasingScore", UnityEngine.Random.Range(4000, 5000));
            practiceAsset.SetActive(true);
            Cameo.GetComponent<Animator>().Play("EIdle");
            GameObject[] camtrig = GameObject.FindGameObjectsWithTag("camtrigs");
            for (int i = 0; i < camtrig.Length; i++)
            {
                camtrig[i].SetActive(false);
            }
            Runnerman.SetActive(false);
            GameObject.FindGameObjectWithTag("BarE").SetActive(false);
            SoundManager.SetVolumeMusic(0.01f);
            SoundManager.GetVolumeMusic();
            SoundManager.Play(bgmusic, true);

            SoundManager.SetVolumeSFX(0.6f);
            SoundManager.GetVolumeSFX();

        }

        // Fielders are collected only with the crowd mesh active; fielderAlert and laterfielderset
        // check the same flag before using fielderAct.
        if (crowdmesh.activeInHierarchy) {
            fielderAct = GameObject.FindGameObjectsWithTag("Fielderanim");
        }


        if (PlayerPrefs.GetString("DayNight") == "Night")
        {
            Lights.Play("NightStadiumLightON");
        }

        // The shown target is ChasingScore + 1, the runs needed to pass it; e.g. 64 gives "You
        // need to score 65".
        if (PlayerPrefs.GetInt("LanguageId") == 0)
        {
            Establishment.text = "You need to score " + (PlayerPrefs.GetInt("ChasingScore") + 1);
            Establishment.font = Englishfont;
            Establishment.fontSize = 40;
            Establishment.alignment = TextAnchor.MiddleCenter;
        }
        else if (PlayerPrefs.GetInt("LanguageId") == 1)
        {
            Establishment.text = "¥æÂ ·¤ô " + (PlayerPrefs.GetInt("ChasingScore") + 1) + " ÚUÙ ÕÙæÙð ·¤è ÁM¤ÚUÌ ãñ";
            Establishment.font = hindifont;
            Establishment.fontSize = 45;
            Establishment.alignment = TextAnchor.MiddleCenter;
        }

        playerPosition = 0;
        bowlerPosition = 0;
        lbpos = 0;


        //############ Format District Team List ################

        BattingTeam battingTeam;

        



            // Batting always comes from "Battinglist"; the bowling list key follows the challenge
            // type and match number.
            battingTeam = JsonUtility.FromJson<BattingTeam>(PlayerPrefs.GetString("Battinglist"));
        if (PlayerPrefs.GetString("ChallengeType") == "Knockout")
        {
            if (PlayerPrefs.GetInt("KOmatchno") == 0)
            {
                bowt = JsonUtility.FromJson<BowlerTeam>(PlayerPrefs.GetString("Bowlinglist"));

            }
            else if (PlayerPrefs.GetInt("KOmatchno") == 1)
            {
                bowt = JsonUtility.FromJson<BowlerTeam>(PlayerPrefs.GetString("BowlinglistKOsemi"));


            }
            else if (PlayerPrefs.GetInt("KOmatchno") == 2)
            {
                bowt = JsonUtility.FromJson<BowlerTeam>(PlayerPrefs.GetString("BowlinglistKOfinal"));

            }
        }

       else

       if(PlayerPrefs.GetString("ChallengeType")== "Series")
        {
            // Series matches 1 and 2 read the same keys as the knockout semi and final.
            if (PlayerPrefs.GetInt("seriesmatchno") == 0)
            {
                bowt = JsonUtility.FromJson<BowlerTeam>(PlayerPrefs.GetString("Bowlinglist"));


            }
            else if (PlayerPrefs.GetInt("seriesmatchno") == 1)
            {
                bowt = JsonUtility.FromJson<BowlerTeam>(PlayerPrefs.GetString("BowlinglistKOsemi"));


            }
            else if (PlayerPrefs.GetInt("seriesmatchno") == 2)
            {
                bowt = JsonUtility.FromJson<BowlerTeam>(PlayerPrefs.GetString("BowlinglistKOfinal"));

            }else if (PlayerPrefs.GetInt("seriesmatchno") == 3)
            {
                bowt = JsonUtility.FromJson<BowlerTeam>(PlayerPrefs.GetString("BowlingTNlistinseries4"));

            }
            else if (PlayerPrefs.GetInt("seriesmatchno") == 4)
            {
                bowt = JsonUtility.FromJson<BowlerTeam>(PlayerPrefs.GetString("BowlingTNlistinseries5"));

            }
        }
        else
        if(PlayerPrefs.GetString("ChallengeType") == "Non")
        {
            bowt = JsonUtility.FromJson<BowlerTeam>(PlayerPrefs.GetString("Bowlinglist"));


        }



        // New lists each Start, replacing the static references from any earlier innings.
        playerList = new List<CurrentBatsMan>();
        bowList = new List<BowlerPlayer>();

        // Copies exactly eleven batsmen; a shorter JSON list throws here.
        for (int j = 0; j < 11; j++)
        {
            playerList.Add(battingTeam.players[j]);
        }

        // One bar and four text cells per batsman, each parented to its column in list order, so
        // child i of every column belongs to playerList[i]. Scale is set back to 1 after
        // parenting.
        foreach (CurrentBatsMan item in playerList)
        {


            batsmanBar = Instantiate(barprefab);
            nameCell = Instantiate(txtprefab);
            statusCell = Instantiate(txtprefab);
            runsCell = Instantiate(txtprefab);
            ballsCell = Instantiate(txtprefab);
            batsmanBar.transform.SetParent(bgbargroup.transform);
            nameCell.transform.SetParent(nameColumn.transform);
            statusCell.transform.SetParent(statusColumn.transform);
            runsCell.transform.SetParent(runsColumn.transform);
            ballsCell.transform.SetParent(ballsColumn.transform);

            batsmanBar.transform.localScale = new Vector3(1, 1, 1);
            nameCell.transform.localScale = new Vector3(1, 1, 1);
            statusCell.transform.localScale = new Vector3(1, 1, 1);
            runsCell.transform.localScale = new Vector3(1, 1, 1);
            ballsCell.transform.localScale = new Vector3(1, 1, 1);

            if (PlayerPrefs.GetInt("LanguageId") == 0)
            {
                nameCell.GetComponent<Text>().font = Englishfont;
                nameCell.GetComponent<Text>().fontSize = 16;
                statusCell.GetComponent<Text>().font = Englishfont;
                statusCell.GetComponent<Text>().fontSize = 16;
                runsCell.GetComponent<Text>().font = Englishfont;
                runsCell.GetComponent<Text>().fontSize = 16;
                ballsCell.GetComponent<Text>().font = Englishfont;
                ballsCell.GetComponent<Text>().fontSize = 16;

                // English cells add the batting style code in brackets; the Hindi branch shows the
                // name only.
                nameCell.GetComponent<Text>().text = item.player_name + "(" + item.batting_style + ")";
                statusCell.GetComponent<Text>().text = item.status;
                runsCell.GetComponent<Text>().text = "0";
                ballsCell.GetComponent<Text>().text = item.attemptballs.ToString();
            }
            else if (PlayerPrefs.GetInt("LanguageId") == 1)
            {
                nameCell.GetComponent<Text>().font = hindifont;
                nameCell.GetComponent<Text>().fontSize = 20;
                statusCell.GetComponent<Text>().font = hindifont;
                statusCell.GetComponent<Text>().fontSize = 20;
                runsCell.GetComponent<Text>().font = hindifont;
                runsCell.GetComponent<Text>().fontSize = 20;
                ballsCell.GetComponent<Text>().font = hindifont;
                ballsCell.GetComponent<Text>().fontSize = 20;

                nameCell.GetComponent<Text>().text = item.player_name;
                statusCell.GetComponent<Text>().text = item.status;
                runsCell.GetComponent<Text>().text = "0";
                ballsCell.GetComponent<Text>().text = item.attemptballs.ToString();
            }



        }

        // Exactly six bowlers; swapbowler cycles through indices 0 to 5.
        for (int j = 0; j < 6; j++)
        {
            bowList.Add(bowt.players[j]);
        }


        // Bowler rows mirror the batsman rows: child i of each bowling column belongs to
        // bowList[i].
        foreach (BowlerPlayer item in bowList)
        {
            bowlerBar = Instantiate(barprefab);
            bowlerNameCell = Instantiate(txtprefab);
            wicketsCell = Instantiate(txtprefab);
            oversCell = Instantiate(txtprefab);

            bowlerBar.transform.SetParent(bwbgbargroup.transform);
            bowlerNameCell.transform.SetParent(bowlerNameColumn.transform);
            wicketsCell.transform.SetParent(wicketsColumn.transform);
            oversCell.transform.SetParent(oversColumn.transform);

            bowlerBar.transform.localScale = new Vector3(1, 1, 1);
            bowlerNameCell.transform.localScale = new Vector3(1, 1, 1);
            wicketsCell.transform.localScale = new Vector3(1, 1, 1);
            oversCell.transform.localScale = new Vector3(1, 1, 1);
            if (PlayerPrefs.GetInt("LanguageId") == 0)
            {
                bowlerNameCell.GetComponent<Text>().font = Englishfont;
                bowlerNameCell.GetComponent<Text>().fontSize = 16;
                wicketsCell.GetComponent<Text>().font = Englishfont;
                wicketsCell.GetComponent<Text>().fontSize = 16;
                oversCell.GetComponent<Text>().font = Englishfont;
                oversCell.GetComponent<Text>().fontSize = 16;
                bowlerNameCell.GetComponent<Text>().text = item.player_name + "(" + item.bowling_style + ")";
                wicketsCell.GetComponent<Text>().text = "0";
                oversCell.GetComponent<Text>().text = "0";
            }
            else if (PlayerPrefs.GetInt("LanguageId") == 1)
            {
                bowlerNameCell.GetComponent<Text>().font = hindifont;
                bowlerNameCell.GetComponent<Text>().fontSize = 20;
                wicketsCell.GetComponent<Text>().font = hindifont;
                wicketsCell.GetComponent<Text>().fontSize = 20;
                oversCell.GetComponent<Text>().font = hindifont;
                oversCell.GetComponent<Text>().fontSize = 20;
                bowlerNameCell.GetComponent<Text>().text = item.player_name;
                wicketsCell.GetComponent<Text>().text = "0";
                oversCell.GetComponent<Text>().text = "0";
            }

        }


        ballsCounter = 0;
        youwonLoose.SetActive(false);
        initgameobject(youwonLoose, "youwonLoose");
        youwonLoose.GetComponent<Animator>().Play("IdleStat");

        currentOver = 0;

        Configpanel.SetActive(false);
        MenuDia.SetActive(false);
        GameDone = false;
        PauseDone = false;
        balls = 0;


        // Target label shows ChasingScore + 1, and the overs readout starts at "0.0".
        if (PlayerPrefs.GetInt("LanguageId") == 0)
        {
            Target.text = "Target:" +(PlayerPrefs.GetInt("ChasingScore")+1);
            Target.font = Englishfont;
            Target.fontSize = 25;
            Target.alignment = TextAnchor.MiddleLeft;
            overs.text = currentOver + "." + balls;
            overs.font = Englishfont;
            overs.fontSize = 25;
            overs.alignment = TextAnchor.MiddleCenter;
        }
        else if (PlayerPrefs.GetInt("LanguageId") == 1)
        {
            Target.text = "ÜÿØ - " + (PlayerPrefs.GetInt("ChasingScore")+1);
            Target.font = hindifont;
            Target.fontSize = 30;
            Target.alignment = TextAnchor.MiddleLeft;
            overs.text = currentOver + "." + balls;
            overs.font = hindifont;
            overs.fontSize = 30;
            overs.alignment = TextAnchor.MiddleCenter;
        }



        totalscore = 0;


        GameObject.FindGameObjectWithTag("Umpire").GetComponent<Animator>().Play("UWait", 0);
        GameObject.FindGameObjectWithTag("Batsman").GetComponent<Animator>().Play("Batsmanin", 0);

        // Bowling loop: first call after 5 s, then every 6 s. Each call goes on only when play is
        // live and no ball is in play.
        InvokeRepeating("DoBowling", 5, 6.0f);

        // Every 3 s from 2 s in, wicon refreshes the scoreboard and restores stumps after a
        // wicket.
        InvokeRepeating("wicon", 2, 3.0f);

        leftballside = new Vector3(0.318f, 3.73f, 3.3f);

        rightballside = new Vector3(0.318f, 3.73f, 1.47f);
        // Takes the stumps position before any wicket can move them.
        Wic = GameObject.FindGameObjectWithTag("Wickets");
        wicinipos = Wic.transform.position;

        //&&&&&&&&&&&&&& CHange the variables here to change the oponets

        CountryBatting.text = PlayerPrefs.GetString("BattingTN");

      CountryBowling.text = PlayerPrefs.GetString("BowlingTN");

        balls = 0;
        wicketsOutNumber = 0;
        // Striker is index 0. The += makes the runner index 1 and leaves playerPosition at 1, so
        // the first dismissal brings in index 2.
        Striker = playerList[playerPosition];
        currentBowler = bowList[bowlerPosition];
        Runner = playerList[playerPosition += 1];
        if (PlayerPrefs.GetInt("LanguageId") == 0)
        {
            Striker.status = "*Batting*";
            Runner.status = "Batting";
        }
        else if (PlayerPrefs.GetInt("LanguageId") == 1)
        {
            Striker.status = "Õ„ðÕæÁè*";
            Runner.status = "Õ„ðÕæÁè";
        }
        currentBowler = bowList[0];
        batsmanscore = 0;
        bName = currentBowler.player_name;

          sName = Striker.player_name;
        rName = Runner.player_name;
        aBalls = Striker.attemptballs;
        wicketsCount = currentBowler.wictaken;
        individualruns = Striker.runs;
        w1 = GameObject.FindGameObjectWithTag("Wickets");
        // Position calls follow the player picks because they read Striker.batting_style and
        // currentBowler.bowling_style.
        setpositions();
        setposbowler2();
        textchanges();


        // Shows an incentivized ad if one is ready, else a Unity rewarded video whose result
        // HandleShowResult3 only logs.
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
        }else if(Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult3 };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    /// <summary>
    /// Leaves for Intro. It clears GameDone, destroys the persistent manager and clears the static
    /// lists and counters first, then restores normal time scale.
    /// </summary>
    public void gamequityes()
    {
        GameDone = false;
        ManagerDestroy();
        resetlisttotal();
        SceneManager.LoadScene("Intro");
        Time.timeScale = 1.0f;


    }

    /// <summary>
    /// Closes the quit panel and clears PauseDone so the bowling loop resumes.
    /// </summary>
    public void gamequitno()
    {

        PauseDone = false;
        QC.SetActive(false);
    }



    /// <summary>
    /// Destroys every child of the nine scoreboard containers; Unity removes them at the end of the
    /// frame.
    /// </summary>
    private void clearlist()
    {
        foreach (Transform child in bgbargroup.transform)
        {
            Destroy(child.gameObject);
        }


        foreach (Transform child in nameColumn.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (Transform child in statusColumn.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (Transform child in runsColumn.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (Transform child in ballsColumn.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (Transform child in bwbgbargroup.transform)
        {
            Destroy(child.gameObject);
        }


        foreach (Transform child in bowlerNameColumn.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (Transform child in wicketsColumn.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (Transform child in oversColumn.transform)
        {
            Destroy(child.gameObject);
        }

    }

    public void lightsix()
    {
        // The six light effect plays only at night.
        if (PlayerPrefs.GetString("DayNight") == "Night")
        {
            Lights.Play("StadiumLightSix");
        }
    }

    public void wicon()
    {
        // Scoreboard refresh runs on every tick, before the stumps check.
        panelupdates();

        // While the stumps stand and a tagged stumps object exists there is nothing to restore.
        // Otherwise checkwic runs when w1 is inactive or no stumps are tagged, and checkwic makes
        // its own check on wicdwn.
        if (!wickets.wicdwn && GameObject.FindGameObjectWithTag("Wickets") != null)
            return;


        else
        if (w1.activeInHierarchy==false || GameObject.FindGameObjectWithTag("Wickets") == null)
        {
            checkwic();

        }
    }

    public void GOcheck()
    {
        // Three end conditions: 10 wickets, balls reaching TotalOvers times 6 (60 for ten overs),
        // or the score passing ChasingScore. GameDone is set only once, so Gover is scheduled only
        // once per innings.
        if (wicketsOutNumber == 10 || ballsCounter == PlayerPrefs.GetInt("TotalOvers") * 6 || totalscore > PlayerPrefs.GetInt("ChasingScore"))
        {

            if (!GameDone)
            {
                GameDone = true;
                totalscore2 = totalscore;

                // Every branch under these animator checks schedules Gover 0.1 s later.
                if (GameObject.FindGameObjectWithTag("ScAn").GetComponent<Animator>().GetNextAnimatorStateInfo(0).IsName("ScoreFXidle")) {
                    if (PL.GetComponent<Animator>().GetNextAnimatorStateInfo(0).IsName("playerlostviewR"))
                    {
                        Invoke("Gover", 0.1f);
                    }

                    else
                    if (PL.GetComponent<Animator>().GetNextAnimatorStateInfo(0).IsName("playerlostview"))
                    {
                        Invoke("Gover", 0.1f);
                    }
                    else
                    {
                        if (OCfx.GetComponent<Animator>().GetNextAnimatorStateInfo(0).IsName("overcompletedfx"))
                        {
                            Invoke("Gover", 0.1f);

                        }
                        else
                        {
                            Invoke("Gover", 0.1f);
                        }


                    }
                }
                else
                {
                    Invoke("Gover", 0.1f);
                }

            }
        }
    }

    public void bfrbowl()
    {
        // Over-end handling runs 2 seconds after this call.
        Invoke("overcompletedinfo", 2);

    }

    public void overcompletedinfo()
    {
        // Moves to the next bowler, then resets batsman, runner, umpire, ball spawn and bowler for
        // the new over.
        swapbowler();

        setpositions();

        setposbowler();
        if (PlayerPrefs.GetString("gametype") != "practice")
        {

            // With the player-lost card idle, the over break starts at once; otherwise 0.3 s
            // later. No break follows the final over (e.g. currentOver 5 of 5) or once GameDone is
            // set, and over counts other than 5, 10 and 20 get none.
            if (PL.GetComponent<Animator>().GetNextAnimatorStateInfo(0).IsName("playerlostidle"))
            {
                if (PlayerPrefs.GetInt("TotalOvers") == 5)
                {

                    if (currentOver != 5 && !GameDone)
                    {
                        Over_Complete_btn_Action();
                    }

                }
                else
                if (PlayerPrefs.GetInt("TotalOvers") == 10)
                {

                    if (currentOver != 10 && !GameDone)
                    {
                        Over_Complete_btn_Action();
                    }

                }
                else
                if (PlayerPrefs.GetInt("TotalOvers") == 20)
                {

                    if (currentOver != 20 && !GameDone)
                    {
                        Over_Complete_btn_Action();
                    }

                }
            }
            else
            {
                if (PlayerPrefs.GetInt("TotalOvers") == 5)
                {

                    if (currentOver != 5 && !GameDone)
                    {
                        Invoke("Over_Complete_btn_Action", 0.3f);
                    }

                }
                else
                if (PlayerPrefs.GetInt("TotalOvers") == 10)
                {

                    if (currentOver != 10 && !GameDone)
                    {
                        Invoke("Over_Complete_btn_Action", 0.3f);
                    }

                }
                else
                if (PlayerPrefs.GetInt("TotalOvers") == 20)
                {

                    if (currentOver != 20 && !GameDone)
                    {
                        Invoke("Over_Complete_btn_Action", 0.3f);
                    }

                }
            }




        }
    }

    public void fielderset()
    {
        // Sets the fielders back to Idle 3 seconds after a delivery starts.
        Invoke("laterfielderset",3);
    }

    public void laterfielderset()
    {
        // Skipped in practice, where fielderAct was never filled.
        if (crowdmesh.activeInHierarchy)
        {
            for (int i = 0; i < fielderAct.Length; i++)
            {
                fielderAct[i].GetComponent<Animator>().Play("Idle", 0);
            }
        }


    }

    public void fielderAlert()
    {
        if (crowdmesh.activeInHierarchy)
        {
            // Puts all fielders into the Field animation at release.
            for (int i = 0; i < fielderAct.Length; i++)
            {
                fielderAct[i].GetComponent<Animator>().Play("Field", 0);
            }
        }


    }

    public void DoBowling()
    {

        // Bowls only when not paused, the innings is live, wickets and balls remain, and the
        // stumps are standing and active.
        if (!PauseDone && GameDone==false && wicketsOutNumber != 10 && ballsCounter != (PlayerPrefs.GetInt("TotalOvers") * 6) && wickets.wicdwn==false && w1.activeInHierarchy)
        {
            
            // No real, "DBall" or ghost ball may still exist.
            if (GameObject.FindGameObjectWithTag("RBall") == null && (GameObject.FindGameObjectWithTag("DBall") == null) && (GameObject.FindGameObjectWithTag("GBall") == null))
            {
                // A batsman heading into pauseidle, or the over effect coming next, skips this
                // tick; the next tick 6 s later tries again.
                if (GameObject.FindGameObjectWithTag("Batsman").GetComponent<Animator>().GetNextAnimatorStateInfo(0).IsName("pauseidle"))
                {


                }
                else
                {
                    if (OCfx.GetComponent<Animator>().GetNextAnimatorStateInfo(0).IsName("overcompletedfx"))
                    {



                    }
                    else
                    if (GameObject.FindGameObjectWithTag("Ballspot") == null)
                    {
                        // Runs only with no Ballspot object present. Invoke with zero delay runs
                        // the repositioning on a later update, not inline.
                        Invoke("setpositions", 0);

                        Invoke("setposbowler2", 0);

                        GameObject.FindGameObjectWithTag("Umpire").GetComponent<Animator>().Play("UWait", 0);
                        Cameo.GetComponent<Animator>().Play("EIdle");
                        PlayerPrefs.SetString("ballthrown", "true");
           

                        if (PlayerPrefs.GetString("gametype") == "Qplay")
                        {
                            // Quick play resets the lights and schedules the fielders back to
                            // Idle.
                            Lights.Play("StadiumLightIdle");

                            fielderset();

                        }


                        if (PlayerPrefs.GetString("gametype") == "Qplay")
                        {
                            // Opening commentary plays only before the match's first delivery
                            // (over 0, nothing started yet).
                            if (currentOver == 0 && ballsstart == 0)
                            {
                                dosoundonbowling();
                            }
                        }

                       

                        // After a wicket the throw waits 3 s instead of 1 s.
                        if (lastballis == "wic")
                        {

                            Invoke("throwghostball", 3);
                            ballsstart++;
                            
                        }
                        else
                        if (lastballis == "nowic")
                        {
                           
                            // Sends the batsman to pauseidle unless he is already Idle.
                            if (!GameObject.FindGameObjectWithTag("Batsman").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Idle")) {
                                GameObject.FindGameObjectWithTag("Batsman").GetComponent<Animator>().Play("pauseidle", 0);
                            }

                           
                            Cameo.GetComponent<Animator>().Play("EIdle");
                            ballsstart++;
                            Invoke("throwghostball", 1);
                        }

                    }
                }

            }



        }

    }

    public void dosoundonbowling()
    {
        if (PlayerPrefs.GetInt("LanguageId") == 0)
        {

            // English picks "spcl1" or "spcl2", since the integer upper bound is excluded; Hindi
            // always plays "spclH1".
            SoundManager.PlaySFX("spcl" + UnityEngine.Random.Range(1, 3).ToString());
        }
        else if (PlayerPrefs.GetInt("LanguageId") == 1)
        {

            SoundManager.PlaySFX("spclH1");
        }
    }

    public void setpositions()
    {
        // The three ball prefabs are loaded and their positions and rotations are set on the
        // loaded prefabs. ThrowghostballNow and ThrowRealballAction then spawn at those stored
        // values. A batting style other than RF, RH, LF or LH leaves batsman, fielders and ball
        // spawn as they were.
        Rballprefab = Resources.Load("RealBall") as GameObject;
        Gballprefab = Resources.Load("GhostBall") as GameObject;
        propadprefab = Resources.Load("propad") as GameObject;
        if (Striker.batting_style == "RF" || Striker.batting_style == "RH")
        {
            // The right-handed fielder group shows only in quick play; practice hides both groups.
            if (PlayerPrefs.GetString("gametype") == "Qplay")
            {
                fieldergrp.SetActive(true);
                fieldergrpL.SetActive(false);

            }
            else
            {
                fieldergrp.SetActive(false);
                fieldergrpL.SetActive(false);
            }
            if (PlayerPrefs.GetString("GameMode") == "Super")
            {
                GameObject.FindGameObjectWithTag("Batsman").transform.localPosition = new Vector3(19.78f, 1.9f, 2f);
            }
            else
            if (PlayerPrefs.GetString("GameMode") == "Real")
            {
                GameObject.FindGameObjectWithTag("Batsman").transform.localPosition = new Vector3(19.78f, 1.9f, 2.1f);
            }
            // A negative z scale mirrors the batsman for left-handers, and the runner always gets
            // the opposite z sign to the batsman.
            GameObject.FindGameObjectWithTag("Batsman").transform.localScale = new Vector3(13, 13, 13);
            if (Runnerman.activeInHierarchy)
            {
                Runnerman.transform.localScale = new Vector3(13, 13, -13);
                Runnerman.transform.localPosition = new Vector3(-0.34f, 1.9f, -1.9f);
            }


            // Read by throwghostball to pick the ball's yaw range.
            righthandbatsman = true;
            
            GameObject.FindGameObjectWithTag("Umpire").transform.localScale = new Vector3(13, 13, 13);
            GameObject.FindGameObjectWithTag("Umpire").transform.localPosition = new Vector3(-1.4f, -2.91f, 6f);

            Gballprefab.transform.position = leftballside;
            Rballprefab.transform.position = leftballside;
            propadprefab.transform.position = leftballside;
            

        }
        else
        if (Striker.batting_style == "LF" || Striker.batting_style == "LH")
        {
            if (PlayerPrefs.GetString("gametype") == "Qplay")
            {
                fieldergrp.SetActive(false);
                fieldergrpL.SetActive(true);
            }
            else
            {
                fieldergrp.SetActive(false);
                fieldergrpL.SetActive(false);
            }
            if (PlayerPrefs.GetString("GameMode") == "Super")
            {
                GameObject.FindGameObjectWithTag("Batsman").transform.localPosition = new Vector3(19.78f, 1.9f, 3f);
            }
            else
            if (PlayerPrefs.GetString("GameMode") == "Real")
            {
                GameObject.FindGameObjectWithTag("Batsman").transform.localPosition = new Vector3(19.78f, 1.9f, 2.8f);
            }
            GameObject.FindGameObjectWithTag("Batsman").transform.localScale = new Vector3(13, 13, -13);
            if (Runnerman.activeInHierarchy)
            {
                Runnerman.transform.localScale = new Vector3(13, 13, 13);
                Runnerman.transform.localPosition = new Vector3(-0.34f, 1.9f, 6.42f);
            }

            righthandbatsman = false;
            GameObject.FindGameObjectWithTag("Umpire").transform.localScale = new Vector3(-13, 13, 13);
            GameObject.FindGameObjectWithTag("Umpire").transform.localPosition = new Vector3(0.4f, -2.91f, 6f);

            Gballprefab.transform.position = rightballside;
            propadprefab.transform.position = rightballside;
            Rballprefab.transform.position = rightballside;


        }


        // Right-arm style codes get a positive x scale and left-arm codes a negative one, which
        // mirrors the bowler; other codes leave scale unchanged.
        if (currentBowler.bowling_style == "RMF" || currentBowler.bowling_style == "RM" || currentBowler.bowling_style == "RMS" || currentBowler.bowling_style == "RFM" || currentBowler.bowling_style == "RF" || currentBowler.bowling_style == "RS")
        {


            GameObject.FindGameObjectWithTag("Bowler").transform.localScale = new Vector3(13, 13, 13);

        }
        else
        if (currentBowler.bowling_style == "LMF" || currentBowler.bowling_style == "LM" || currentBowler.bowling_style == "LFM" || currentBowler.bowling_style == "LMS" || currentBowler.bowling_style == "LF" || currentBowler.bowling_style == "LS")
        {

            GameObject.FindGameObjectWithTag("Bowler").transform.localScale = new Vector3(-13, 13, 13);



        }


    }

    public void setposbowler()
    {
        // Bowler near the crease (x -3.2), used after an over; z depends on the striker's hand.
        if (Striker.batting_style == "RF" || Striker.batting_style == "RH")
        {
            GameObject.FindGameObjectWithTag("Bowler").transform.localPosition = new Vector3(-3.2f, 1.9f, -0.99f);
        }
        else
        if (Striker.batting_style == "LF" || Striker.batting_style == "LH")
        {
            GameObject.FindGameObjectWithTag("Bowler").transform.localPosition = new Vector3(-3.2f, 1.9f, -3.04f);
        }
    }

    public void setposbowler2()
    {
        // Bowler at the start of the run-up (x about -8.75), used at Start and before each
        // delivery; z depends on the striker's hand.
        if (Striker.batting_style == "RF" || Striker.batting_style == "RH")
        {
            GameObject.FindGameObjectWithTag("Bowler").transform.localPosition = new Vector3(-8.753247f, 1.9f, -0.72f);
        }
        else
        if (Striker.batting_style == "LF" || Striker.batting_style == "LH")
        {
            GameObject.FindGameObjectWithTag("Bowler").transform.localPosition = new Vector3(-8.753247f, 1.9f, -4.0f);
        }
    }


    private void Update()
    {
        // Each frame copies the score and rewrites the HUD texts. Both language branches set the
        // same text; fonts come from textchanges.
        totalscore2 = totalscore;

        if (PlayerPrefs.GetInt("LanguageId") == 0)
        {
            StrikerName.text = "*" + sName + "(" + Striker.runs + ")";
            RunnerName.text = rName + "(" + Runner.runs + ")";
            BowlerName.text = bName;
            RunsText.text = "" + totalscore2;
            wicketsOutText.text = "- " + wicketsOutNumber;
        }
        else
        if (PlayerPrefs.GetInt("LanguageId") == 1)
        {
            StrikerName.text = "*" + sName + "(" + Striker.runs + ")";
            RunnerName.text = rName + "(" + Runner.runs + ")";
            BowlerName.text = bName;
            RunsText.text = "" + totalscore2;
            wicketsOutText.text = "- " + wicketsOutNumber;
        }

        // Escape pauses play and shows the quit panel.
        if (Input.GetKey(KeyCode.Escape))
        {
            PauseDone = true;
            QC.SetActive(true);
        }

        if (wickets.wicdwn)
        {
            newWic = wicketPrefab;

        }


    }

    public void textchanges()
    {

        // Sets HUD text together with font, size and alignment for the language; Update afterwards
        // only rewrites the text.
        if (PlayerPrefs.GetInt("LanguageId") == 0)
        {
            StrikerName.text = "*" + sName + "(" + Striker.runs + ")";
            RunnerName.text = rName + "(" + Runner.runs + ")";
            BowlerName.text = bName;
            StrikerName.font = Englishfont;
            RunnerName.font = Englishfont;
            BowlerName.font = Englishfont;
            StrikerName.fontSize = 22;
            RunnerName.fontSize = 22;
            BowlerName.fontSize = 22;

            RunsText.text = "" + totalscore2;
            RunsText.font = Englishfont;
            RunsText.fontSize = 20;
            RunsText.alignment = TextAnchor.MiddleRight;
            wicketsOutText.text = "- " + wicketsOutNumber;
            wicketsOutText.font = Englishfont;
            wicketsOutText.fontSize = 20;
            wicketsOutText.alignment = TextAnchor.MiddleLeft;
        }
        else
        if (PlayerPrefs.GetInt("LanguageId") == 1)
        {
            StrikerName.text = "*" + sName + "(" + Striker.runs + ")";
            RunnerName.text =  rName + "(" + Runner.runs + ")";
            BowlerName.text = bName;
            StrikerName.font = hindifont;
            RunnerName.font = hindifont;
            BowlerName.font = hindifont;
            StrikerName.fontSize = 30;
            RunnerName.fontSize = 30;
            BowlerName.fontSize = 30;

            RunsText.text = "" + totalscore2;
            RunsText.font = hindifont;
            RunsText.fontSize = 25;
            RunsText.alignment = TextAnchor.MiddleRight;
            wicketsOutText.text = "- " + wicketsOutNumber;
            wicketsOutText.font = hindifont;
            wicketsOutText.fontSize = 25;
            wicketsOutText.alignment = TextAnchor.MiddleLeft;
        }
    }


    //############### Wicket UI updates ################

    public static void currentStriker(CurrentBatsMan cb)
    {
        // Static dismissal step: marks the batsman out, moves playerPosition on, and brings in the
        // next player only while he is in range and his status is still "-". E.g. after Start's 1,
        // the first wicket gives index 2. At index 11 no one comes in and Striker stays the
        // dismissed batsman.
        if (PlayerPrefs.GetInt("LanguageId") == 0)
        {
            cb.status = "Out";
        }
        else if (PlayerPrefs.GetInt("LanguageId") == 1)
        {
            cb.status = "¥æ©ÅU";
        }
        playerPosition++;


        if (playerPosition < playerList.Count)
        {
            if (playerList[playerPosition].status == "-")
            {
                Striker = playerList[playerPosition];
                // The new striker starts with zero balls faced and zero runs in the per-batsman
                // counters.
                aBalls = 0;
                batsmanscore = 0;
                Striker.attemptballs = 0;
                if (PlayerPrefs.GetInt("LanguageId") == 0)
                {
                    playerList[playerPosition].status = "*Batting*";
                }
                else if (PlayerPrefs.GetInt("LanguageId") == 1)
                {
                    playerList[playerPosition].status = "Õ„ðÕæÁè*";
                }
                sName = playerList[playerPosition].player_name;
            }
        }
    }



    public void Swap()
    {

        // Swaps ends through temp, then resets statuses for both batsmen.
        temp = Striker;
        Striker = Runner;
        Runner = temp;
        sName = Striker.player_name;
        if (PlayerPrefs.GetInt("LanguageId") == 0)
        {
            Striker.status = "*Batting*";
            Runner.status = "Batting";
        }
        else if (PlayerPrefs.GetInt("LanguageId") == 1)
        {
            Striker.status = "Õ„ðÕæÁè*";
            Runner.status = "Õ„ðÕæÁè";
        }
        rName = Runner.player_name;
        temp = null;
        // Copies the new striker's ball and run counts into aBalls and batsmanscore, so the next
        // ThrowRealballAction carries on from his own total.
        aBalls = Striker.attemptballs;
        batsmanscore = Striker.runs;
        // Real mode puts the batsman at z 2.4 for either hand; Super mode also resets the scale
        // for the new striker's hand.
        if (PlayerPrefs.GetString("GameMode") == "Real")
        {
            if (GameObject.FindGameObjectWithTag("Batsman") != null)
            {
                GameObject.FindGameObjectWithTag("Batsman").transform.localPosition = new Vector3(19.78f, 1.9f, 2.4f);
            }
        }
        else
        if (PlayerPrefs.GetString("GameMode") == "Super")
        {
            if (GameObject.FindGameObjectWithTag("Batsman") != null)
            {
                if (Striker.batting_style == "RF" || Striker.batting_style == "RH")
                {
                    GameObject.FindGameObjectWithTag("Batsman").transform.localScale = new Vector3(13, 13, 13);
                    GameObject.FindGameObjectWithTag("Batsman").transform.localPosition = new Vector3(19.78f, 1.9f, 1.9f);
                }
                else
                if (Striker.batting_style == "LF" || Striker.batting_style == "LH")
                {
                    GameObject.FindGameObjectWithTag("Batsman").transform.localScale = new Vector3(13, 13, -13);
                    GameObject.FindGameObjectWithTag("Batsman").transform.localPosition = new Vector3(19.78f, 1.9f, 3f);
                }
            }
        }
    }

    public void checkwic()
    {

        // Acts only when stumps are down and the old stumps are inactive. Clearing the flag first
        // stops the next wicon tick from creating a second set.
        if (wickets.wicdwn && w1.activeInHierarchy==false)
        {
            wickets.wicdwn = false;
            if (PlayerPrefs.GetString("GameMode") == "Real")
            {
                GameObject.FindGameObjectWithTag("Batsman").transform.localPosition = new Vector3(19.78f, 1.9f, 2.4f);
            }
            else
            if (PlayerPrefs.GetString("GameMode") == "Super")
            {
                if (Striker.batting_style == "RF" || Striker.batting_style == "RH")
                {
                    GameObject.FindGameObjectWithTag("Batsman").transform.localScale = new Vector3(13, 13, 13);
                    GameObject.FindGameObjectWithTag("Batsman").transform.localPosition = new Vector3(19.78f, 1.9f, 1.9f);
                }
                else
                 if (Striker.batting_style == "LF" || Striker.batting_style == "LH")
                {
                    GameObject.FindGameObjectWithTag("Batsman").transform.localScale = new Vector3(13, 13, -13);
                    GameObject.FindGameObjectWithTag("Batsman").transform.localPosition = new Vector3(19.78f, 1.9f, 3f);
                }
            }
            
            // New stumps at the Start position, rotated 90 degrees about y, become w1.
            w1 = Instantiate(wicketPrefab, wicinipos, Quaternion.Euler(0, 90, 0));
            wicketsleft = 10 - wicketsOutNumber;
        }
    }


    public void FielderCheckwic()
    {

        // Clears the wicket flag without creating new stumps and puts the batsman at z 2.4.
        if (wickets.wicdwn)
        {
            wickets.wicdwn = false;
            GameObject.FindGameObjectWithTag("Batsman").transform.localPosition = new Vector3(19.78f, 1.9f, 2.4f);
            wicketsleft = 10 - wicketsOutNumber;
        }
    }




    public void throwghostball()
    {
        // Yaw comes from 88.5 to 90.5 degrees for a right-handed striker and 85 to 87 for a
        // left-handed one. It is written to all three prefabs so the ghost ball, real ball and pad
        // share it. Modes other than Super and Real do nothing.
        if (PlayerPrefs.GetString("GameMode") == "Super")
        {
            if (!PauseDone)
            {
                if (righthandbatsman)
                {
                    ballrot = Quaternion.Euler(0, UnityEngine.Random.Range(88.5f, 90.5f), 0);
                }
                else
                {
                    ballrot = Quaternion.Euler(0, UnityEngine.Random.Range(85f, 87f), 0);
                }
                Gballprefab.transform.rotation = ballrot;
                Rballprefab.transform.rotation = ballrot;
                propadprefab.transform.rotation = ballrot;
                ThrowghostballNow();
            }
        }
        else
         if (PlayerPrefs.GetString("GameMode") == "Real" && PauseDone==false)
        {
            if (righthandbatsman)
            {

                ballrot = Quaternion.Euler(0, UnityEngine.Random.Range(88.5f, 90.5f), 0);
            }
            else
            {

                ballrot = Quaternion.Euler(0, UnityEngine.Random.Range(85f, 87f), 0);
            }
            Gballprefab.transform.rotation = ballrot;
            Rballprefab.transform.rotation = ballrot;
            propadprefab.transform.rotation = ballrot;
            ThrowghostballNow();
        }
    }

    public void reverse()
    {
        // Plays the reversed player-lost card in quick play only.
        if(PlayerPrefs.GetString("gametype")== "Qplay") {
            PL.GetComponent<Animator>().Play("playerlostviewR");
        }
    }

    private void batMready()
    {

    }



    public void ThrowghostballNow()
    {
        if (!PauseDone)
        {
            // Only one ghost ball at a time. The collider turns solid while it flies.
            if (GameObject.FindGameObjectWithTag("GBall") == null)
            {
                trig.isTrigger = false;
                GameObject.FindGameObjectWithTag("Umpire").GetComponent<Animator>().Play("UWait2", 0);

                GhostBall = Instantiate(Gballprefab, Gballprefab.transform.position,Gballprefab.transform.rotation);
                GhostBall.GetComponent<Rigidbody>().isKinematic = false;
                // Super gives a z velocity from -0.85 to -1.0 and Real exactly -1; this velocity
                // is stored for the real ball.
                if (PlayerPrefs.GetString("GameMode") == "Super")
                {
                    GhostBall.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -UnityEngine.Random.Range(0.85f, 1.0f));
                }
                else
                if (PlayerPrefs.GetString("GameMode") == "Real")
                {
                    GhostBall.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -1f);
                }
                RVelocity = GhostBall.GetComponent<Rigidbody>().velocity;
                if (PlayerPrefs.GetString("GameMode") == "Real") {
                    RForce = UnityEngine.Random.Range(2750f, 3000f);
                    
                }

                else
                if (PlayerPrefs.GetString("GameMode") == "Super")
                {
                    RForce = forcevalues[UnityEngine.Random.Range(0, forcevalues.Length)];
                }




                // Force goes along the prefab's forward axis with gravity on and a small spin.
                // ThrowRun follows 2 s later and the bowling sound at 1.8 s, so the real ball
                // leaves about 4 s after the ghost ball.
                GhostBall.GetComponent<Rigidbody>().AddForce(Gballprefab.transform.forward * RForce);
                GhostBall.GetComponent<Rigidbody>().useGravity = true;
                GhostBall.GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.forward);
                Invoke("ThrowRun", 2);
                Invoke("bowlsound", 1.8f);
                GameObject.FindGameObjectWithTag("Batsman").GetComponent<Animator>().Play("Anticipation");


            }

        }
    }

    public void ThrowRun()
    {
        
        if (!PauseDone)
        {
            // Starts the bowler's run only if no real ball exists, clears the wicket marker, and
            // releases the real ball 2 s later.
            if (GameObject.FindGameObjectWithTag("RBall") == null)
            {
                bowler.run = true;

                GameObject.FindGameObjectWithTag("Bowler").GetComponent<Animator>().Play("Run", 0);

                lastballis = "nowic";

                
    
                Invoke("ThrowRealballAction",2);
            }
        }

    }

    public void bowlsound()
    {
        // Bowling sound plays in quick play only.
        if (PlayerPrefs.GetString("gametype") == "Qplay")
        {
            SoundManager.PlaySFX("bowl");
        }
    }

    public void camera_selection()
    {

    }
    public void ThrowRealballAction()
    {
        // Clears the run flag even when paused.
        bowler.run = false;

        if (!PauseDone)
        {

            // A delivery is counted only while an active Ballspot object exists.
            if (GameObject.FindGameObjectWithTag("Ballspot") != null)
                if (GameObject.FindGameObjectWithTag("Ballspot").activeInHierarchy)
                {
                    ballsCounter++;
                    balls++;
                    ballscount++;
                    
                    RealBall.thisballcount =balls;

                    if (ballsCounter != 0)
                    {
                        tempRR = Mathf.Abs(((totalscore * 6) / ballsCounter));
                    }

                    // Over rollover: when balls reaches 6, currentOver and the bowler's overs rise
                    // and balls drops to 0. E.g. the sixth ball of the first over shows "1.0".
                    if (balls == 6)
                    {
                        currentOver++;
                        currentBowler.oversthrown++;
                        balls = 0;
                    }

                   
                    
                    
                    // Refreshes the overs column at once instead of waiting for the next wicon
                    // tick.
                    for (int i = 0; i < bowList.Count; i++)
                    {
                        oversColumn.transform.GetChild(i).gameObject.GetComponent<Text>().text = (bowList[i].oversthrown).ToString();
                    }



                    aBalls += 1;
                    Striker.attemptballs = aBalls;
                    trig.isTrigger = true;
                    // Real ball and pad spawn at the ghost prefab's position with the real
                    // prefab's rotation.
                    Realball = Instantiate(Rballprefab, Gballprefab.transform.position, Rballprefab.transform.rotation);
                    propad = Instantiate(propadprefab, Gballprefab.transform.position, Rballprefab.transform.rotation);

                    Realball.GetComponent<Rigidbody>().isKinematic = false;
                    
                    GameObject.FindGameObjectWithTag("Bowler").GetComponent<Animator>().Play("Bowl", 0);
                    if (Runnerman.activeInHierarchy) {
                        Runnerman.GetComponent<Animator>().Play("Run", 0);
                    }
                    fielderAlert();
                    overs.text = currentOver + "." + balls;
                    Realball.GetComponent<SphereCollider>().material.bounciness = 0.8f;
                    // Start velocity is the ghost ball's minus 1.5 on x, plus the same force and
                    // spin as the ghost ball.
                    Realball.GetComponent<Rigidbody>().velocity = RVelocity - new Vector3(1.5f, 0, 0);
                    Realball.GetComponent<Rigidbody>().AddForce(Rballprefab.transform.forward * RForce);
                    Realball.GetComponent<Rigidbody>().useGravity = true;
                    Realball.GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.forward);



                }

        }
    }

    public void panelupdates()
    {

        // Rewrites every row from the lists, relying on child i of each column matching list entry
        // i.
        for (int i = 0; i < playerList.Count; i++)
        {
            statusColumn.transform.GetChild(i).gameObject.GetComponent<Text>().text = playerList[i].status;
            runsColumn.transform.GetChild(i).gameObject.GetComponent<Text>().text = (playerList[i].runs).ToString();
            ballsColumn.transform.GetChild(i).gameObject.GetComponent<Text>().text = (playerList[i].attemptballs).ToString();
        }


        for (int i = 0; i < bowList.Count; i++)
        {

            wicketsColumn.transform.GetChild(i).gameObject.GetComponent<Text>().text = (bowList[i].wictaken).ToString();
            oversColumn.transform.GetChild(i).gameObject.GetComponent<Text>().text = (bowList[i].oversthrown).ToString();

        }

    }

    public void swapbowler()
    {
        // Rotation through the six bowlers: index 5 wraps to 0, any other index moves up one, so
        // the order runs 0,1,2,3,4,5,0.
        if (lbpos == 5)
        {
            bowlerPosition = 0;
        }
        else
        {
            bowlerPosition = bowlerPosition + 1;
        }
        bName = bowList[bowlerPosition].player_name;
        currentBowler = bowList[bowlerPosition];
        wicketsCount = currentBowler.wictaken;
        lbpos = bowlerPosition;
    }

    public void resetbowler()
    {

        // Run-up x as in setposbowler2, but with z the other way round: -4.0 for a right-handed
        // striker and -0.72 for a left-handed one.
        if (Striker.batting_style == "RF" || Striker.batting_style == "RH")
        {
            GameObject.FindGameObjectWithTag("Bowler").transform.localPosition = new Vector3(-8.753247f, 1.9f, -4.0f);
        }
        else
        if (Striker.batting_style == "LF" || Striker.batting_style == "LH")
        {
            GameObject.FindGameObjectWithTag("Bowler").transform.localPosition = new Vector3(-8.753247f, 1.9f, -0.72f);
        }


        // Same arm-side scale rule as setpositions.
        if (currentBowler.bowling_style == "RMF" || currentBowler.bowling_style == "RM" || currentBowler.bowling_style == "RMS" || currentBowler.bowling_style == "RFM" || currentBowler.bowling_style == "RF" || currentBowler.bowling_style == "RS")
        {


            GameObject.FindGameObjectWithTag("Bowler").transform.localScale = new Vector3(13, 13, 13);

        }
        else
        if (currentBowler.bowling_style == "LMF" || currentBowler.bowling_style == "LM" || currentBowler.bowling_style == "LFM" || currentBowler.bowling_style == "LMS" || currentBowler.bowling_style == "LF" || currentBowler.bowling_style == "LS")
        {

            GameObject.FindGameObjectWithTag("Bowler").transform.localScale = new Vector3(-13, 13, 13);



        }

    }



    public void pause_btn_Action()
    {
        System.GC.Collect();

        // Pause is ignored while either player-lost view or the over effect is next.
        if (!PL.GetComponent<Animator>().GetNextAnimatorStateInfo(0).IsName("playerlostviewR"))
        {

            if (!PL.GetComponent<Animator>().GetNextAnimatorStateInfo(0).IsName("playerlostview"))
            {
                if (!OCfx.GetComponent<Animator>().GetNextAnimatorStateInfo(0).IsName("overcompletedfx"))
                {


                OCfx.GetComponent<Animator>().Play("ocidle");


                // Sets the pause before the ad and panel changes so the timed bowling steps stop.
                PauseDone = true;

                    if (HZIncentivizedAd.IsAvailable())
                    {
                        HZIncentivizedAd.Show();
                    }else if(Advertisement.IsReady())
                    {
                        Advertisement.Show();
                    }

                    GameObject.FindGameObjectWithTag("Batsman").GetComponent<Animator>().Play("pauseidle", 0);
                PL.GetComponent<Animator>().Play("playerlostidle");

               

                    menubtn.SetActive(true);
                     retrybtn.SetActive(true);
                     soundbtn.SetActive(true);
                     musicbtn.SetActive(true);
                     bbg.SetActive(false);
                     backbtn.SetActive(false);
                     // Pause opens on the scoreboard tab, with the retry button showing Continue.
                     boardbtn();

                retry.GetComponent<Image>().sprite = Continuesprite;

                Cameo.GetComponent<Animator>().Play("EstablishmentR");

                SoundManager.PlaySFX("click");
                    HUD.GetComponent<Animator>().Play("HUDOFF");
                    if (PlayerPrefs.GetInt("LanguageId") == 0)
                    {
                        panelLabel.text = "PAUSED ( " + totalscore2 + "-" + wicketsOutNumber + " )";

                        panelLabel.font = Englishfont;
                        panelLabel.fontSize = 25;
                        panelLabel.alignment = TextAnchor.MiddleCenter;
                    }
                    else if (PlayerPrefs.GetInt("LanguageId") == 1)
                    {
                        panelLabel.text = "çßŸææ× ( " + totalscore2 + "-" + wicketsOutNumber + " )";

                        panelLabel.font = hindifont;
                        panelLabel.fontSize = 30;
                        panelLabel.alignment = TextAnchor.MiddleCenter;
                    }
                    // Shows runs and balls remaining while the target is not passed. E.g.
                    // ChasingScore 60, score 45, 5 overs and 18 balls gone gives "16 In 12".
                    if (PlayerPrefs.GetInt("ChasingScore") >= totalscore2)
                    {
                        if (PlayerPrefs.GetInt("LanguageId") == 0)
                        {
                            panelLabel2.text = "You Need To Score " + (PlayerPrefs.GetInt("ChasingScore") - totalscore2 + 1) + " In " + ((PlayerPrefs.GetInt("TotalOvers") * 6) - ballsCounter);
                            panelLabel2.font = Englishfont;
                            panelLabel2.fontSize = 25;
                            panelLabel2.alignment = TextAnchor.MiddleCenter;
                        }
                        else if (PlayerPrefs.GetInt("LanguageId") == 1)
                        {
                            panelLabel2.text = "¥æÂ·¤ô " + ((PlayerPrefs.GetInt("TotalOvers") * 6) - ballsCounter) + " »ð´Îô´ ×ð´ " + (PlayerPrefs.GetInt("ChasingScore") - totalscore2 + 1) + " ÚUÙ ÕÙæÙð ·¤è ÁM¤ÚUÌ ãñ";
                            panelLabel2.font = hindifont;
                            panelLabel2.fontSize = 30;
                            panelLabel2.alignment = TextAnchor.MiddleCenter;
                        }
                    }

                    youwonLoose.GetComponent<Animator>().Play("IdleStat");
                    // Background music starts 0.1 s later through pausenow.
                    Invoke("pausenow", 0.1f);
                    
             }

             }
             
        }



    }

    public void configbtn()
    {

        Configpanel.SetActive(true);
    }

    public void ShowAd()
    {
        // Over-break ad for even overs. An incentivized ad goes straight on to noad, a Unity
        // rewarded video reaches noad through HandleShowResult, and with no ad ready noad runs
        // directly.
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();

            noad();

        }else if(Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }else {

            noad();
        }

       
    }

    void HandleShowResult(ShowResult result)
    {
        // Every result reaches noad, so the over break always continues.
        switch (result)
        {
            case ShowResult.Finished:
                noad();
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                noad();
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                noad();
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    public void ShowAd2() {
        // Wicket-review ad. An incentivized ad restores the batsman at once through doonshowad2; a
        // Unity rewarded video decides through HandleShowResult2.
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();

            doonshowad2();

        }else if(Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult2 };
            Advertisement.Show("rewardedVideo", options);
        }
     
       
    }
    public void doonshowad2() {
        // Cancels the dismissal through wickets, returns the stumps to idle and shows the not-out
        // text for 2 s.
        wickets.Instance.notOut();
        GameObject.FindGameObjectWithTag("Wickets").GetComponent<Animator>().SetBool("toidle", true);
        notouttxt.SetActive(true);
        Invoke("txtoff", 2f);
    }

    void HandleShowResult2(ShowResult result2)
    {
        // Finished cancels the dismissal as doonshowad2 does; Skipped or Failed lets it stand
        // through wickets.Instance.Skip.
        switch (result2)
        {
            case ShowResult.Finished:
                wickets.Instance.notOut();
                GameObject.FindGameObjectWithTag("Wickets").GetComponent<Animator>().SetBool("toidle", true);
                notouttxt.SetActive(true);
                Invoke("txtoff", 2f);
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                wickets.Instance.Skip();
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                wickets.Instance.Skip();
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    void HandleShowResult3(ShowResult result)
    {
        // Results of the Start ad are only logged.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    public void txtoff() {
        notouttxt.SetActive(false);
    }
    public void skipit() {
        
        wickets.Instance.Skip();
    }

    public void ppause_btn()
    {
        
        // Practice pause panel; pcontinue_btn clears the flag and hides it.
        ppanel.SetActive(true);
        PauseDone = true;
    }

    public void pcontinue_btn()
    {
        
        PauseDone = false;
        ppanel.SetActive(false);

    }


    public void noad()
    {
        // Exactly 36 runs in the over (six sixes) adds 100 to that achievement's progress and
        // clears the over total.
        if(currentoverruns==36)
        {
            steps3 = steps3 + 100;
            Incrementalachievement("YOUR_ACHIEVEMENT_ID_SIXES_ALL", steps3);
            currentoverruns = 0;
        }
        // Batsmen change ends at every over break.
        Swap();
        // After a wicket the over effect waits 1 s; otherwise it plays now.
        if (lastballis == "wic")
        {
            Invoke("OCeffect", 1f);
        }
        else
        {
            OCeffect();
        }
        youwonLoose.GetComponent<Animator>().Play("IdleStat");
        // PauseDone clears 2 s later, so the next DoBowling tick can bowl.
        Invoke("continueonovercomplete", 2f);
    }


    public void Over_Complete_btn_Action()
    {
        // Holds play during the ad break until noad's delayed continueonovercomplete.
        PauseDone = true;

        SoundManager.PlaySFX("click");
        // Even over counts (e.g. after over 2) go through ShowAd; odd ones show an interstitial if
        // ready and continue through noad at once.
        if (currentOver%2==0) {
            ShowAd();
        }
        else
        {
            if (HZIncentivizedAd.IsAvailable())
            {
                HZIncentivizedAd.Show();
            }else if(Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            noad();
        }

    }

    public void OCeffect()
    {

        // The effect is skipped only when the game is both paused and done.
        if (PauseDone && GameDone)
        {

        }
        else
        OCfx.GetComponent<Animator>().Play("overcompletedfx");
    }

    public void playerlostviewing(string plname, string plscored, string platballs, string ploutstyle)
    {
        if (PauseDone || GameDone)
        {
            
        }
        else
        {
            // The card animates only in quick play, with play live and the over effect not coming
            // next; the texts and the batsman's pauseidle are set in every case.
            if (!OCfx.GetComponent<Animator>().GetNextAnimatorStateInfo(0).IsName("overcompletedfx")&& PlayerPrefs.GetString("gametype") == "Qplay")
            {
                PL.GetComponent<Animator>().Play("playerlostview");
            }
        }

        
        GameObject.FindGameObjectWithTag("Batsman").GetComponent<Animator>().Play("pauseidle", 0);
        if (PlayerPrefs.GetInt("LanguageId") == 0)
        {
            PLname.text = plname;
            PLscored.text = "Scored " + plscored + " in " + platballs;
            PLOutStyle.text = "And its " + ploutstyle;

            PLname.font = Englishfont;
            PLscored.font = Englishfont;
            PLOutStyle.font = Englishfont;
            PLname.fontSize = 20;
            PLscored.fontSize = 20;
            PLOutStyle.fontSize = 20;
        }
        else if (PlayerPrefs.GetInt("LanguageId") == 1)
        {
            PLname.text = plname;
            PLscored.text = platballs + " »ð´Îô´ ×ð´ " + plscored + " ÚUÙ ÕÙæ° ";
            PLOutStyle.text = "¥õÚU °·¤" + ploutstyle;

            PLname.font = hindifont;
            PLscored.font = hindifont;
            PLOutStyle.font = hindifont;
            PLname.fontSize = 20;
            PLscored.fontSize = 20;
            PLOutStyle.fontSize = 20;
        }

    }

    public void pausenow() {
        
        // Starts the looping background music.
        killbannerdelayed();
        SoundManager.GetVolumeMusic();
        SoundManager.Play(bgmusic, true);
    }

    public void killbannerdelayed()
    {
    }

    public void continueonovercomplete()
    {
        // End of the over break: bowling resumes at the next DoBowling tick.
        PauseDone = false;
    }



    public void Continue()
    {
        PauseDone = false;

        SoundManager.PlaySFX("click");
        // After the innings Continue moves on: manager and statics are cleared, then the match
        // number advances. Knockout goes 0 to 1 to 2 through LoadingScene and leaves for MainMenu
        // after match 2; series goes 0 to 4 the same way. Other challenge types reload
        // LoadingScene.
        if (GameDone)
        {
            ManagerDestroy();
            resetlisttotal();

            

            Time.timeScale = 1.0f;

            if (PlayerPrefs.GetString("ChallengeType") == "Knockout")
            {
                if (PlayerPrefs.GetInt("KOmatchno") == 0)
                {
                    PlayerPrefs.SetInt("KOmatchno", 1);
                    SceneManager.LoadScene("LoadingScene", LoadSceneMode.Single);

                }
                else if (PlayerPrefs.GetInt("KOmatchno") == 1)
                {
                    PlayerPrefs.SetInt("KOmatchno", 2);
                    SceneManager.LoadScene("LoadingScene", LoadSceneMode.Single);

                }
                else if (PlayerPrefs.GetInt("KOmatchno") == 2)
                {
                    PlayerPrefs.SetString("ChallengeType", "Knockout");
                    SceneManager.LoadScene("MainMenu");

                }
            }
            else
        if (PlayerPrefs.GetString("ChallengeType") == "Series")
            {

                if (PlayerPrefs.GetInt("seriesmatchno") == 0)
                {
                    PlayerPrefs.SetInt("seriesmatchno", 1);
                    SceneManager.LoadScene("LoadingScene", LoadSceneMode.Single);

                }
                else if (PlayerPrefs.GetInt("seriesmatchno") == 1)
                {
                    PlayerPrefs.SetInt("seriesmatchno", 2);
                    SceneManager.LoadScene("LoadingScene", LoadSceneMode.Single);

                }
                else if (PlayerPrefs.GetInt("seriesmatchno") == 2)
                {
                    PlayerPrefs.SetInt("seriesmatchno", 3);
                    SceneManager.LoadScene("LoadingScene", LoadSceneMode.Single);

                } else if (PlayerPrefs.GetInt("seriesmatchno") == 3)
                {
                    PlayerPrefs.SetInt("seriesmatchno", 4);
                    SceneManager.LoadScene("LoadingScene", LoadSceneMode.Single);

                }
                else if (PlayerPrefs.GetInt("seriesmatchno") == 4)
                {
                    SceneManager.LoadScene("MainMenu");

                }
            }
            else
            {

                    SceneManager.LoadScene("LoadingScene", LoadSceneMode.Single);

                }


            // An ad is also shown after the scene load has been requested.
            if (HZIncentivizedAd.IsAvailable())
            {
                HZIncentivizedAd.Show();
            }else if(Advertisement.IsReady())
            {
                Advertisement.Show();
            }

        }
        else
        {
            

            // Resume from pause: idle camera, crowd loop, normal time and the HUD back.
            Cameo.GetComponent<Animator>().Play("EIdle");
            SoundManager.PlaySFX("click");
            SoundManager.Play(crowd, true);
            Time.timeScale = 1.0f;
            HUD.GetComponent<Animator>().Play("HUDOFFB");

            SoundManager.GetVolumeMusic();

        }
        if (GameDone==false)
        {
            Invoke("loadbannerdelayed",1);
        }

    }

    public void loadbannerdelayed()
    {
        
    }

    public void BacktoMenu()
    {
        SoundManager.PlaySFX("click");

        Time.timeScale = 1.0f;
        MenuDia.SetActive(true);
        // The dialog text depends on whether the innings has ended.
        if (GameDone) {
        MenuDialog.text = "Wanna move to Main Page?";

            
        }
        else
        {
            MenuDialog.text = "Want to Quit Innings?";
        }
    }

    /// <summary>
    /// Clears GameDone before leaving, since the static stays set otherwise.
    /// </summary>
    public void yes()
    {
        GameDone = false;
        ManagerDestroy();
        resetlisttotal();
        SceneManager.LoadScene("MainMenu");
        Time.timeScale = 1.0f;

    }

    public void No()
    {
        MenuDia.SetActive(false);
    }



    public void boardbtn()
    {
        // Highlights the scoreboard tab and shows the scoreboard; Controlsbtn does the opposite.
        scoreboard_btn.GetComponent<Image>().color = new Color32(189, 60, 59, 255);
        controls_btn.GetComponent<Image>().color = new Color32(165, 165, 165, 136);
        SBbtn.color = new Color32(255, 255, 255, 255);
        CPbtn.color = new Color32(0, 0, 0, 255);
        scoreboard.SetActive(true);
        controlspanel.SetActive(false);
    }

    public void Controlsbtn()
    {
        scoreboard_btn.GetComponent<Image>().color = new Color32(165, 165, 165, 136);
        controls_btn.GetComponent<Image>().color = new Color32(189, 60, 59, 255);
        CPbtn.color = new Color32(255, 255, 255, 255);
        SBbtn.color = new Color32(0, 0, 0, 255);
        scoreboard.SetActive(false);
        controlspanel.SetActive(true);
    }

    public void Gover()
    {

        // Match summary: ad, leaderboard score, buttons switched to summary mode, and the result
        // decided from totalscore2 against ChasingScore.
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
        }else if(Advertisement.IsReady())
        {
            Advertisement.Show();
        }

        killbannerdelayed();
        Social.ReportScore(no_of_games_played, "idfor_leaderboard", (bool success) => { });
        GPUI.SetActive(false);
        boardbtn();
        bbg.SetActive(true);
        menubtn.SetActive(false);
        retrybtn.SetActive(false);
        soundbtn.SetActive(false);
        musicbtn.SetActive(false);
        backbtn.SetActive(true);
        Cameo.GetComponent<Animator>().Play("gamewon");
        GameObject.FindGameObjectWithTag("Batsman").GetComponent<Animator>().Play("pauseidle", 0);
        SoundManager.SetVolumeMusic(0.1f);
        SoundManager.Play(bgmusic, true);


        // Setting the wicket flag also fails DoBowling's guard.
        wickets.wicdwn = true;
        youwonLoose.SetActive(true);
        if (PlayerPrefs.GetInt("LanguageId") == 0)
        {
            panelLabel.text = "Match Summary";
            panelLabel.font = Englishfont;
            panelLabel.fontSize = 25;
            panelLabel.alignment = TextAnchor.MiddleCenter;
        }
        else if (PlayerPrefs.GetInt("LanguageId") == 1)
        {
            panelLabel.text = "×ñ¿ âæÚUæ´àæ";
            panelLabel.font = hindifont;
            panelLabel.fontSize = 30;
            panelLabel.alignment = TextAnchor.MiddleCenter;
        }
        // Win when the score passes ChasingScore; the margin shown is wicketsleft. Winning with
        // all 10 wickets in hand adds the thrashing progress. The knockout final (match 2) and
        // series match 4 play their own win animations and hide retryko.
        if (totalscore2 > PlayerPrefs.GetInt("ChasingScore"))
        {
            if (wicketsleft == 10)
            {
                steps4 = steps4 + 100;
                Incrementalachievement("YOUR_ACHIEVEMENT_ID_THRASHING", steps4);
            }
            if (PlayerPrefs.GetInt("LanguageId") == 0)
            {
                // Integer Range(0, 2) picks clip 0 or 1.
                SoundManager.PlaySFX("WonE (" + UnityEngine.Random.Range(0, 2) + ")");
                panelLabel2.text = "You Won By " + wicketsleft + " Wickets and Scored " + totalscore2 + "Runs";
                panelLabel2.font = Englishfont;
                panelLabel2.fontSize = 25;
                panelLabel2.alignment = TextAnchor.MiddleCenter;
            }
            else if (PlayerPrefs.GetInt("LanguageId") == 1)
            {
                SoundManager.PlaySFX("WonH (" + UnityEngine.Random.Range(0, 2) + ")");
                panelLabel2.text = "¥æÂ " + wicketsleft + " çß·Ô¤ÅU âð ÁèÌ »°";
                panelLabel2.font = hindifont;
                panelLabel2.fontSize = 30;
                panelLabel2.alignment = TextAnchor.MiddleCenter;
            }
            if (PlayerPrefs.GetString("ChallengeType") == "Knockout")
            {
                if (PlayerPrefs.GetInt("KOmatchno") == 2)
                {
                    steps5 = steps5 + 100;
                    Incrementalachievement("YOUR_ACHIEVEMENT_ID_KNOCKOUT_CONQUEROR", steps5);  // Knock out series
                    youwonLoose.GetComponent<Animator>().Play("KOWon");
                    retryko.SetActive(false);
                }
                else
                {
                    youwonLoose.GetComponent<Animator>().Play("Won");
                }
            }
            else
            if (PlayerPrefs.GetString("ChallengeType") == "Series")
            {
                if (PlayerPrefs.GetInt("seriesmatchno") == 4)
                {
                    steps6 = steps6 + 100;
                    Incrementalachievement("YOUR_ACHIEVEMENT_ID_SERIES_ICON", steps6);  // Big series
                    youwonLoose.GetComponent<Animator>().Play("SeriesWon");
                    retryko.SetActive(false);
                }
                else
                {
                    youwonLoose.GetComponent<Animator>().Play("Won");
                }

            }
            else
            if (PlayerPrefs.GetString("ChallengeType") == "Non")
            { 
           youwonLoose.GetComponent<Animator>().Play("Won");
            
               
            }




        }
        else
    if (totalscore2 == PlayerPrefs.GetInt("ChasingScore"))
        {
            if (PlayerPrefs.GetInt("LanguageId") == 0)
            {
                SoundManager.PlaySFX("DrawMatch");
                panelLabel2.text = "Its a Draw";
                panelLabel2.font = Englishfont;
                panelLabel2.fontSize = 25;
                panelLabel2.alignment = TextAnchor.MiddleCenter;
            }
            else if (PlayerPrefs.GetInt("LanguageId") == 1)
            {
                SoundManager.PlaySFX("DrawH");

                panelLabel2.text = "Çþæ ×ñ¿";
                panelLabel2.font = hindifont;
                panelLabel2.fontSize = 30;
                panelLabel2.alignment = TextAnchor.MiddleCenter;
            }
            if (PlayerPrefs.GetString("ChallengeType") == "Knockout")
            {
                retryko.SetActive(false);


            }
            else
    if (PlayerPrefs.GetString("ChallengeType") == "Series")
            {
                retryko.SetActive(false);

            }
            youwonLoose.GetComponent<Animator>().Play("Draw");

        }
        else
        {
            if (PlayerPrefs.GetInt("LanguageId") == 0)
            {
                SoundManager.PlaySFX("LooseE (" + UnityEngine.Random.Range(0, 1) + ")");
                // Loss margin is ChasingScore minus the score, e.g. target 61 (ChasingScore 60)
                // and 55 scored gives "You Loose By 5".
                panelLabel2.text = "You Loose By " + (PlayerPrefs.GetInt("ChasingScore") - totalscore2) + "Runs";
                panelLabel2.font = Englishfont;
                panelLabel2.fontSize = 25;
                panelLabel2.alignment = TextAnchor.MiddleCenter;
            }
            else if (PlayerPrefs.GetInt("LanguageId") == 1)
            {
                SoundManager.PlaySFX("LooseH (" + UnityEngine.Random.Range(0, 1) + ")");
                panelLabel2.text = "¥æÂ " + (PlayerPrefs.GetInt("ChasingScore") - totalscore2) + " ÚU‹â âð ãæÚU »°";
                panelLabel2.font = hindifont;
                panelLabel2.fontSize = 30;
                panelLabel2.alignment = TextAnchor.MiddleCenter;
            }
            if (PlayerPrefs.GetString("ChallengeType") == "Knockout")
            {
                retryko.SetActive(false);


            }
            else
    if (PlayerPrefs.GetString("ChallengeType") == "Series")
            {
                
                retryko.SetActive(false);

            }
            youwonLoose.GetComponent<Animator>().Play("Loose");
        }

    }

    public void doGo()
    {
        // HUD and back panel reset 1.2 s later through resetonGO.
        Invoke("resetonGO", 1.2f);
    }

    public void GameOver()
    {
        // Stops scaled time, which also holds Invoke and InvokeRepeating timers until a later call
        // sets the scale back to 1.
        Time.timeScale = 0.0f;
    }

    public void MusicToggleButton()
    {
        SoundManager.PlaySFX("ButtonPress");

        // The shown sprite decides the direction: ON switches to off and mutes, anything else
        // switches to on and unmutes.
        if (musicToggle.GetComponent<Image>().sprite == musicON)
        {
            musicToggle.GetComponent<Image>().sprite = musicOff;
            SoundManager.MuteMusic(true);

        }
        else
        {
            musicToggle.GetComponent<Image>().sprite = musicON;
            SoundManager.MuteMusic(false);
        }
    }

    public void SFXtoggle()
    {
        SoundManager.PlaySFX("ButtonPress");
        // Same sprite-based switch as the music toggle, for sound effects.
        if (sfxToggle.GetComponent<Image>().sprite == sfxON)
        {
            sfxToggle.GetComponent<Image>().sprite = sfxOff;
            SoundManager.MuteSFX(true);
        }
        else
        {
            sfxToggle.GetComponent<Image>().sprite = sfxON;
            SoundManager.MuteSFX(false);

        }

    }

    public void goback()
    {

        loadbannerdelayed();
        // Shows the back panel and the HUD variant used when returning to the summary.
        bbg.SetActive(true);
        HUD.GetComponent<Animator>().Play("HUDOFFB");



    }

    public void resetonGO()
    {
        // Hides the back panel and plays HUDOFF.
        HUD.GetComponent<Animator>().Play("HUDOFF");

        bbg.SetActive(false);

    }

    /// <summary>
    /// Clears the static counters and lists before a scene change, since the statics persist.
    /// </summary>
    public void resetlisttotal()
    {
        // Clears the over and wicket counters and both lists. totalscore, ballsCounter and the
        // other counters are reset by the next Start.
        currentOver = 0;
        balls = 0;
        wicketsOutNumber = 0;
        bowList.Clear();
        playerList.Clear();

    }

    public void ManagerDestroy() {

        // Destroys the object kept by DontDestroyOnLoad before a scene change.
        Debug.Log("#########################################- Script was destroyed - ######################################################");
        Destroy(gameObject);
    }
}
