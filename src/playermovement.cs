/*
 * Drives the runner during a run. Each frame it moves forward at a speed that starts at 6.7 and
 * rises by 0.5 at z thresholds, jumps on a single tap while grounded, and copies the shared score
 * and coin counts into the HUD. Collisions collect coins, start a 13-second flight on a flying
 * power or a 30-second tornado hover, and track the ground contact that gates jumping. Enabling
 * starts the run and its music; disabling banks the coins and high score into PlayerPrefs and
 * resets the counters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class playermovement : MonoBehaviour
{
    Rigidbody rb;
    GameObject player;
    /// <summary>
    /// Forward speed in units per second; OnEnable resets it.
    /// </summary>
    float force = 6.7f;
    public float jump ;
    float distanceonwhichvelinc = 100f;
    public static int bestscore=0;
    /// <summary>
    /// Coins of the current run; coincounterscript also adds to it directly.
    /// </summary>
    public static int coinscore = 0;
    static int playerscore = 0;
    public Text scoretext;
    public Text scorescreentext;
    public Text bestscoretext;
    public Text cointext;
    public Text coinmenutext;
    bool oncecollsionwithscorecollision;
    public GameObject[] soundsEffect;
    public GameObject musicbutton;
    public GameObject soundbutton;
    public GameObject[] glidepower;
    /// <summary>
    /// Coin count at which the coin sound last played; Update plays it again when coinscore rises
    /// above this.
    /// </summary>
    static int prev = 0;
    /// <summary>
    /// Set to 1 after a flying power pickup and back to 0 on any ground contact.
    /// </summary>
    public int flyingpowervar = 0;
    /// <summary>
    /// True while touching ground; a jump needs it and clears it.
    /// </summary>
    bool ground = true;
    private bool ifskating = false;
    public GameObject[] jumpTrail;
    public float flyheight = 2f;
    float groundposition = 0.187f;
    public GameObject[] torando;
    GameObject groundcoll;
    public int getflyingpowervar()
    {
        return flyingpowervar;

    }
    // Start is called before the first frame update
    public void Start()
    {
        rb = GetComponent<Rigidbody>();
        // Found by name, so flights, tornadoes and speed checks act on the object named "player".
        player = GameObject.Find("player");
        soundsEffect[0].SetActive(false);//jump
        bestscoretext.text = PlayerPrefs.GetInt("highscore", bestscore).ToString();
        prev = 0;
    }
    private void Awake()
    {
        prev = 0;
        bestscoretext.text = PlayerPrefs.GetInt("highscore", 0).ToString();
        coinmenutext.text = PlayerPrefs.GetInt("CoinScore", 0).ToString();
    }

    private void OnDisable()
    {
        prev = 0;
        // Adds this run's coins to the saved total once per disable; for example, 40 saved plus 5
        // collected stores 45.
        int localcoin = PlayerPrefs.GetInt("CoinScore");
        coinscore = coinscore + localcoin;
        coinmenutext.text = coinscore.ToString();
        PlayerPrefs.SetInt("CoinScore", coinscore);
        PlayerPrefs.Save();

        
       

        if (playerscore>PlayerPrefs.GetInt("highscore",0))
        {
            bestscore = playerscore;
            bestscoretext.text = bestscore.ToString();
            PlayerPrefs.SetInt("highscore", bestscore);
            PlayerPrefs.Save();
        }
       
        scorescreentext.text = playerscore.ToString();
        // Resetscore only clears the static count, which every scorecounter shares.
        scorecounter scorereset = new scorecounter();
        scorereset.Resetscore();
        scoretext.text ="0";
        coinscore = 0;
        cointext.text = "0";
        GetComponent<Animator>().SetBool("run", false);
        soundsEffect[2].SetActive(false);
    }
    IEnumerator Wait()
    {
        if (soundbutton.activeSelf)
        {
            soundsEffect[0].SetActive(true);
        }
        GetComponent<Animator>().SetBool("run", false);
        GetComponent<Animator>().SetBool("jump", true);
        yield return new WaitForSeconds(1);
        GetComponent<Animator>().SetBool("jump", false);
        GetComponent<Animator>().SetBool("run", true);
        soundsEffect[0].SetActive(false);
    }
    IEnumerator JumpFortrail()
    {
        for (int i=0;i<jumpTrail.Length;i++)
        {
            jumpTrail[i].SetActive(true);
        }
        yield return new WaitForSeconds(1.3f);
        for (int i = 0; i < jumpTrail.Length; i++)
        {
            jumpTrail[i].SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Catches coins added from anywhere, including coincounterscript, and plays the coin sound
        // once per rise.
        if (coinscore > prev)
        {
            prev = coinscore;
            StartCoroutine(Coinsoundeffect());
        }
        transform.eulerAngles = new Vector3(0, 0, 0);
        playerscore = scorecounter.scorecount;
        scoretext.text = playerscore.ToString();
        cointext.text = coinscore.ToString();
        foreach (var touch in Input.touches)
        {
            if (touch.fingerId == 0)
            {
                // Touches over a UI element are skipped, so pressing a button does not make the
                // runner jump.
                if (EventSystem.current.IsPointerOverGameObject(touch.fingerId))
                    continue;
                // A jump needs a single fresh touch, ground contact and timeScale of exactly 1.
                if (Input.GetTouch(0).phase == TouchPhase.Began && Input.touchCount == 1 && ground && Time.timeScale == 1f)
                {
                   
                    ground = false;
                    // Velocity is replaced, not added to: x and z velocity drop to zero and the
                    // upward speed becomes exactly jump.
                    rb.velocity = new Vector3(0, jump, 0);
                    StartCoroutine(JumpFortrail());
                    StartCoroutine(Wait());
                }
            }
            
        }
            transform.Translate(0f, 0f, force * Time.deltaTime);
        // Starting at 100, passing z 100.5 gives force 7.2 and a next threshold of 200.5. Passing
        // 200.7 then gives 401.2, so the thresholds roughly double each time.
        if(player.transform.position.z>distanceonwhichvelinc)
        {
            force += 0.5f;
            distanceonwhichvelinc = player.transform.position.z + distanceonwhichvelinc;
            Debug.Log(distanceonwhichvelinc);
        }

    }

    public IEnumerator Coinsoundeffect()
    {
        if (soundbutton.activeSelf)
        {
            soundsEffect[1].SetActive(true);
        }
      
        yield return new WaitForSeconds(1f);
        soundsEffect[1].SetActive(false);
    }
    /// <summary>
    /// For 13 seconds gravity is off and the runner is placed at flyheight. After that, run and
    /// gravity return and the glide effects are hidden.
    /// </summary>
    IEnumerator Flyingeffect()
    {
        GetComponent<Animator>().SetBool("hang", true);
        GetComponent<Animator>().SetBool("run", false);
        GetComponent<Animator>().SetBool("jump", false);
        player.transform.position = new Vector3(transform.position.x, flyheight, transform.position.z);
        player.GetComponent<Rigidbody>().useGravity = false;
        yield return new WaitForSeconds(13f);
        GetComponent<Animator>().SetBool("hang", false);
        GetComponent<Animator>().SetBool("run", true);
        player.GetComponent<Rigidbody>().useGravity = true;
        for (int i=0;i<glidepower.Length;i++)
        {
            glidepower[i].SetActive(false);
        }
    }
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "coin")
        {
            StartCoroutine(Coinsoundeffect());
            Destroy(collision.gameObject);
            coinscore += 1;

        }
        else if (collision.gameObject.tag == "flyingpower")
        {
            for (int i=0;i<glidepower.Length;i++)
            {
                glidepower[i].SetActive(true);
            }
            Destroy(collision.gameObject);
            StartCoroutine(Flyingeffect());
            flyingpowervar = 1;
        }
        else if(collision.gameObject.tag =="torando")
        {
           
            StartCoroutine(activatetornado());
        }
         // Checked apart from the chain above, so ground contact is recorded whatever else
         // matched.
         if (collision.gameObject.tag == "ground")
        {

            
            flyingpowervar = 0;
            ground = true;
        
                
            
           
        }
       
    }
    private void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.tag == "ground")
        {


            flyingpowervar = 0;
            ground = true;
           


        }
    }
    private void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.tag == "ground")
        {
            ground = false;
        }
    }
    public void OnEnable()
    {
        // Each enable starts a run at base speed and base threshold. Music plays only when the
        // music button object is active.
        force = 6.7f;
        distanceonwhichvelinc = 100f;
        GetComponent<Animator>().SetBool("run", true);
        if(musicbutton.activeSelf)
        {
            soundsEffect[2].SetActive(true);
        }
        else
        {
            soundsEffect[2].SetActive(false);
        }
    }
    IEnumerator activatetornado()
    {
        // The "WhichPlayer" index picks which tornado effect to show.
        torando[PlayerPrefs.GetInt("WhichPlayer",0)].SetActive(true);
        player.transform.position = new Vector3(transform.position.x, flyheight, transform.position.z);
        player.GetComponent<Rigidbody>().useGravity = false;
        yield return new WaitForSeconds(30f);
        torando[PlayerPrefs.GetInt("WhichPlayer", 0)].SetActive(false);
        // After 30 seconds the jump settings are set to fixed values, fallMultiplier 6 and jump 7,
        // rather than to their earlier ones.
        gameObject.GetComponent<BetterJumpPhysics>().fallMultiplier = 6;
        gameObject.GetComponent<playermovement>().jump =7f;
        player.GetComponent<Rigidbody>().useGravity = true;
    }

}
