/*
 * Runs one delivered ball in a cricket batting game, from spawn until its result is scored. Start
 * resets the physics materials, the on-screen meter and the batsman animator, then schedules a 12
 * s fallback settle and a repeating speed check. OnCollisionEnter sorts each contact by tag. Pads,
 * body and fielders deaden the ball and end the delivery. Bat contacts push it with a force chosen
 * from the batsman's current animation state, and boundary tags award four or six. killthis runs
 * after the delay each branch schedules and scores runs from the last surface entered (hitnow) and
 * the last surface left (lasthit); most ending paths go through death, which removes the ball and
 * hands control back to Manager.
 */
using System;
using System.Text;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Advertisements;


public class RealBall : MonoBehaviour
{

    /// <summary>
    /// BatsMan is cached in Start for the collision handlers. dballPrefab is loaded from Resources
    /// in Start, and newDball holds the copy spawned after pad, body or practice-fence contacts.
    /// </summary>
    GameObject BatsMan,dballPrefab, newDball;
    /// <summary>
    /// Set true by a Bat or BatR contact and cleared in Start and death. Boundary scoring needs it,
    /// and a BatR contact that finds it already true only schedules a settle.
    /// </summary>
    public static bool hitdone;
    /// <summary>
    /// lasthit is written on collision exit and hitnow on collision entry. Both are static, so
    /// other scripts see the current ball's values.
    /// </summary>
    public static string lasthit, hitnow, FH, SH, TH, FrH;
    public static float Hookpower,Loftpower;

    /// <summary>
    /// Over summary text (tag T2): death appends each result to it, and Start clears it when
    /// thisballcount is 1.
    /// </summary>
    Text ovrtext;
    GameObject Scorefx;
    /// <summary>
    /// Read here but never changed in this class: 1 clears the over text in Start, and 6 triggers
    /// the bowler handover in checkballno.
    /// </summary>
    public static int thisballcount;
    GameObject lasthitdisplay , pausebtnImage,panelLabel2,overtextelement, Mcam;
    /// <summary>
    /// Copied from transform.position every frame so other scripts can read the ball's position
    /// without a reference to it.
    /// </summary>
    public static Vector3 posball;
    /// <summary>
    /// Lazy accessor that searches the scene for the first RealBall and caches it. If the cached
    /// object is destroyed, Unity's overloaded null check makes the next access search again.
    /// </summary>
    public static RealBall Instance
    {
        get
        {
            if (maininstance == null)
            {
                maininstance = FindObjectOfType<RealBall>();
            }

            return maininstance;
        }
    }
   
    /// <summary>
    /// The ball starts light (drag 0, mass 2) and bouncy (0.8). Collision branches later make it
    /// heavier (drag 4, mass 6) to deaden it. Calling Invoke again does not cancel an earlier one,
    /// so this 12 s killthis stays queued alongside any later ones.
    /// </summary>
    void Start()
    {

        GameObject.FindGameObjectWithTag("Batsman").GetComponent<Animator>().SetBool("ballactive", true);
        Manager.ballin = true;
        GetComponent<Rigidbody>().drag = 0;
        GetComponent<Rigidbody>().mass = 2 ;
        GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.bounciness = 0.8f;
        GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.dynamicFriction = 0.2f;
        Meter.speed = 1;
        // Puts the meter marker back at its rest position. The collision handlers copy this marker
        // to the MBat marker before resetting it again.
        GameObject.FindGameObjectWithTag("MBall").GetComponent<RectTransform>().localPosition = Meter.initposofMball;
        hitdone = false;
        BatsMan = GameObject.FindGameObjectWithTag("Batsman");
        Scorefx = GameObject.FindGameObjectWithTag("ScAn");
        lasthitdisplay = GameObject.FindGameObjectWithTag("LH");
        ovrtext = GameObject.FindGameObjectWithTag("T2").GetComponent<Text>();
        // A count of 1 is the first ball of the over, so the previous over's results are wiped
        // from the summary.
        if (thisballcount == 1)
        {
            ovrtext.text = string.Empty;
        }
        Invoke("killthis", 12f);
        lasthit = "hand";
        // The first check runs 5 s after spawn and then every 3 s for as long as this component
        // exists.
        InvokeRepeating("checkspeed", 5f, 3f);
        dballPrefab = Resources.Load("dBall") as GameObject;
   }
    /// <summary>
    /// Speed in units per second, refreshed every frame in Update and read by checkspeed.
    /// </summary>
    public float ballvelocity;
    /// <summary>
    /// Ends a ball that has nearly stopped (at or below 0.8 units per second) as a dot ball and
    /// adds "0" to the over text. LanguageId 0 and 1 choose the English or Hindi-suffixed clip set;
    /// any other id plays no clip.
    /// </summary>
    public void checkspeed()
    {
        if (ballvelocity <= 0.8f)
        {
            Debug.Log("speed down");
            if (PlayerPrefs.GetInt("LanguageId") == 0)
            {
                SoundManager.PlaySFX("norunE (" + UnityEngine.Random.Range(1, 2).ToString() + ")");
            }
            else if (PlayerPrefs.GetInt("LanguageId") == 1)
            {
                SoundManager.PlaySFX("norunH (0)");
            }
            death("0" , true);
            SoundManager.StopSFX();
        }

    }
    
    
   
