/*
 * Drives the batsman character. It picks which batting controls to show from the saved game type
 * and mode, and keeps the chosen shot style as Animator bools. It turns keypad keys, on-screen
 * buttons and touch swipes into named animation states. The style setters loft, Hook and Defense
 * leave only one of the Loft, Hook and Defense bools true, and the shot methods read those bools
 * in that order to pick a clip, with Manager.righthandbatsman mirroring left and right directions.
 * Start fetches the Animator that every shot method uses and selects Hook as the default style.
 * The Super methods instead pick a clip from the tagged ball and its landing spot.
 */
using UnityEngine;
using UnityEngine.UI;

public class Batsman : MonoBehaviour {

    /// <summary>
    /// Animator on this same GameObject, fetched in Start. The style setters and shot methods write
    /// its Loft, Hook, Defense, Walk and ballactive parameters and play states on its base layer 0.
    /// </summary>
    Animator BM;

    public GameObject GameInputUI;
    /// <summary>
    /// Each entry must carry a SkinnedMeshRenderer, because Start reads it without a null check and
    /// retextures it with the batting team's kit.
    /// </summary>
    public GameObject[] actormeshrenderer;

    /// <summary>
    /// Def, Str and Lft are buttons with an Animator and an Image that work as a three-way
    /// selector. SDef, SStr and SLft are the highlight images that Defense, Hook and loft recolor.
    /// </summary>
    public GameObject Def, Str, Lft, SDef, SStr, SLft, swipeuipracticebtn;
    /// <summary>
    /// Update only turns swipes into shots while this toggle is on. In practice Real mode,
    /// swipetoggle copies swipeuipractice into it.
    /// </summary>
    public Toggle swipeui;
    public Toggle swipeuipractice;
    public static bool swipenow;
    public GameObject inputuipanel, Swipeuipanel, supermode, leftbtn, rightbtn, meter;
    #region Swipe Variabels for ball hiting
    /// <summary>
    /// Start position and start time of the touch that last began. All touches share them, so with
    /// two fingers down the later Began overwrites the earlier finger's values.
    /// </summary>
    private Vector2 fingerStartPos = Vector2.zero;
    private float fingerStartTime;
    /// <summary>
    /// Measured in screen pixels, since it is compared with the distance between two Touch.position
    /// values. Shorter movements are ignored like taps.
    /// </summary>
    private float minSwipeDist = 50.0f;
    /// <summary>
    /// In seconds. A touch held longer than this before release is not treated as a swipe.
    /// </summary>
    private float maxSwipeTime = 0.5f;

    /// <summary>
    /// Set at TouchPhase.Began and cleared at Canceled, so a cancelled touch cannot fire a shot
    /// when it ends.
    /// </summary>
    private bool isSwipe;
    #endregion


    #region
    /// <summary>
    /// Shows the meter, then sets which input panels and toggles are visible from the saved
    /// "gametype" and "GameMode" strings. Any other combination of values leaves the panels as they
    /// were placed in the scene.
    /// </summary>
    void Start () {

        meter.SetActive(true);
        #region gametype Qplay
        if (PlayerPrefs.GetString("gametype") == "Qplay")
        {
            // Super mode shows only the supermode panel and turns both swipe toggles off, so
            // Update ignores any swipes.
            if (PlayerPrefs.GetString("GameMode") == "Super")
            {
                supermode.SetActive(true);
                inputuipanel.SetActive(false);
                Swipeuipanel.SetActive(false);
                swipeuipracticebtn.SetActive(false);
                swipeui.isOn = false;
                swipeuipractice.isOn = false;
                leftbtn.SetActive(false); rightbtn.SetActive(false);
            }
            else if (PlayerPrefs.GetString("GameMode") == "Real")
            {
                // In Real quick play, swipe input is forced on and the practice toggle button is
                // hidden, so the swipe panel is the one that appears.
                leftbtn.SetActive(true); rightbtn.SetActive(true);
                supermode.SetActive(false);
                swipeuipracticebtn.SetActive(false);
                swipeuipractice.isOn = false;
                swipeui.isOn = true;
                if (swipeui.isOn)
                {
                    inputuipanel.SetActive(false);
                    Swipeuipanel.SetActive(true);
                }
                else if (!swipeui.isOn)
                {
                    inputuipanel.SetActive(true);
                    Swipeuipanel.SetActive(false);
                }
            }
        }
        #endregion
        #region gametype practice
        else if (PlayerPrefs.GetString("gametype") == "practice")
        {
            if (PlayerPrefs.GetString("GameMode") == "Super")
            {
                supermode.SetActive(true);
                inputuipanel.SetActive(false);
                Swipeuipanel.SetActive(false);
                swipeuipracticebtn.SetActive(false);
                swipeui.isOn = false;
                swipeuipractice.isOn = false;
                leftbtn.SetActive(false); rightbtn.SetActive(false);
            }
            else if (PlayerPrefs.GetString("GameMode") == "Real")
            {
                // Practice in Real mode matches quick play but also shows the practice toggle
                // button. Through swipetoggle, the player can then switch to button input.
                leftbtn.SetActive(true); rightbtn.SetActive(true);
                supermode.SetActive(false);
                swipeuipracticebtn.SetActive(true);
                swipeuipractice.isOn = true;
                swipeui.isOn = true;
                if (swipeui.isOn)
                {
                    inputuipanel.SetActive(false);
                    Swipeuipanel.SetActive(true);
                }
                else if (!swipeui.isOn)
                {
                    inputuipanel.SetActive(true);
                    Swipeuipanel.SetActive(false);
                }
            }
        }
        #endregion
        
        // The texture name is built from the batting team index plus one: battingteamno 0 loads
        // "Bat_tex_1". If Resources holds no such Texture2D, the as-cast gives null.
        // Renderer.material gives each renderer its own material instance, so the shared material
        // asset is not changed.
        for (int i = 0; i < actormeshrenderer.Length; i++)
        {
            actormeshrenderer[i].GetComponent<SkinnedMeshRenderer>().material.mainTexture = Resources.Load("Bat_tex_" + (Manager.battingteamno + 1)) as Texture2D;
        }
        // BM must be assigned before Hook runs, because Hook writes Animator parameters. Calling
        // Hook here makes hook the default style at spawn and also plays the click sound.
        BM = GetComponent<Animator>();
        Hook();
    }
    /// <summary>
    /// Opens the Lft button and closes Def or Str if either is open, so at most one of the three
    /// shows as selected. It changes only the UI and sets no Animator bools. Colors keep alpha 190
    /// in both the open and idle looks.
    /// </summary>
    public void lft_action()
    {
        SoundManager.PlaySFX("click");
        Lft.GetComponent<Animator>().Play("LOpen", 0);
        Lft.GetComponent<Image>().color = new Color32(54, 48, 212, 190);
        // The other button is reset only when its animator is in its open state, so an idle button
        // is not replayed.
        if (Def.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("DOpen"))
        {
            Def.GetComponent<Animator>().Play("DIdle", 0);
            Def.GetComponent<Image>().color = new Color32(255, 255, 255, 190);
        }

        if (Str.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("SOpen"))
        {
            Str.GetComponent<Animator>().Play("SIdle", 0);
            Str.GetComponent<Image>().color = new Color32(255, 255, 255, 190);
        }
    }

