/*
 * While the object is enabled, shows the ad object, turns off the listed behaviours and hides the
 * score meter. On disable it reverses these steps, destroys every child of tilemanager and hides
 * extrawall.
 */
using UnityEngine;


public class startingcomponentsdisable : MonoBehaviour {

	public Behaviour[] mycomp;


	public GameObject tilemanager,extrawall,scoremeter,vidads;
	void OnEnable()
	{
		vidads.SetActive (true);
		for (int i = 0, len = mycomp.Length; i < len; i++) {

			mycomp [i].enabled = false;
		}

		scoremeter.SetActive (false);

	}

	void OnDisable()
	{
		vidads.SetActive (false);

	

		int childrencount = tilemanager.transform.childCount;

		if (childrencount != 0) {
			
			for(int i=childrencount-1;i>=0;i--)
			{
				Destroy(tilemanager.transform.GetChild(i).gameObject);
			}
		}

	

		for (int i = 0, len = mycomp.Length; i < len; i++) {

			mycomp [i].enabled = true;
		}

		scoremeter.SetActive (true);


		extrawall.SetActive (false);

	
	}


}
