/*
 * Sets every listed audio source to half the slider value; for example, 1 gives 0.5.
 */
using UnityEngine;
using UnityEngine.UI;

public class volumechange : MonoBehaviour 
{

	public Slider Volume;
	public AudioSource[] music;
	
	public void changevolume()
	{

		for (int i = 0; i < music.Length; i++) {

			music [i].volume = Volume.value/2;
		}
	}
}