    /// <summary>
    /// Same pattern as lft_action for the Def button, opened in green.
    /// </summary>
    public void def_action()
    {
        SoundManager.PlaySFX("click");
        Def.GetComponent<Animator>().Play("DOpen", 0);
        Def.GetComponent<Image>().color = new Color32(29, 188, 0, 190);
        if (Lft.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("LOpen"))
        {
            Lft.GetComponent<Animator>().Play("LIdle", 0);
            Lft.GetComponent<Image>().color = new Color32(255, 255, 255, 190);
        }

        if (Str.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("SOpen"))
        {
            Str.GetComponent<Animator>().Play("SIdle", 0);
            Str.GetComponent<Image>().color = new Color32(255, 255, 255, 190);
        }
    }

    /// <summary>
    /// Same pattern as lft_action for the Str button, opened in red.
    /// </summary>
    public void str_action()
    {
        SoundManager.PlaySFX("click");
        Str.GetComponent<Animator>().Play("SOpen", 0);
        Str.GetComponent<Image>().color = new Color32(227, 3, 3, 190);
        if (Def.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("DOpen"))
        {
            Def.GetComponent<Animator>().Play("DIdle", 0);
            Def.GetComponent<Image>().color = new Color32(255, 255, 255, 190);
        }

        if (Lft.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("LOpen"))
        {
            Lft.GetComponent<Animator>().Play("LIdle", 0);
            Lft.GetComponent<Image>().color = new Color32(255, 255, 255, 190);
        }
    }

    /// <summary>
    /// Selects the loft style. It highlights SLft in blue, whitens the other two images and makes
    /// Loft the only true style bool. It also clears Walk.
    /// </summary>
    public void loft()
    {
        SoundManager.PlaySFX("click");
        SLft.GetComponent<Image>().color = new Color32(54, 48, 212, 190);
        SStr.GetComponent<Image>().color = new Color32(255, 255, 255, 190);
        SDef.GetComponent<Image>().color = new Color32(255, 255, 255, 190);
        // Every shot method tests Loft before Hook before Defense, so keeping only one of them
        // true decides which clip set plays.
        BM.SetBool("Loft", true);
        BM.SetBool("Hook", false);
        BM.SetBool("Defense", false);
        BM.SetBool("Walk", false);
    }

    /// <summary>
    /// Selects the hook style, highlighting SStr in red. Start calls it once as the default.
    /// </summary>
    public void Hook()
    {
        SoundManager.PlaySFX("click");
        SStr.GetComponent<Image>().color = new Color32(227, 3, 3, 190);
        SLft.GetComponent<Image>().color = new Color32(255, 255, 255, 190);
        SDef.GetComponent<Image>().color = new Color32(255, 255, 255, 190);
        BM.SetBool("Loft", false);
        BM.SetBool("Hook", true);
        BM.SetBool("Defense", false);
        BM.SetBool("Walk", false);
    }