    /// <summary>
    /// Each frame records speed and position. While Manager.PauseDone is set and a ball tagged
    /// RBall exists, the delivery is cancelled: the ball counters are decremented, the chase and
    /// overs labels are rewritten, and the ball is removed without an over-text entry.
    /// </summary>
    void Update()
    {
        ballvelocity = GetComponent<Rigidbody>().velocity.magnitude;
        posball = transform.position;
        if(GameObject.FindGameObjectWithTag("RBall") != null && Manager.PauseDone)
        {
            Manager.ballsCounter--;
            // Stops the within-over ball count from going below zero.
            if (Manager.balls != 0)
            {
                Manager.balls--;
            }
           panelLabel2 = GameObject.FindGameObjectWithTag("PLabel2");
            // Example: ChasingScore 150, totalscore2 120, TotalOvers 5, ballsCounter 12 gives
            // "Need to score 31 in 18".
            panelLabel2.GetComponent<Text>().text = "Need to score " + (PlayerPrefs.GetInt("ChasingScore") - Manager.totalscore2 + 1).ToString() +
                                                " in " + (PlayerPrefs.GetInt("TotalOvers") * 6 - Manager.ballsCounter).ToString();
            overtextelement = GameObject.FindGameObjectWithTag("Overtext");
            // Example: currentOver 3 and balls 2 read "Overs:3.2".
            overtextelement.GetComponent<Text>().text = "Overs:" + Manager.currentOver + "." + Manager.balls;
            // The guard avoids dividing by zero before any ball is counted.
            if(Manager.ballsCounter != 0)
            {
                // Runs per six balls. Example: totalscore 40 after ballsCounter 24 gives 40*6/24 =
                // 10.
                Manager.tempRR = Mathf.Abs((Manager.totalscore*6 / Manager.ballsCounter));
            }
            // At a count of 6, the over, the bowler's overs bowled and the striker's balls faced
            // are each stepped back by one, and the within-over count restarts at 0.
            if (Manager.balls == 6)
            {
                Manager.currentOver--;
                Manager.currentBowler.oversthrown--;
                Manager.balls = 0;
                Manager.Striker.attemptballs--;
            }
            Manager.ballsstart--;
            if (PlayerPrefs.GetInt("LanguageId") == 0)
            {
                SoundManager.PlaySFX("norunE (" + UnityEngine.Random.Range(1, 2).ToString() + ")");
            }
            else if (PlayerPrefs.GetInt("LanguageId") == 1)
            {
                SoundManager.PlaySFX("norunH (0)");
            }
            // Passing false keeps the cancelled ball out of the over summary.
            death("0", false);
            SoundManager.StopSFX();
            Manager.ballscount--;
        }

    }

    
    /// <summary>
    /// hitnow is stored before the tag checks because killthis reads it later. The branches are
    /// exclusive and the first matching tag wins; the boundary check reads hitnow, which holds the
    /// same tag.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        hitnow = other.gameObject.tag;
        // The first contact's normal sets the direction of every push and spawned-ball force
        // below.
        ContactPoint contact = other.contacts[0];

