/*
 * Destroys its own object when something tagged Player collides with it.
 */
using UnityEngine;

public class tornado : MonoBehaviour {

	void OnCollisionEnter(Collision collision)
	{

		if (collision.gameObject.tag == "Player") {

			Destroy (this.gameObject);

		}


	}
}
