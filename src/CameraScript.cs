/*
 * Moves the camera forward by itself at a speed that, like the runner's, starts at 6.7 and rises
 * by 0.5 at z thresholds. It re-aligns with the runner picked by the "WhichPlayer" preference
 * while that runner is at height 8 or above, and once more when it comes back down.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    [SerializeField]
    public GameObject[] player;
    private Vector3 offset;   // initial value of the cameras on the player for avtive player   
    private int index;
    float spacebetweencameraandplayer = 16f;
    private float force = 6.7f;
    private float jump = 6.7f;


    private float distanceonwhichvelinc = 100f;
    private bool once = true;

    // Start is called before the first frame update
    void Start()
    {
        index = PlayerPrefs.GetInt("WhichPlayer", 0);
        offset = transform.position - player[index].transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        index = PlayerPrefs.GetInt("WhichPlayer", 0);
        // The threshold grows from the runner's z. Passing 100 at z 100.2 raises the speed to 7.2
        // and moves the next threshold to 200.2.
        if (player[index].transform.position.z> distanceonwhichvelinc)
        {
            force += 0.5f;
            distanceonwhichvelinc = player[index].transform.position.z + distanceonwhichvelinc;
        }
        if(player[index].transform.position.y>=8f)
        {
            
            // Re-arms the one-time snap for the next frame below height 8.
            once = true;
            transform.position =new Vector3(transform.position.x, 10f, player[index].transform.position.z + 15);
        }else if(once)
        {
            once = false;
            transform.position = new Vector3(transform.position.x, 0f, player[index].transform.position.z + 14);
        }
        else
        {
            transform.Translate(0f, 0f, force * Time.deltaTime) ;
        }
       
    }
    private void OnEnable()
    {
        force = 6.7f;
        distanceonwhichvelinc = 100f;
        index = PlayerPrefs.GetInt("WhichPlayer", 0);
        Debug.Log("PlayerChoose:"+ index);
    }
}