        // Pad contact: deadens the ball, plays the hit animation, moves the meter markers,
        // optionally spawns a decorative ball, and settles the delivery through killthis right
        // away.
        if (other.gameObject.tag == "BatsPad")
        {

            Time.timeScale = 1f;
            GetComponent<Rigidbody>().drag = 4;
            GetComponent<Rigidbody>().mass = 6;
            BatsMan.GetComponent<Animator>().Play("ballhit");
            GameObject.FindGameObjectWithTag("MBat").GetComponent<RectTransform>().localPosition = GameObject.FindGameObjectWithTag("MBall").GetComponent<RectTransform>().localPosition;
            GameObject.FindGameObjectWithTag("MBall").GetComponent<RectTransform>().localPosition = Meter.initposofMball;

            // Only a ball between z 2.2 and 2.6 (both exclusive) loses all bounce. At z 2.4 it
            // drops dead; at z 2.7 it keeps its current bounciness.
            if (transform.position.z > 2.2f)
            {
                if (transform.position.z < 2.6f)
                {
                    GetComponent<SphereCollider>().material.bounciness = 0f;
                }
            }
            GetComponent<SphereCollider>().material.staticFriction = 5f;
            GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity - new Vector3(0, 0, UnityEngine.Random.Range(0, 1));
            GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.forward);
            // A new dBall is spawned only when none is present, so repeated contacts don't pile up
            // copies. It is pushed along the contact normal with a random 1000–1500.
            if (GameObject.FindGameObjectWithTag("DBall") == null)
            {
                newDball = Instantiate(dballPrefab, transform.position, transform.rotation);
                newDball.GetComponent<Rigidbody>().AddForce(contact.normal * UnityEngine.Random.Range(1000f, 1500f));
            }