    /// <summary>
    /// Selects the defense style, highlighting SDef in green, and makes Defense the only true style
    /// bool.
    /// </summary>
    public void Defense()
    {
        SoundManager.PlaySFX("click");
        SDef.GetComponent<Image>().color = new Color32(29, 188, 0, 190);
        SStr.GetComponent<Image>().color = new Color32(255, 255, 255, 190);
        SLft.GetComponent<Image>().color = new Color32(255, 255, 255, 190);
        BM.SetBool("Loft", false);
        BM.SetBool("Hook", false);
        BM.SetBool("Defense", true);
        BM.SetBool("Walk", false);
    }

    /// <summary>
    /// Steps the batsman 0.3 along +z while z is at most 3.6. From z 3.6 it moves to 3.9, and the
    /// next press moves nothing. Walk is set true first and cleared only when a step happens, so a
    /// press at the limit leaves Walk true until a style setter clears it.
    /// </summary>
    public void RightMove()
    {
        SoundManager.PlaySFX("click");
        BM.SetBool("Walk", true);
        if (transform.position.z <= 3.6f)
        {
            transform.position += new Vector3(0, 0, 0.3f);
            BM.SetBool("Walk", false);
        }

    }

    /// <summary>
    /// Mirror of RightMove. It steps 0.3 along −z while z is at least 0.8, so a press at 0.8 moves
    /// to 0.5 and later presses only set Walk true.
    /// </summary>
    public void LeftMove()
    {
        SoundManager.PlaySFX("click");
        BM.SetBool("Walk", true);
        if (transform.position.z >= 0.8f)
        {
            transform.position += new Vector3(0, 0, -0.3f);
            BM.SetBool("Walk", false);
        }
    }

    /// <summary>
    /// Re-applies panel visibility after a toggle change, using the current toggle states instead
    /// of forcing them as Start does. In practice Real mode the practice toggle is the source and
    /// swipeui is set to match, because Update reads only swipeui when deciding whether swipes hit.
    /// </summary>
    public void swipetoggle()
    {
        #region gametype Qplay
        if (PlayerPrefs.GetString("gametype") == "Qplay")
        {
            if (PlayerPrefs.GetString("GameMode") == "Super")
            {
                // Super mode keeps both manual panels hidden whatever the toggles say.
                supermode.SetActive(true);
                inputuipanel.SetActive(false);
                Swipeuipanel.SetActive(false);
            }
            else if (PlayerPrefs.GetString("GameMode") == "Real")
            {
                supermode.SetActive(false);
                if (swipeui.isOn)
                {
                    inputuipanel.SetActive(false);
                    Swipeuipanel.SetActive(true);
                }
                else if (!swipeui.isOn)
                {
                    inputuipanel.SetActive(true);
                    Swipeuipanel.SetActive(false);
                }
            }
        }
        #endregion
        #region gametype practice
        else if (PlayerPrefs.GetString("gametype") == "practice")
        {
            if (PlayerPrefs.GetString("GameMode") == "Super")
            {
                supermode.SetActive(true);
                inputuipanel.SetActive(false);
                Swipeuipanel.SetActive(false);
            }
            else if (PlayerPrefs.GetString("GameMode") == "Real")
            {
                supermode.SetActive(false);
                if (swipeuipractice.isOn)
                {
                    swipeui.isOn = true;
                    inputuipanel.SetActive(false);
                    Swipeuipanel.SetActive(true);
                }
                else if (!swipeuipractice.isOn)
                {
                    swipeui.isOn = false;
                    inputuipanel.SetActive(true);
                    Swipeuipanel.SetActive(false);
                }
            }
        }
        #endregion
    }
    #endregion

