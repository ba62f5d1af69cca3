/*
 * Every frame, sets the Light intensity to a random value from 4 to 5.
 */
using UnityEngine;

public class LightControl : MonoBehaviour {
	float nRand;

	// Update is called once per frame
	void Update () {
		nRand = UnityEngine.Random.RandomRange (4f, 5f);
		transform.GetComponent<Light> ().intensity = nRand;
	}
}
