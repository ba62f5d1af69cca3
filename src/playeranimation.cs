/*
 * Switches the Animator from run to jump for one second on a tap, and sets run on enable and
 * clears it on disable.
 */
using System.Collections; 
using System.Collections.Generic;
using UnityEngine;

public class playeranimation : MonoBehaviour
{
    Animator anim;
    // Start is called before the first frame update
    public void Start()
    {
    }
    /// <summary>
    /// Taps made during that second start further timers, and each one restores run when it ends.
    /// </summary>
    IEnumerator Wait()
    {
        GetComponent<Animator>().SetBool("run", false);
        GetComponent<Animator>().SetBool("jump", true);
        yield return new WaitForSeconds(1);
    
        GetComponent<Animator>().SetBool("jump", false);
      GetComponent<Animator>().SetBool("run", true);
       

    }

    void Update()
    {
        foreach (var touch in Input.touches)
        {
            if (touch.fingerId == 0)
            {
               
                // Only a lone touch counts: fingerId 0 in its Began phase, with exactly one touch
                // on screen.
                if (Input.GetTouch(0).phase == TouchPhase.Began && Input.touchCount == 1 )
                {
                    StartCoroutine(Wait());
                    
                }
            }
        }


    
    }
    public void OnEnable()
    {
        GetComponent<Animator>().SetBool("run", true);
    }
    public void OnDisable()
    {
        GetComponent<Animator>().SetBool("run", false);
    }
}