    #region mobile input controls
    /// <summary>
    /// Each frame, maps keypad and arrow keys to shots and moves, then scans touches for swipes.
    /// Keys and touches are handled independently, so both can fire in the same frame.
    /// </summary>
    void Update()
    {
        #region keyboard controls
        // Keypad 1, 3, 4, 5 and 6 call the matching btn_ methods, which mirror directions for
        // left-handed batsmen. Keypad 2 and 8 are handled inline below.
        if (Input.GetKeyDown(KeyCode.Keypad1))
        {
            btn_1();
        }
        if (Input.GetKeyDown(KeyCode.Keypad3))
        {
            btn_3();
        }
        if (Input.GetKeyDown(KeyCode.Keypad4))
        {
            btn_4();
        }
        if (Input.GetKeyDown(KeyCode.Keypad5))
        {
            btn_5();
        }
        if (Input.GetKeyDown(KeyCode.Keypad6))
        {
            btn_6();
        }
        if (Input.GetKeyDown(KeyCode.Keypad2))
        {
            // The swing sound plays even when the current style has no clip for this key. Keypad2
            // with Loft or Defense selected gives only the sound.
            SoundManager.PlaySFX("swing");
            if (BM.GetBool("Loft"))
            {
            }
            else if (BM.GetBool("Hook"))
            {
                // With int bounds, Random.Range excludes the upper bound, so Random.Range(1, 2)
                // returns 1 and the state played is "sweep_1". The same holds for every name in
                // this file built from "_" + Random.Range(1, 2).
                BM.Play("sweep_" + Random.Range(1, 2).ToString(), 0);
            }
            else if (BM.GetBool("Defense"))
            {
            }
        }
        if (Input.GetKeyDown(KeyCode.Keypad8))
        {
            SoundManager.PlaySFX("swing");
            if (BM.GetBool("Loft"))
            {
            }
            else if (BM.GetBool("Hook"))
            {
                // In hook style, Keypad8 picks by distance to the tagged Ballspot. Farther than 4
                // units plays Hook_8_1, within 4 plays sweep_1, and with no Ballspot at all it
                // plays Hook_8_1. The distance compares the localPosition values of the two
                // objects.
                if (GameObject.FindGameObjectWithTag("Ballspot") != null)
                {
                    if (Vector3.Distance(transform.localPosition, GameObject.FindGameObjectWithTag("Ballspot").transform.localPosition) > 4)
                    {
                        BM.Play("Hook_8_" + Random.Range(1, 2).ToString(), 0);
                    }
                    else
                    {
                        BM.Play("sweep_" + Random.Range(1, 2).ToString(), 0);
                    }
                }
                else
                {
                    BM.Play("Hook_8_" + Random.Range(1, 2).ToString(), 0);
                }
            }
            else if (BM.GetBool("Defense"))
            {
                BM.Play("Defense_8", 0);
            }
        }
        // Arrow keys step the batsman through LeftMove and RightMove, so the same z limits apply.
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            LeftMove();
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            RightMove();
        }
        #endregion

        // Each touch's Began records a start, and its Ended measures elapsed time and
        // straight-line distance. The Moved and Stationary phases are not handled.
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        isSwipe = true;
                        fingerStartTime = Time.time;
                        fingerStartPos = touch.position;
                        break;

                    case TouchPhase.Canceled:
                        isSwipe = false;
                        break;

                    case TouchPhase.Ended:
                        // A touch from (100, 100) to (400, 150) released after 0.3 s gives a
                        // distance of about 304. That is over 50 pixels and under 0.5 s, so it
                        // counts as a swipe.
                        float gestureTime = Time.time - fingerStartTime;
                        float gestureDist = (touch.position - fingerStartPos).magnitude;

