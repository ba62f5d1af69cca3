/*
 * Score gate: each Player-tagged entry adds one to a static count shared by all gates.
 * playermovement shows that count, and Resetscore clears it.
 */
using UnityEngine;

public class scorecounter : MonoBehaviour
{
    public  static int scorecount = 0;
   

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag=="Player")
        {
            scorecount ++;
        }
    }

    public void Resetscore()
    {
        scorecount = 0;
    }
}
