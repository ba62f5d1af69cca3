/*
 * Play button handler: plays a click sound for 0.4 seconds, hides the Canvas and puts every runner
 * at z -17 and the camera handle at z -2.47. It then enables the listed behaviours and the tile
 * manager to start the run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playerandcamspawning : MonoBehaviour
{
    public GameObject[] player;
    GameObject cam;
    GameObject canvas;
    public GameObject tilemanager;
    public GameObject buttonclickingsound;
    public Behaviour[] components;
    float playerspawnpoint =-17f;
    float camspawnpoint =-2.47f;
    IEnumerator waitforsound()
    {
        buttonclickingsound.SetActive(true);
        yield return new WaitForSeconds(.4f);
        buttonclickingsound.SetActive(false);
    }
    public void playerspawn()
    {
        Debug.Log("playbuttonpressed");
        StartCoroutine(waitforsound());
        // GameObject.Find only finds active objects, so both CameraHandle and Canvas must be
        // active when this runs.
        cam =GameObject.Find("CameraHandle");
        canvas  =GameObject.Find("Canvas");
        canvas.SetActive(false);
        for ( int i =0;i<player.Length;i++)
        {
            player[i].transform.position =new Vector3(0,0,playerspawnpoint);
        }
        cam.transform.position =new Vector3(0f ,0f,camspawnpoint); 
        // Turns the run on: the runners' and the camera's behaviours, and the tiles.
        for (int i = 0; i < components.Length; i++)
        {
            components[i].enabled = true;
        }
        tilemanager.SetActive(true);
       
    }


}
