/*
 * Ends a run when a Player-tagged collider enters. It shows obj, plays two sound objects for one
 * second and vibrates, then lines up every runner at x and y 0.38 at the z of the object named
 * "player" and hides all tornado effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class gameoverdetector : MonoBehaviour
{
   
   

    
    

    public GameObject obj;
    public GameObject[] soundeffect;
  
    GameObject mainplayer;
    public GameObject[] allplayer;
    public GameObject[] tornadoeffects;
    /// <summary>
    /// soundeffect needs at least two entries; both are switched off again after one second.
    /// </summary>
    IEnumerator waitforsound()
    {
        soundeffect[1].SetActive(true);
        
        soundeffect[0].SetActive(true);
        yield return new WaitForSeconds(1f);
        soundeffect[0].SetActive(false);
     
        soundeffect[1].SetActive(false);
    }
    private void OnTriggerEnter(Collider other)
    {
        
        
        if(other.gameObject.tag=="Player")
        {
            obj.SetActive(true);
            StartCoroutine(waitforsound());
            vibrate.Vibrate(1000);
            mainplayer = GameObject.Find("player");
            for (int i =0;i<allplayer.Length;i++)
            {
                allplayer[i].transform.position =new Vector3(0.3800049f,0.3800049f ,mainplayer.transform.position.z);
            }
            for(int i =0;i<tornadoeffects.Length;i++)
            {
                tornadoeffects[i].SetActive(false);
            }
        }
    }
}
