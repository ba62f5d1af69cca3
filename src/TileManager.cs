/*
 * Streams 40-unit track tiles along z, keeping three ahead of the players. Start, and every later
 * re-enable, lays tiles at z 40, 80 and 120. After that, FixedUpdate spawns one tile and destroys
 * the oldest whenever a player passes the threshold. SpawnTile picks a random prefab, then applies
 * forced choices in order.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


public class TileManager : MonoBehaviour {

	public GameObject[] tileprefabs;
	public GameObject[] playerTransform;
	private float tileLength = 40f;
	private float spawnZ ;
	private int amttileOnScreen = 3;
	private float saveZone =60;
	public int index,flyingindex;

	bool safepoint,tornadopoint;
	int count,tornadovar;
	bool first=true;
	List<GameObject> ActiveTile;
	int flag;
	bool tornadooversafepoint;

	bool firsttimeenable = true;

	int previndex = 20;


	// Use this for initialization
	void Start () {

		


		spawnZ = tileLength;
		first = true;
		ActiveTile = new List<GameObject> ();

		
		for (int i = 0; i < amttileOnScreen; i++) {
		

				SpawnTile (-1);
		}
	}

	void OnEnable()
	{
		if (!firsttimeenable) {



			try {




				spawnZ = tileLength;
				first = true;
				ActiveTile = new List<GameObject> ();


				for (int i = 0; i < amttileOnScreen; i++) {

				
					SpawnTile (-1);
				}
			} catch (Exception e) {

				Debug.Log (e.Message);
			}
		}




		firsttimeenable = false;


	}
	
	void FixedUpdate () {

		for (int i = 0; i < playerTransform.Length; i++) {
			// After the first three tiles, spawnZ is 160 and the test is z - 60 > 160 - 120. A
			// player past z 100 therefore triggers a tile at 160 and the removal of the tile at
			// 40. Each player entry is checked separately.
			if (playerTransform [i].transform.position.z - saveZone > (spawnZ - amttileOnScreen * tileLength)) {

			
					SpawnTile (-1);
					DeleteTile ();

			}
		}
	
	}

	IEnumerator Waitfor30seconds()
	{
		yield return new WaitForSeconds (30);

	}

	void SpawnTile(int prefabIndex = -1)
	{

	

		index = UnityEngine.Random.Range (0, tileprefabs.Length);



		// Prefab 14 starts a tornado stretch. While it lasts, rerolls exclude the last prefab and
		// turn 1 into 2, and the seventh spawn is forced to prefab 13.
		if(index == 14 && !tornadopoint)
		{

			tornadopoint = true;

			StartCoroutine(Waitfor30seconds());
		}

		else if(tornadopoint)
		{
		
			index = UnityEngine.Random.Range (0, (tileprefabs.Length-1));

			if(index == 1)
				index = 2;

		
		}



		if (previndex == index) {

			index = 2;
		}


		// Prefab 1 starts a safe stretch: while it lasts, previndex turns a repeated 1 into 2, and
		// the fourth spawn, counting this one, is forced to 13.
		if (index == 1) {

			safepoint = true;

			previndex = index;
		}



		if (safepoint) {

		

			count++;
		}


		if (tornadopoint) {

			tornadovar++;

		}


		if (count > 3) {

			previndex = 20;

			count = 0;


			index = 13;
			safepoint = false;


			
		}

		if (tornadovar > 6) {

			tornadovar = 0;

			index = 13;

			tornadopoint = false;

		
		}





		playermovement pl = new playermovement ();

		int flyingvar = pl.getflyingpowervar ();



				if (flyingvar == 1) {

			index = 13;
				}

		int houskystyle = UnityEngine.Random.Range (0, 3);


		// The first tile after a reset is always prefab 0, overriding every rule above.
		if (first) {

			index = 0;
			first = false;
		}


		GameObject go = Instantiate (tileprefabs [index]);
		go.transform.SetParent (transform);
		go.transform.position = Vector3.forward * spawnZ;
		spawnZ += tileLength;
		ActiveTile.Add (go);

		
	}

	void DeleteTile()
	{

		Destroy (ActiveTile [0]);
		ActiveTile.RemoveAt (0);
	}
}