            Invoke("killthis", 0f);
            // These friction and bounciness values are shared with the Pitch collider. death later
            // puts the Pitch bounciness back to 0.8.
            GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.dynamicFriction = 0.8f;
            GameObject.FindGameObjectWithTag("Pitch").GetComponent<MeshCollider>().material.dynamicFriction = 0.8f;
            GameObject.FindGameObjectWithTag("Pitch").GetComponent<MeshCollider>().material.bounciness = 0.01f;
           GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.bounciness = 0.1f;

          
        }
        else if (other.gameObject.tag == "BatsBody")
        {
            // Body contact: like the pad branch but with a pain sound, zero bounce at any
            // position, and the batsman's ballactive flag cleared 0.5 s later.
            Invoke("batsmanbacktoidle", 0.5f);
            Time.timeScale = 1f;
            GetComponent<Rigidbody>().drag = 4;
            GetComponent<Rigidbody>().mass = 6;
            BatsMan.GetComponent<Animator>().Play("ballhit");
            GameObject.FindGameObjectWithTag("MBat").GetComponent<RectTransform>().localPosition = GameObject.FindGameObjectWithTag("MBall").GetComponent<RectTransform>().localPosition;
            GameObject.FindGameObjectWithTag("MBall").GetComponent<RectTransform>().localPosition = Meter.initposofMball;
            SoundManager.PlaySFX("pain");
            GetComponent<SphereCollider>().material.bounciness = 0f;
            GetComponent<SphereCollider>().material.staticFriction = 5f;
            GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity - new Vector3(0, 0, UnityEngine.Random.Range(0, 1));
            GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.forward);
            if (GameObject.FindGameObjectWithTag("DBall") == null)
            {
                newDball = Instantiate(dballPrefab, transform.position, transform.rotation);
                newDball.GetComponent<Rigidbody>().AddForce(contact.normal * UnityEngine.Random.Range(1000f, 1500f));
            }

            Invoke("killthis", 0f);
            GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.dynamicFriction = 0.8f;
            GameObject.FindGameObjectWithTag("Pitch").GetComponent<MeshCollider>().material.dynamicFriction = 0.8f;
            GameObject.FindGameObjectWithTag("Pitch").GetComponent<MeshCollider>().material.bounciness = 0.01f;
           GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.bounciness = 0.1f;
        }
        else if (other.gameObject.tag == "FielderBody")
        {

            // Fielder contact: deadens the ball and ends the delivery directly through death,
            // without the hit animation or a spawned ball.
            Time.timeScale = 1f;
            GetComponent<Rigidbody>().drag = 4;
            GetComponent<Rigidbody>().mass = 6;
            GameObject.FindGameObjectWithTag("MBat").GetComponent<RectTransform>().localPosition = GameObject.FindGameObjectWithTag("MBall").GetComponent<RectTransform>().localPosition;
            GameObject.FindGameObjectWithTag("MBall").GetComponent<RectTransform>().localPosition = Meter.initposofMball;

            SoundManager.PlaySFX("pain");

            GetComponent<SphereCollider>().material.bounciness = 0f;
            GetComponent<SphereCollider>().material.staticFriction = 5f;
            GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity - new Vector3(0, 0, UnityEngine.Random.Range(0, 1));
            GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.forward);
            death("0", false);
            GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.dynamicFriction = 0.8f;
            GameObject.FindGameObjectWithTag("Pitch").GetComponent<MeshCollider>().material.dynamicFriction = 0.8f;
            GameObject.FindGameObjectWithTag("Pitch").GetComponent<MeshCollider>().material.bounciness = 0.01f;
           GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.bounciness = 0.1f;


        }
        else if (other.gameObject.tag == "Bat")
        {
            // Bat contact: the ball is still in the batsman's animation, so the current Animator
            // state on layer 0 picks the push strength and how long to wait before settling.
            Invoke("batsmanbacktoidle", 0.5f);
             Manager.Instance.tutoff();

            Time.timeScale = 1f;
            // The crowd sound plays only in the game type stored as Qplay.
            if(PlayerPrefs.GetString("gametype") == "Qplay")
            {
                SoundManager.PlaySFX("crowdH");
            }
            GameObject.FindGameObjectWithTag("MBat").GetComponent<RectTransform>().localPosition = GameObject.FindGameObjectWithTag("MBall").GetComponent<RectTransform>().localPosition;
            GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.dynamicFriction = 0.8f;
            GameObject.FindGameObjectWithTag("Pitch").GetComponent<MeshCollider>().material.dynamicFriction = 1f;
            GameObject.FindGameObjectWithTag("Pitch").GetComponent<MeshCollider>().material.bounciness = 0.01f;
            GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.bounciness = 0.1f;
            Time.timeScale = 1f;
            SoundManager.PlaySFX("BallHitting");
            Mcam = GameObject.FindGameObjectWithTag("maincam");
            
            // Hook and sweep states give the strongest shot. Real mode adds a random 3000–3800
            // along the normal and Super a fixed 3800; any other GameMode adds no force here.
            if (BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_1_1") ||
                BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_1_2") ||
                BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("sweep_1") ||
                BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("sweep_2") ||
                BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_4_1") ||
                BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_4_2") ||
                 BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_3_1") ||
                 BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_3_2") ||
                 BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_6_1") ||
                 BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_6_2") ||
                 BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_8_1") ||
                 BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_8_2"))
            {
                if (PlayerPrefs.GetString("GameMode") == "Real")
                {
                    GetComponent<Rigidbody>().AddForce(contact.normal * UnityEngine.Random.Range(3000f, 3800f));
                }
                else if (PlayerPrefs.GetString("GameMode") == "Super")
                {
                    GetComponent<Rigidbody>().AddForce(contact.normal * 3800f);
                }
                // Setting velocity after AddForce keeps the force, which is applied at the next
                // physics step. The 12 s delay leaves time for the ball to reach a boundary before
                // killthis scores it.
                GetComponent<Rigidbody>().velocity = (new Vector3(0F, 0F, -UnityEngine.Random.Range(1, 2)));
                GetComponent<SphereCollider>().material.bounciness = 0.5f;
                GetComponent<SphereCollider>().material.staticFriction = 0.2f;
                Invoke("killthis", 12f);

            }
            else if (BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Idle"))
            {
                GetComponent<SphereCollider>().material.bounciness = 0.1f;
                GetComponent<Rigidbody>().AddForce(contact.normal * 10f);
                GetComponent<SphereCollider>().material.staticFriction = 1f;
                Invoke("killthis", 0.2f);
            }
            else if (BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Loft_5") ||
                    BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Loft_4_1") ||
                    BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Loft_4_2") ||
                    BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Loft_6"))
            {
                // Lofted shots get a random 800–1000 and 5.5 s to land on a scoring zone before
                // settling.
                GetComponent<Rigidbody>().AddForce(contact.normal * UnityEngine.Random.Range(800f, 1000f));
                GetComponent<SphereCollider>().material.bounciness = 0.45f;
                GetComponent<SphereCollider>().material.staticFriction = 0.5f;
                Invoke("killthis", 5.5f);
            }
            else if (BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Defense_5") ||
                    BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Defense_8"))
            {
                // Defensive shots push with a fixed 500 and settle after 0.5 s.
                GetComponent<SphereCollider>().material.bounciness = 0.3f;
                GetComponent<Rigidbody>().AddForce(contact.normal * (500f));
                GetComponent<SphereCollider>().material.staticFriction = 0.5f;
                Invoke("killthis", 0.5f);
            }
            else
            {
                // Any other state is treated like Idle, except the bounce is removed entirely.
                GetComponent<SphereCollider>().material.bounciness = 0f;
                GetComponent<Rigidbody>().AddForce(contact.normal * 10f);
                GetComponent<SphereCollider>().material.staticFriction = 1f;

                Invoke("killthis", 0.2f);
            }
            // Marks that a shot was played, so a later boundary contact can score.
            hitdone = true;
            GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.forward);
        }
        else if (other.gameObject.tag == "BatR")
        {
             // Reverse bat side: like the Bat branch but pushes along the negated normal, with
             // hooks at 2500–3000 and lofts at only 100–200. It plays no crowd sound and schedules
             // no return to idle.
             Manager.Instance.tutoff();

            Time.timeScale = 1f;
            GameObject.FindGameObjectWithTag("MBat").GetComponent<RectTransform>().localPosition = GameObject.FindGameObjectWithTag("MBall").GetComponent<RectTransform>().localPosition;
            GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.dynamicFriction = 0.8f;
            GameObject.FindGameObjectWithTag("Pitch").GetComponent<MeshCollider>().material.dynamicFriction = 1f;
            GameObject.FindGameObjectWithTag("Pitch").GetComponent<MeshCollider>().material.bounciness = 0.01f;
            GameObject.FindGameObjectWithTag("RBall").GetComponent<SphereCollider>().material.bounciness = 0.1f;
            Time.timeScale = 1f;
            SoundManager.PlaySFX("BallHitting");
            Mcam = GameObject.FindGameObjectWithTag("maincam");

            // A second BatR contact after a shot already registered is not pushed again; it only
            // schedules a quick settle.
            if (hitdone)
            {
                Invoke("killthis", 0.2f);
            }
            else if (BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_1_1") ||
                BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_1_2") ||
                BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("sweep_1") ||
                BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("sweep_2") ||
                BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_4_1") ||
                BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_4_2") ||
                 BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_3_1") ||
                 BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_3_2") ||
                 BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_6_1") ||
                 BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_6_2") ||
                 BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_8_1") ||
                 BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hook_8_2"))
            {
                if (PlayerPrefs.GetString("GameMode") == "Real")
                {
                    GetComponent<Rigidbody>().AddForce(-contact.normal * UnityEngine.Random.Range(2500f, 3000f));
                }
                else if (PlayerPrefs.GetString("GameMode") == "Super")
                {
                    GetComponent<Rigidbody>().AddForce(-contact.normal * 3000f);
                }

                GetComponent<Rigidbody>().velocity = (new Vector3(0F, 0F, -UnityEngine.Random.Range(1, 2)));
                GetComponent<SphereCollider>().material.bounciness = 0.5f;
                GetComponent<SphereCollider>().material.staticFriction = 0.2f;
                Invoke("killthis", 12f);

            }
            else if (BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Idle"))
            {
                GetComponent<SphereCollider>().material.bounciness = 0.1f;
                GetComponent<Rigidbody>().AddForce(-contact.normal * 10f);
                GetComponent<SphereCollider>().material.staticFriction = 1f;
                Invoke("killthis", 0.2f);
            }
            else if (BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Loft_5") ||
                    BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Loft_4_1") ||
                    BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Loft_4_2") ||
                    BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Loft_6"))
            {
                GetComponent<Rigidbody>().AddForce(-contact.normal * UnityEngine.Random.Range(100f, 200f));
                GetComponent<SphereCollider>().material.bounciness = 0.45f;
                GetComponent<SphereCollider>().material.staticFriction = 0.5f;
                Invoke("killthis", 5.5f);
            }
            else if (BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Defense_5") ||
                    BatsMan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Defense_8"))
            {
                GetComponent<SphereCollider>().material.bounciness = 0.3f;
                GetComponent<Rigidbody>().AddForce(-contact.normal * (500f));
                GetComponent<SphereCollider>().material.staticFriction = 0.5f;
                Invoke("killthis", 0.5f);
            }
            else
            {
                GetComponent<SphereCollider>().material.bounciness = 0f;
                GetComponent<Rigidbody>().AddForce(-contact.normal * 10f);
                GetComponent<SphereCollider>().material.staticFriction = 1f;

                Invoke("killthis", 0.2f);
            }
            hitdone = true;
            GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.forward);
        }
        else if (hitnow == "Fence" || hitnow == "4B" || hitnow == "6" || hitnow == "4")
        {
            Time.timeScale = 1f;
            GameObject.FindGameObjectWithTag("MBat").GetComponent<RectTransform>().localPosition = GameObject.FindGameObjectWithTag("MBall").GetComponent<RectTransform>().localPosition;
            GameObject.FindGameObjectWithTag("MBall").GetComponent<RectTransform>().localPosition = Meter.initposofMball;
            if (lasthit == "Bat" && hitdone)
            {
                // Every 25 sixes add 100 to steps7, which is reported to the achievement call, and
                // the counter restarts.
                Manager.sixcount++;
                if (Manager.sixcount == 25)
                {
                    Manager.steps7 += 100;
                    Manager.Instance.Incrementalachievement("YOUR_ACHIEVEMENT_ID_SIXES", Manager.steps7);
                    Manager.sixcount = 0;
                }
                // first6 counts sixes; the value 1 selects the first-six commentary clip.
                Manager.first6++;
                Manager.totalscore += 6;
                Manager.batsmanscore += 6;
                Manager.currentoverruns += 6;
                Manager.Striker.runs = Manager.batsmanscore;
                Manager.Instance.lightsix();
                Manager.Instance.panelupdates();
                // death runs before the score effect, and the effect and commentary are skipped
                // once totalscore reaches ChasingScore. Example: target 100, total moves from 94
                // to 100, no ScoreFX.
                death("6", true);

                if (Manager.totalscore < PlayerPrefs.GetInt("ChasingScore"))
                {
                    Scorefx.GetComponent<Animator>().Play("ScoreFX", 0);
                    if (Manager.first6 == 1)
                    {
                        if (PlayerPrefs.GetInt("LanguageId") == 0)
                        {
                            SoundManager.PlaySFX("first6E");
                        }
                        else if (PlayerPrefs.GetInt("LanguageId") == 1)
                        {
                            SoundManager.PlaySFX("first6H");
                        }
                    }
                    else
                    {
                        if (PlayerPrefs.GetInt("LanguageId") == 0)
                        {
                            // Integer Random.Range excludes its upper bound, so this picks clips
                            // "6E (1)" to "6E (5)". The four clips below range 1–7 for English and
                            // 1–2 for Hindi.
                            SoundManager.PlaySFX("6E (" + UnityEngine.Random.Range(1, 6).ToString() + ")");
                        }
                        else if (PlayerPrefs.GetInt("LanguageId") == 1)
                        {
                            SoundManager.PlaySFX("6H (" + UnityEngine.Random.Range(1, 6).ToString() + ")");
                        }
                    }
                        
                }

            }
            else if (hitdone)
            {
                // Same 25-count achievement step as sixes, kept in fourcount and steps8.
                Manager.fourcount++;
                if (Manager.fourcount == 25)
                {
                    Manager.steps8 += 100;
                    Manager.Instance.Incrementalachievement("YOUR_ACHIEVEMENT_ID_FOURS", Manager.steps8);
                    Manager.fourcount = 0;
                }
                Manager.totalscore += 4;
                Manager.batsmanscore += 4;
                Manager.currentoverruns += 4;
                Manager.Striker.runs = Manager.batsmanscore;
                Manager.Instance.panelupdates();
                death("4" , true);
                if (Manager.totalscore < PlayerPrefs.GetInt("ChasingScore"))
                {
                    Scorefx.GetComponent<Animator>().Play("s4", 0);
                    if (PlayerPrefs.GetInt("LanguageId") == 0)
                    {
                        SoundManager.PlaySFX("4E (" + UnityEngine.Random.Range(1, 8).ToString() + ")");
                    }
                    else if (PlayerPrefs.GetInt("LanguageId") == 1)
                    {
                        SoundManager.PlaySFX("4H (" + UnityEngine.Random.Range(1, 3).ToString() + ")");
                    }
                }
            }
            else
            {
                // A boundary contact without a registered shot scores nothing but still ends the
                // delivery.
                death("0", true);

            }
        }
        else if(other.gameObject.tag == "practicefence")
        {
            // Practice fence: plays the fence sound, spawns a decorative ball if none exists, and
            // ends as a dot.
            SoundManager.PlaySFX("Fence");
            if (GameObject.FindGameObjectWithTag("DBall") == null)
            {
                newDball = Instantiate(dballPrefab, transform.position, transform.rotation);
                newDball.GetComponent<Rigidbody>().AddForce(contact.normal * UnityEngine.Random.Range(1000f, 1500f));
            }
            death("0", true);

        }
        else if(other.gameObject.tag=="fielderanim")
        {
            // Contact with an animated fielder ends the delivery as a dot and silences effects.
            death("0" , true);
            SoundManager.StopSFX();
        }
    }

    /// <summary>
    /// Exit follows entry, so while OnCollisionEnter runs, lasthit still names the surface touched
    /// before the current one. The LH label shows that tag for debugging.
    /// </summary>
    void OnCollisionExit(Collision other)
    {

        lasthit = other.gameObject.tag;
        
        lasthitdisplay.GetComponent<Text>().text = "LH:" + other.gameObject.tag;
    }
    /// <summary>
    /// Scores the ball from hitnow (last entered) and lasthit (last left). It can run several times
    /// per ball because each branch schedules its own Invoke. The meter marker reset at the end
    /// happens on every path.
    /// </summary>
    public void killthis()
    {
        // Resting on the pitch straight off the bat is a 50/50 single. When the pitch is both
        // entered and left, only the pitch friction is raised and the ball stays live for a later
        // check.
        if (hitnow == "Pitch")
        {
            if (lasthit == "Bat")
            {
                GameObject.FindGameObjectWithTag("Pitch").GetComponent<MeshCollider>().material.staticFriction = 1f;
                GameObject.FindGameObjectWithTag("Pitch").GetComponent<MeshCollider>().material.bounciness = 0.01f;
                // Integer Range(0, 2) returns 0 or 1, so 1 scores a single and 0 is a dot.
                if (UnityEngine.Random.Range(0, 2) == 1)
                {
                    Manager.batsmanscore++;
                    Manager.Striker.runs = Manager.batsmanscore;
                    Manager.totalscore++;
                    Manager.currentoverruns++;
                    // Swap is called after single runs, but not after twos or boundaries.
                    Manager.Instance.Swap();
                    Manager.Instance.panelupdates();
                    if (Manager.totalscore < PlayerPrefs.GetInt("ChasingScore"))
                    {
                        Scorefx.GetComponent<Animator>().Play("sfx1", 0);
                    }
                    death("1" , true);
                    SoundManager.StopSFX();
                    if (PlayerPrefs.GetInt("LanguageId") == 0)
                    {
                        SoundManager.PlaySFX("1E");
                    }
                    else if (PlayerPrefs.GetInt("LanguageId") == 1)
                    {
                        SoundManager.PlaySFX("1H");
                    }
                }
                else
                {
                    death("0",true);
                    SoundManager.StopSFX();
                }

            }
            else if (lasthit == "Pitch")
            {
                GameObject.FindGameObjectWithTag("Pitch").GetComponent<MeshCollider>().material.staticFriction = 5f;
                GameObject.FindGameObjectWithTag("Pitch").GetComponent<MeshCollider>().material.bounciness = 0.01f;
            }
            else
            {
                death("0", true);
                SoundManager.StopSFX();
            }
        }
        else if (hitnow == "1")
        {
            // The one-run zone scores only a ball that has just left the bat.
            if (lasthit == "Bat")
            {
                Manager.batsmanscore++;
                Manager.Striker.runs = Manager.batsmanscore;
                GetComponent<Rigidbody>().drag = 4;
                GetComponent<Rigidbody>().mass = 6;
                Manager.totalscore++;
                Manager.currentoverruns++;
                if (Manager.totalscore < PlayerPrefs.GetInt("ChasingScore"))
                {
                    Scorefx.GetComponent<Animator>().Play("sfx1", 0);
                }

                Manager.Instance.Swap();
                Manager.Instance.panelupdates();
                death("1" , true);
                SoundManager.StopSFX();
                if (PlayerPrefs.GetInt("LanguageId") == 0)
                {
                    SoundManager.PlaySFX("1E");
                }
                else if (PlayerPrefs.GetInt("LanguageId") == 1)
                {
                    SoundManager.PlaySFX("1H");
                }
            }
        }
        else if (hitnow == "2")
        {
            // Two runs count when the ball came off the Bat or rolled on from the one-run or
            // two-run zone.
            if (lasthit == "1" || lasthit == "Bat" || lasthit == "2")
            {
                GetComponent<Rigidbody>().drag = 4;
                GetComponent<Rigidbody>().mass = 6;
                Manager.totalscore = Manager.totalscore + 2;
                Manager.batsmanscore += 2;
                Manager.Striker.runs = Manager.batsmanscore;
                Manager.currentoverruns += 2;
                Manager.Instance.panelupdates();
                if (Manager.totalscore < PlayerPrefs.GetInt("ChasingScore"))
                {
                    Scorefx.GetComponent<Animator>().Play("sfx2", 0);
                }
                death("2" , true);
                SoundManager.StopSFX();
                if (PlayerPrefs.GetInt("LanguageId") == 0)
                {
                    SoundManager.PlaySFX("2E");
                }
                else if (PlayerPrefs.GetInt("LanguageId") == 1)
                {
                    SoundManager.PlaySFX("2H");
                }
            }
        }
        else
        {
            // Any other last surface ends the ball as a dot, after refreshing the panel and the
            // striker's runs.
            GetComponent<Rigidbody>().drag = 4;
            GetComponent<Rigidbody>().mass = 6;
            Manager.Instance.panelupdates();
            Manager.Striker.runs = Manager.batsmanscore;
            death("0" , true);
            SoundManager.StopSFX();
        }

        GameObject.FindGameObjectWithTag("MBall").GetComponent<RectTransform>().localPosition = Meter.initposofMball;
        
    }
    /// <summary>
    /// Clears the ballactive flag that Start set on the batsman's Animator.
    /// </summary>
    public void batsmanbacktoidle()
    {
        GameObject.FindGameObjectWithTag("Batsman").GetComponent<Animator>().SetBool("ballactive", false);
    }
    /// <summary>
    /// Shared end-of-ball routine. It resets the batsman animation, checks the striker's
    /// milestones, removes the live ball and records run in the over text when ovrtxt is true, then
    /// hands off to Manager for game-over and fielder checks.
    /// </summary>
    public void death(string run, bool ovrtxt)
    {
        GameObject.FindGameObjectWithTag("Batsman").GetComponent<Animator>().Play("Idle");
        PlayerPrefs.SetString("ballthrown" , "false");
        GameObject.FindGameObjectWithTag("Batsman").GetComponent<Animator>().Play("pauseidle", 0);
        // Each milestone fires once per striker because of the flags. Example: batsmanscore 52
        // with fiftydone false sets the flag, plays the celebration and adds 100 to steps1.
        if (Manager.batsmanscore >= 50 && Manager.Striker.fiftydone == false)
        {
            Manager.Striker.fiftydone = true;
            GameObject.FindGameObjectWithTag("Batsman").GetComponent<Animator>().Play("fifty", 0);
            SoundManager.PlaySFX("HalfCentury E");
            Manager.steps1 += 100;
            Manager.Instance.Incrementalachievement("YOUR_ACHIEVEMENT_ID_HALF_CENTURY", Manager.steps1);
        }
        if (Manager.batsmanscore >= 100 && Manager.Striker.HundredDone == false)
        {
            Manager.Striker.HundredDone = true;
            GameObject.FindGameObjectWithTag("Batsman").GetComponent<Animator>().Play("fifty", 0);
            Manager.steps2 += 100;
            Manager.Instance.Incrementalachievement("YOUR_ACHIEVEMENT_ID_CENTURY", Manager.steps2);
        }
        // hitdone is cleared so the next ball can't score a boundary from this ball's shot.
        Time.timeScale = 1f;
        hitdone = false;
        checkballno();
        // The activeInHierarchy check skips an inactive ball, so its over-text entry and the pitch
        // bounce reset are skipped too.
        if (GameObject.FindGameObjectWithTag("RBall") != null && GameObject.FindGameObjectWithTag("RBall").activeInHierarchy)
        {
            Manager.ballin = false;
            Destroy(GameObject.FindGameObjectWithTag("RBall"));
            if (ovrtxt)
            {
                // Example: text "  1  4" with run "6" becomes "  1  4  6".
                ovrtext.text = ovrtext.text + "  " + run;
            }
            GameObject.FindGameObjectWithTag("Pitch").GetComponent<MeshCollider>().material.bounciness = 0.8f;
        }
        Mcam = GameObject.FindGameObjectWithTag("maincam");
        // If the camera is in its aerial-shot state, it plays the transition out of it.
        if ((Mcam.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Arialshot")))
        {
            Mcam.GetComponent<Animator>().Play("Arialshottrans");
        }
        Manager.Instance.GOcheck();
        Manager.Instance.fielderset();
        // The celebration uses totalscore2 and a strict comparison, so equalling the target does
        // not trigger it.
        if (Manager.totalscore2 > PlayerPrefs.GetInt("ChasingScore"))
        {
            GameObject.FindGameObjectWithTag("Batsman").GetComponent<Animator>().Play("fifty", 0);
        }
        Invoke("setpos", 10f);
    }
    /// <summary>
    /// After the sixth ball, the bowler at bowlerPosition in bowList becomes the current bowler.
    /// bfrbowl is called only while the game is neither over nor paused.
    /// </summary>
    public void checkballno()
    {
        if (thisballcount == 6)
        {
            Manager.bName = Manager.bowList[Manager.bowlerPosition].player_name;
            Manager.currentBowler = Manager.bowList[Manager.bowlerPosition];
            if (!Manager.GameDone && !Manager.PauseDone)
            {
                Manager.Instance.bfrbowl();
            }
        }
    }
    public void setpos()
    {
    }
    /// <summary>
    /// Cache behind Instance, filled on first access.
    /// </summary>
    private static RealBall maininstance;
}