                        if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist)
                        {
                            Vector2 direction = touch.position - fingerStartPos;
                            Vector2 swipeType = Vector2.zero;

                            // The larger axis wins. In the example |x| 300 beats |y| 50, so
                            // swipeType becomes (1, 0), a right swipe. A tie between the axes goes
                            // to the vertical branch.
                            if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
                            {
                                swipeType = Vector2.right * Mathf.Sign(direction.x);
                            }
                            else
                            {
                                swipeType = Vector2.up * Mathf.Sign(direction.y);
                            }

                            // Shots fire only while swipe input is on. The right-handed and
                            // left-handed branches differ only in how horizontal directions are
                            // mirrored.
                            if (swipeui.isOn && Manager.righthandbatsman)
                            {
                                SoundManager.PlaySFX("swing");
                                // For a right-handed batsman, a rightward hook swipe plays
                                // Hook_6_1 under 400 pixels and Hook_3_1 at 400 or more. A
                                // leftward one plays Hook_4_1 or Hook_1_1. Loft plays Loft_6 or
                                // Loft_4_1 whatever the length, and defense has no sideways clip.
                                if (swipeType.x != 0 )
                                {
                                    if (swipeType.x > 0)
                                    {
                                        if (gestureDist < 400)
                                        {
                                            if (BM.GetBool("Loft"))
                                            {
                                                BM.Play("Loft_6", 0);
                                            }
                                            else if (BM.GetBool("Hook"))
                                            {
                                                BM.Play("Hook_6_" + Random.Range(1, 2).ToString(), 0);
                                            }
                                            else if (BM.GetBool("Defense"))
                                            {
                                            }
                                        }
                                        else
                                        {
                                            if (BM.GetBool("Loft"))
                                            {
                                                BM.Play("Loft_6", 0);
                                            }
                                            else if (BM.GetBool("Hook"))
                                            {
                                                BM.Play("Hook_3_" + Random.Range(1, 2).ToString(), 0);
                                            }
                                            else if (BM.GetBool("Defense"))
                                            {
                                            }
                                        }
                                        // swipefalse is called by name, so renaming the method
                                        // breaks these Invoke calls without any compile error.
                                        Invoke("swipefalse", 0.5f);
                                    }
                                    else
                                    {
                                        if (gestureDist < 400)
                                        {
                                            if (BM.GetBool("Loft"))
                                            {
                                                BM.Play("Loft_4_" + Random.Range(1, 2).ToString(), 0);
                                            }
                                            else if (BM.GetBool("Hook"))
                                            {
                                                BM.Play("Hook_4_" + Random.Range(1, 2).ToString(), 0);
                                            }
                                            else if (BM.GetBool("Defense"))
                                            {
                                            }
                                        }
                                        else
                                        {
                                            if (BM.GetBool("Loft"))
                                            {
                                                BM.Play("Loft_4_" + Random.Range(1, 2).ToString(), 0);
                                            }
                                            else if (BM.GetBool("Hook"))
                                            {
                                                BM.Play("Hook_1_" + Random.Range(1, 2).ToString(), 0);
                                            }
                                            else if (BM.GetBool("Defense"))
                                            {
                                            }
                                        
                                        }
                                        // Meter.speed is reset half a second after the shot, so the
                                        // meter stays readable during the swing.
                                        Invoke("swipefalse", 0.5f);
                                    }
                                }
                                // Upward swipes longer than 400 pixels use the 8 clips, and
                                // shorter ones use the 5 clips. A swipe of exactly 400 counts as
                                // short here but as long in the horizontal branch. Loft plays
                                // Loft_5 either way, and hook uses the Ballspot distance rule from
                                // Keypad8. Downward swipes reach the empty else and play no clip,
                                // though the swing sound has already played.
                                if (swipeType.y != 0 && swipeType.y > 0)
                                {
                                    if (gestureDist > 400)
                                    {
                                        if (BM.GetBool("Loft"))
                                        {
                                            BM.Play("Loft_5", 0);
                                        }
                                        else if (BM.GetBool("Hook"))
                                        {
                                            if (GameObject.FindGameObjectWithTag("Ballspot") != null)
                                            {
                                                if (Vector3.Distance(transform.localPosition, GameObject.FindGameObjectWithTag("Ballspot").transform.localPosition) > 4)
                                                {
                                                    BM.Play("Hook_8_" + Random.Range(1, 2).ToString(), 0);
                                                }
                                                else
                                                {
                                                    BM.Play("sweep_" + Random.Range(1, 2).ToString(), 0);
                                                }
                                            }
                                            else
                                            {
                                                BM.Play("Hook_8_" + Random.Range(1, 2).ToString(), 0);
                                            }
                                        }
                                        else if (BM.GetBool("Defense"))
                                        {
                                            BM.Play("Defense_8", 0);
                                        }
                                    }
                                    else
                                    {
                                        if (BM.GetBool("Loft"))
                                        {
                                            BM.Play("Loft_5", 0);
                                        }
                                        else if (BM.GetBool("Hook"))
                                        {
                                            if (GameObject.FindGameObjectWithTag("Ballspot") != null)
                                            {
                                                if (Vector3.Distance(transform.localPosition, GameObject.FindGameObjectWithTag("Ballspot").transform.localPosition) > 4)
                                                {
                                                    BM.Play("Hook_8_" + Random.Range(1, 2).ToString(), 0);
                                                }
                                                else
                                                {
                                                    BM.Play("sweep_" + Random.Range(1, 2).ToString(), 0);
                                                }
                                            }
                                            else
                                            {
                                                BM.Play("Hook_8_" + Random.Range(1, 2).ToString(), 0);
                                            }
                                        }
                                        else if (BM.GetBool("Defense"))
                                        {
                                            BM.Play("Defense_5", 0);
                                        }
                                    }
                                    Invoke("swipefalse", 0.5f);
                                }
                                else
                                {
                                }
                            }
                            else if (swipeui.isOn && !Manager.righthandbatsman)
                            {
                                // Left-handed mirror of the branch above: rightward swipes give
                                // the 4 and 1 hooks, and leftward swipes give the 6 and 3 hooks.
                                // Vertical handling is the same.
                                SoundManager.PlaySFX("swing");
                                if (swipeType.x != 0)
                                {
                                    if (swipeType.x > 0)
                                    {
                                        if (gestureDist < 400)
                                        {
                                            if (BM.GetBool("Loft"))
                                            {
                                                BM.Play("Loft_4_" + Random.Range(1, 2).ToString(), 0);
                                            }
                                            else if (BM.GetBool("Hook"))
                                            {
                                                BM.Play("Hook_4_" + Random.Range(1, 2).ToString(), 0);
                                            }
                                            else if (BM.GetBool("Defense"))
                                            {
                                            }
                                        }
                                        else
                                        {
                                            if (BM.GetBool("Loft"))
                                            {
                                                BM.Play("Loft_4_" + Random.Range(1, 2).ToString(), 0);
                                            }
                                            else if (BM.GetBool("Hook"))
                                            {
                                                BM.Play("Hook_1_" + Random.Range(1, 2).ToString(), 0);
                                            }
                                            else if (BM.GetBool("Defense"))
                                            {
                                            }
                                        }
                                        Invoke("swipefalse", 0.5f);
                                    }
                                    else
                                    {
                                        if (gestureDist < 400)
                                        {
                                            if (BM.GetBool("Loft"))
                                            {
                                                BM.Play("Loft_6", 0);
                                            }
                                            else if (BM.GetBool("Hook"))
                                            {
                                                BM.Play("Hook_6_" + Random.Range(1, 2).ToString(), 0);
                                            }
                                            else if (BM.GetBool("Defense"))
                                            {
                                            }
                                        }
                                        else
                                        {
                                            if (BM.GetBool("Loft"))
                                            {
                                                BM.Play("Loft_6", 0);
                                            }
                                            else if (BM.GetBool("Hook"))
                                            {
                                                BM.Play("Hook_3_" + Random.Range(1, 2).ToString(), 0);
                                            }
                                            else if (BM.GetBool("Defense"))
                                            {
                                            }
                                        }
                                        Invoke("swipefalse", 0.5f);
                                    }
                                }
                                // Same upward handling as the right-handed branch, since straight
                                // shots need no mirroring.
                                if (swipeType.y != 0 && swipeType.y > 0)
                                {
                                    if (gestureDist > 400)
                                    {
                                        if (BM.GetBool("Loft"))
                                        {
                                            BM.Play("Loft_5", 0);
                                        }
                                        else if (BM.GetBool("Hook"))
                                        {
                                            if (GameObject.FindGameObjectWithTag("Ballspot") != null)
                                            {
                                                if (Vector3.Distance(transform.localPosition, GameObject.FindGameObjectWithTag("Ballspot").transform.localPosition) > 4)
                                                {
                                                    BM.Play("Hook_8_" + Random.Range(1, 2).ToString(), 0);
                                                }
                                                else
                                                {
                                                    BM.Play("sweep_" + Random.Range(1, 2).ToString(), 0);
                                                }
                                            }
                                            else
                                            {
                                                BM.Play("Hook_8_" + Random.Range(1, 2).ToString(), 0);
                                            }
                                        }
                                        else if (BM.GetBool("Defense"))
                                        {
                                            BM.Play("Defense_8", 0);
                                        }
                                    }
                                    else
                                    {
                                        if (BM.GetBool("Loft"))
                                        {
                                            BM.Play("Loft_5", 0);
                                        }
                                        else if (BM.GetBool("Hook"))
                                        {
                                            if (GameObject.FindGameObjectWithTag("Ballspot") != null)
                                            {
                                                if (Vector3.Distance(transform.localPosition, GameObject.FindGameObjectWithTag("Ballspot").transform.localPosition) > 4)
                                                {
                                                    BM.Play("Hook_8_" + Random.Range(1, 2).ToString(), 0);
                                                }
                                                else
                                                {
                                                    BM.Play("sweep_" + Random.Range(1, 2).ToString(), 0);
                                                }
                                            }
                                            else
                                            {
                                                BM.Play("Hook_8_" + Random.Range(1, 2).ToString(), 0);
                                            }
                                        }
                                        else if (BM.GetBool("Defense"))
                                        {
                                            BM.Play("Defense_5", 0);
                                        }
                                    }
                                    Invoke("swipefalse", 0.5f);
                                }
                                else
                                {
                                }
                            }
                        }
                        else
                        {
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Sets the static Meter.speed to zero. The code here reaches it only through Invoke, 0.5 s
    /// after a swipe shot.
    /// </summary>
    public void swipefalse()
    {
        Meter.speed = 0;
    }

    /// <summary>
    /// Super-mode shot picker. It turns the tutorial off through Manager and plays the swing sound.
    /// It then picks a clip from the tagged RBall and Ballspot rather than from the style bools,
    /// and sets ballactive to record whether a ball was found.
    /// </summary>
    public void SuperLeft()
    {
        Manager.Instance.tutoff();
        SoundManager.PlaySFX("swing");
        // Each FindGameObjectWithTag call searches the scene again, so one press can run several
        // searches for the same tags.
        if (GameObject.FindGameObjectWithTag("RBall") != null)
        {
            BM.SetBool("ballactive", true);
            if (GameObject.FindGameObjectWithTag("RBall").activeInHierarchy)
            {
                if (GameObject.FindGameObjectWithTag("Ballspot") != null)
                {
                    // When the Ballspot is more than 4 units away, z below 2.1 plays Hook_8_1 and
                    // z above 2.1 picks by handedness and bounciness. A z of exactly 2.1 matches
                    // neither branch and plays nothing. Within 4 units it plays sweep_1.
                    if (Vector3.Distance(transform.localPosition, GameObject.FindGameObjectWithTag("Ballspot").transform.localPosition) > 4)
                    {
                        if (GameObject.FindGameObjectWithTag("Ballspot").transform.localPosition.z < 2.1f)
                        {
                            BM.Play("Hook_8_" + Random.Range(1, 2).ToString(), 0);
                        }
                        else if (GameObject.FindGameObjectWithTag("Ballspot").transform.localPosition.z > 2.1f)
                        {
                            if (Manager.righthandbatsman)
                            {
                                // The bounciness of the ball's collider material splits the shot.
                                // Below 0.9, a right-handed batsman plays Hook_4_1, and at 0.9 or
                                // above Hook_1_1. A left-handed batsman uses Hook_6_1 and
                                // Hook_3_1. RBall must have a SphereCollider with a material
                                // assigned.
                                if (GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.bounciness < 0.9f)
                                {
                                    BM.Play("Hook_4_" + Random.Range(1, 2).ToString(), 0);
                                }
                                else
                                {
                                    BM.Play("Hook_1_" + Random.Range(1, 2).ToString(), 0);
                                }
                            }
                            else
                            {
                                if (GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.bounciness < 0.9f)
                                {
                                    BM.Play("Hook_6_" + Random.Range(1, 2).ToString(), 0);
                                }
                                else
                                {
                                    BM.Play("Hook_3_" + Random.Range(1, 2).ToString(), 0);
                                }
                            }
                        }
                    }
                    else
                    {
                        BM.Play("sweep_" + Random.Range(1, 2).ToString(), 0);
                    }
                }
                else
                {
                    // With no Ballspot, the same handedness and bounciness choice is made
                    // directly, with no distance check.
                    if (Manager.righthandbatsman)
                    {
                        if (GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.bounciness < 0.9f)
                        {
                            BM.Play("Hook_4_" + Random.Range(1, 2).ToString(), 0);
                        }
                        else
                        {
                            BM.Play("Hook_1_" + Random.Range(1, 2).ToString(), 0);
                        }
                    }
                    else
                    {
                        if (GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.bounciness < 0.9f)
                        {
                            BM.Play("Hook_6_" + Random.Range(1, 2).ToString(), 0);
                        }
                        else
                        {
                            BM.Play("Hook_3_" + Random.Range(1, 2).ToString(), 0);
                        }
                    }
                }
            }
        }
        else
        {
            // With no ball the batsman still swings: Hook_1_1 for right-handed and Hook_3_1 for
            // left-handed.
            BM.SetBool("ballactive", false);
            if (Manager.righthandbatsman)
            {
                BM.Play("Hook_1_" + Random.Range(1, 2).ToString(), 0);
            }
            else
            {
                BM.Play("Hook_3_" + Random.Range(1, 2).ToString(), 0);
            }
        }
    }

    /// <summary>
    /// Same decision tree as SuperLeft with directions mirrored. Right-handed picks Hook_6_1 or
    /// Hook_3_1, and left-handed picks Hook_4_1 or Hook_1_1. The no-ball swing is Hook_3_1 for
    /// right-handed and Hook_1_1 for left-handed.
    /// </summary>
    public void SuperRight()
    {
        Manager.Instance.tutoff();
        SoundManager.PlaySFX("swing");
        #region checking for ball to hit
        if (GameObject.FindGameObjectWithTag("RBall") != null)
        {
            BM.SetBool("ballactive", true);
            if (GameObject.FindGameObjectWithTag("RBall").activeInHierarchy)
            {
                if (GameObject.FindGameObjectWithTag("Ballspot") != null)
                {
                    if (Vector3.Distance(transform.localPosition, GameObject.FindGameObjectWithTag("Ballspot").transform.localPosition) > 4)
                    {
                        // As in SuperLeft, a Ballspot z of exactly 2.1 matches neither this branch
                        // nor the next, so nothing plays.
                        if (GameObject.FindGameObjectWithTag("Ballspot").transform.localPosition.z < 2.1f)
                        {
                            BM.Play("Hook_8_" + Random.Range(1, 2).ToString(), 0);
                        }
                        else if (GameObject.FindGameObjectWithTag("Ballspot").transform.localPosition.z > 2.1f)
                        {
                            if (Manager.righthandbatsman)
                            {
                                if (GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.bounciness < 0.9f)
                                {
                                    BM.Play("Hook_6_" + Random.Range(1, 2).ToString(), 0);
                                }
                                else
                                {
                                    BM.Play("Hook_3_" + Random.Range(1, 2).ToString(), 0);
                                }
                            }
                            else
                            {
                                if (GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.bounciness < 0.9f)
                                {
                                    BM.Play("Hook_4_" + Random.Range(1, 2).ToString(), 0);
                                }
                                else
                                {
                                    BM.Play("Hook_1_" + Random.Range(1, 2).ToString(), 0);
                                }
                            }
                        }
                    }
                    else
                    {
                        BM.Play("sweep_" + Random.Range(1, 2).ToString(), 0);
                    }
                }
                else
                {
                    if (Manager.righthandbatsman)
                    {
                        if (GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.bounciness < 0.9f)
                        {
                            BM.Play("Hook_6_" + Random.Range(1, 2).ToString(), 0);
                        }
                        else
                        {
                            BM.Play("Hook_3_" + Random.Range(1, 2).ToString(), 0);
                        }
                    }
                    else
                    {
                        if (GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.bounciness < 0.9f)
                        {
                            BM.Play("Hook_4_" + Random.Range(1, 2).ToString(), 0);
                        }
                        else
                        {
                            BM.Play("Hook_1_" + Random.Range(1, 2).ToString(), 0);
                        }
                    }
                }
            }
        }
        else
        {
            BM.SetBool("ballactive", false);
            if (Manager.righthandbatsman)
            {
                BM.Play("Hook_3_" + Random.Range(1, 2).ToString(), 0);
            }
            else
            {
                BM.Play("Hook_1_" + Random.Range(1, 2).ToString(), 0);
            }
        }
        #endregion
    }

    /// <summary>
    /// Only the hook style has a clip here. Right-handed plays Hook_1_1 and left-handed the
    /// mirrored Hook_3_1. Other styles get only the swing sound.
    /// </summary>
    public void btn_1()
    {
        SoundManager.PlaySFX("swing");
        if (Manager.righthandbatsman)
        {
            if (BM.GetBool("Loft"))
            {
            }
            else if (BM.GetBool("Hook"))
            {
                BM.Play("Hook_1_" + Random.Range(1, 2).ToString(), 0);
            }
            else if (BM.GetBool("Defense"))
            {
            }
        }
        else
        {
            if (BM.GetBool("Loft"))
            {
            }
            else if (BM.GetBool("Hook"))
            {
                BM.Play("Hook_3_" + Random.Range(1, 2).ToString(), 0);
            }
            else if (BM.GetBool("Defense"))
            {
            }
        }
    }

    /// <summary>
    /// Mirror of btn_1: right-handed plays Hook_3_1, and left-handed plays Hook_1_1.
    /// </summary>
    public void btn_3()
    {
        SoundManager.PlaySFX("swing");
        if (Manager.righthandbatsman)
        {
            if (BM.GetBool("Loft"))
            {
            }
            else if (BM.GetBool("Hook"))
            {
                BM.Play("Hook_3_" + Random.Range(1, 2).ToString(), 0);
            }
            else if (BM.GetBool("Defense"))
            {
            }
        }
        else
        {
            if (BM.GetBool("Loft"))
            {
            }
            else if (BM.GetBool("Hook"))
            {
                BM.Play("Hook_1_" + Random.Range(1, 2).ToString(), 0);
            }
            else if (BM.GetBool("Defense"))
            {
            }
        }
    }

    /// <summary>
    /// Right-handed plays Loft_4_1 or Hook_4_1. Left-handed mirrors to Loft_6 or Hook_6_1. Defense
    /// has no clip for this direction.
    /// </summary>
    public void btn_4()
    {
        SoundManager.PlaySFX("swing");
        if (Manager.righthandbatsman)
        {
            if (BM.GetBool("Loft"))
            {
                BM.Play("Loft_4_" + Random.Range(1, 2).ToString(), 0);
            }
            else if (BM.GetBool("Hook"))
            {
                BM.Play("Hook_4_" + Random.Range(1, 2).ToString(), 0);
            }
            else if (BM.GetBool("Defense"))
            {
            }
        }
        else
        {
            if (BM.GetBool("Loft"))
            {
                BM.Play("Loft_6", 0);
            }
            else if (BM.GetBool("Hook"))
            {
                BM.Play("Hook_6_" + Random.Range(1, 2).ToString(), 0);
            }
            else if (BM.GetBool("Defense"))
            {
            }
        }
    }

    /// <summary>
    /// Has no handedness branch. Loft plays Loft_5, defense plays Defense_5, and hook has no clip.
    /// </summary>
    public void btn_5()
    {
        SoundManager.PlaySFX("swing");
        if (BM.GetBool("Loft"))
        {
            BM.Play("Loft_5", 0);
        }
        else if (BM.GetBool("Hook"))
        {
        }
        else if (BM.GetBool("Defense"))
        {
            BM.Play("Defense_5", 0);
        }
    }

    /// <summary>
    /// Mirror of btn_4: right-handed plays Loft_6 or Hook_6_1, and left-handed plays Loft_4_1 or
    /// Hook_4_1.
    /// </summary>
    public void btn_6()
    {
        SoundManager.PlaySFX("swing");
        if (Manager.righthandbatsman)
        {
            if (BM.GetBool("Loft"))
            {
                BM.Play("Loft_6", 0);
            }
            else if (BM.GetBool("Hook"))
            {
                BM.Play("Hook_6_" + Random.Range(1, 2).ToString(), 0);
            }
            else if (BM.GetBool("Defense"))
            {
            }
        }
        else
        {
            if (BM.GetBool("Loft"))
            {
                BM.Play("Loft_4_" + Random.Range(1, 2).ToString(), 0);
            }
            else if (BM.GetBool("Hook"))
            {
                BM.Play("Hook_4_" + Random.Range(1, 2).ToString(), 0);
            }
            else if (BM.GetBool("Defense"))
            {
            }
        }

    }

    /// <summary>
    /// Plays Hook_8_1 or Defense_8, with no handedness branch. Unlike the Keypad8 handling in
    /// Update, it does not check the Ballspot distance, so it never switches to a sweep.
    /// </summary>
    public void btn_8()
    {
        SoundManager.PlaySFX("swing");
        if (BM.GetBool("Loft"))
        {
        }
        else if (BM.GetBool("Hook"))
        {
            BM.Play("Hook_8_" + Random.Range(1, 2).ToString(), 0);
        }
        else if (BM.GetBool("Defense"))
        {
            BM.Play("Defense_8", 0);
        }
    }
    #endregion
}
