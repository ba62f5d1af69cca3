/*
 * Shows one runner model chosen by this object's own name. Each of five known names hides every
 * entry in players and then activates slot 0 to 4 in that order; any other name leaves them all
 * unchanged.
 */
using UnityEngine;

public class characterenablescript : MonoBehaviour
{
    public GameObject[] players;
    void OnEnable()
    {
        // Names are matched exactly, case included.
        string name = gameObject.name;
        Debug.Log(name);
        if(name =="Tony")
        {
            deactivateall();
            players[0].SetActive(true);
        }
        else if (name == "chinki")
        {
            deactivateall();
            players[1].SetActive(true);
        }
        else if (name == "Rony")
        {

            deactivateall();
            players[2].SetActive(true);
        }
        else if (name == "singham")
        {
            deactivateall();
            players[3].SetActive(true);
        }
        else if (name == "bhootiya")
        {
            deactivateall();
            players[4].SetActive(true);
        }
    }
    void deactivateall()
    {
        for(int i = 0 ;i<players.Length;i++)
        {
            players[i].SetActive(false);
        }
    }
}
