/*
 * Drives the main menu scene. It toggles the settings panel, the character window, the two
 * cameras, the sound and music buttons and the pause state, and it runs a character carousel and
 * shop backed by PlayerPrefs. The carousel index characternumber is shared by the browse, buy and
 * select methods. The keys CoinScore, WhichPlayer and one ownership flag per paid character
 * persist between sessions. Browsing decides which buy and select buttons show, buying spends
 * coins and sets the flag, and selecting writes WhichPlayer and swaps the active player object,
 * which Awake restores on the next load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class scriptformenu : MonoBehaviour {

	GameObject settingoptn;


	public GameObject[] pausemenu;

	GameObject characterwindow;
	public GameObject maincamera,secondcamera;


	//music on off
	public GameObject maingamemenuoptn,soundon,soundoff,musicon,musicoff,SoundEffectclickingsound,Music;
	public GameObject[] characters;
	public Text characternames;
	/// <summary>
	/// Carousel position, starting at 0; the wrap in the arrow handlers keeps it within 0 to
	/// characters.Length-1, and it is also the index used into player when selecting.
	/// </summary>
	int characternumber;
	/// <summary>
	/// Elements 0 and 2 show for characters not yet owned, element 1 shows for owned ones, and
	/// element 3 is the not-enough-coins warning.
	/// </summary>
	public GameObject[] buyandselectbtn;
	public GameObject[] player;
	public GameObject buysound;
	public Text textcoins;
	public Text Charactercost;

	public GameObject[] GameSound;

	/// <summary>
	/// Element 1 showing marks the viewed character as the current choice; element 0 showing means
	/// it is not.
	/// </summary>
	public GameObject[] selectbutton;

	public int countdown;


	void Awake()
	{
		

		// Shows only the saved player; WhichPlayer defaults to 0, so a first launch shows player
		// 0, and any saved value must be a valid index into player.
		deactivatedallplayer();
		player[PlayerPrefs.GetInt ("WhichPlayer", 0)].SetActive(true);


		// GameObject.Find only returns active objects, so both panels must be active when the
		// scene loads; they are looked up first and hidden afterwards.
		settingoptn = GameObject.Find ("settingoptions");
		characterwindow = GameObject.Find ("charactercustomisationwindow");


		settingoptn.SetActive (false);
		characterwindow.SetActive (false);
	}

	/// <summary>
	/// Turns the click-sound object on for 0.4 seconds of scaled time, then off again.
	/// </summary>
	IEnumerator Waitforsound()
	{
		SoundEffectclickingsound.SetActive (true);
		yield return new WaitForSeconds (0.4f);
		SoundEffectclickingsound.SetActive (false);
	}

	/// <summary>
	/// Same pattern as Waitforsound, but held for 2 seconds.
	/// </summary>
	IEnumerator playbuysound()
	{
		buysound.SetActive (true);
		yield return new WaitForSeconds (2f);
		buysound.SetActive (false);
	}


	public void settingbuttonpressed()
	{
		StartCoroutine(Waitforsound());


		settingoptn.SetActive (true);
	}

	public void settingclosebutton()
	{
		

		StartCoroutine(Waitforsound());

		settingoptn.SetActive (false);
	}
		

	/// <summary>
	/// Swaps the main camera for the second camera while the character window is open;
	/// characterwindowclose reverses every step.
	/// </summary>
	public void charwindowopen()
	{
	
		maingamemenuoptn.SetActive (false);

		maincamera.SetActive (false);
		secondcamera.SetActive (true);

		StartCoroutine(Waitforsound());

		characterwindow.SetActive (true);
	}

	public void characterwindowclose()
	{
	
		maingamemenuoptn.SetActive (true);
		maincamera.SetActive (true);
		secondcamera.SetActive (false);

		StartCoroutine(Waitforsound());


		characterwindow.SetActive (false);
	}




	/// <summary>
	/// These two handlers swap which of the two sound buttons is visible.
	/// </summary>
	public void soundofffunction()
	{
		

		StartCoroutine(Waitforsound());

		soundon.SetActive (false);
		soundoff.SetActive (true);

	
	}

	public void soundonfunction()
	{
		

		StartCoroutine (Waitforsound ());

		soundoff.SetActive (false);
		soundon.SetActive (true);

	
	}


	/// <summary>
	/// The music handlers also toggle the Music object, and fordanceanimationSOund reads whether
	/// musicon is showing.
	/// </summary>
	public void musiconfunction()
	{

		Music.SetActive (true);

		StartCoroutine (Waitforsound ());

		musicon.SetActive (true);
		musicoff.SetActive (false);



	}

	public void musicofffunction()
	{
		Music.SetActive (false);
		StartCoroutine (Waitforsound ());



		musicoff.SetActive (true);
		musicon.SetActive (false);

	}


	public void exitfromapplication()
	{
		Debug.Log ("exit");
		Application.Quit ();

	}


	/// <summary>
	/// Steps the carousel forward: it clears any warning, resets the select state, hides every
	/// model and shows the next one. With five characters, index 4 plus 1 exceeds 4, so it wraps to
	/// 0.
	/// </summary>
	public void characterchangefromrightbutton()
	{
		clearwaring ();

		StartCoroutine(Waitforsound());

		selectbuttondisable ();

		for (int i = 0; i < characters.Length; i++) {

			characters [i].SetActive (false);
		}

		characternumber = characternumber + 1;

		if (characternumber > (characters.Length - 1)) {

			characternumber = 0;
		}


		characters [characternumber].SetActive (true);

		// Character 0 is always treated as owned. Paid characters check their ownership flag, and
		// an owned character shows the selected state only when WhichPlayer equals its index.
		// Indexes above 4 only show their model.
		if (characternumber == 0) {
			
			characternames.text = "Chintu";

			alreadybuyed ();

			if(PlayerPrefs.GetInt("WhichPlayer",0)==0)
			{
				selectbuttonpressed();
			}
			else
			{
				selectbuttondisable();
			}

		} else if (characternumber == 1) {

			characternames.text = "Chinki";
			Charactercost.text = "Cost:500 coins";

			// The flag becomes 1 only in characterbuyfunction; the default 0 shows the buy
			// buttons.
			if(PlayerPrefs.GetInt("playerchinki",0)==1)
			{
				alreadybuyed ();


				if(PlayerPrefs.GetInt("WhichPlayer",0)==1)
				{
					selectbuttonpressed();
				}
				else
				{
					selectbuttondisable();
				}
			}
			else
			{
				Notbuyed ();
			}

		} else if (characternumber == 2) {


			
			characternames.text = "Rony";
			Charactercost.text = "Cost:650 coins";
			if(PlayerPrefs.GetInt("playerrony",0)==1)
			{
				alreadybuyed ();


				if(PlayerPrefs.GetInt("WhichPlayer",0)==2)
				{
					selectbuttonpressed();
				}
				else
				{
					selectbuttondisable();
				}
			}
			else
			{
				Notbuyed ();
			}
		
		
		
		} else if (characternumber == 3) {
			
		
			
			characternames.text = "Simbba";
			Charactercost.text = "Cost:750 coins";
			if(PlayerPrefs.GetInt("playersingham",0)==1)
			{
				alreadybuyed ();


				if(PlayerPrefs.GetInt("WhichPlayer",0)==3)
				{
					selectbuttonpressed();
				}
				else
				{
					selectbuttondisable();
				}
			}
			else
			{
				Notbuyed ();
			}
		
		
		} else if (characternumber == 4) {
			

			characternames.text = "Ghost";
			Charactercost.text = "Cost:1000 coins";
			if(PlayerPrefs.GetInt("playerbhootiya",0)==1)
			{
				alreadybuyed ();


				if(PlayerPrefs.GetInt("WhichPlayer",0)==4)
				{
					selectbuttonpressed();
				}
				else
				{
					selectbuttondisable();
				}
			}
			else
			{
				Notbuyed ();
			}
		
		}

	}

	/// <summary>
	/// Mirrors the right-arrow handler but steps backward; from index 0 it wraps to the last
	/// character, for example to 4 when there are five.
	/// </summary>
	public void characterchangefromleftbutton()
	{
		clearwaring ();

		StartCoroutine(Waitforsound());
		selectbuttondisable ();

		for (int i = 0; i < characters.Length; i++) {

			characters [i].SetActive (false);
		}

		characternumber = characternumber - 1;

		if (characternumber < 0) {

			characternumber = (characters.Length - 1);
		}


		characters [characternumber].SetActive (true);

		if (characternumber == 0) {
			
			characternames.text = "Chintu";

			alreadybuyed ();

			if(PlayerPrefs.GetInt("WhichPlayer",0)==0)
			{
				selectbuttonpressed();
			}
			else
			{
				selectbuttondisable();
			}

		} else if (characternumber == 1) {

			characternames.text = "Chinki";
			Charactercost.text = "Cost:500 coins";

			if(PlayerPrefs.GetInt("playerchinki",0)==1)
			{
				alreadybuyed ();

				if(PlayerPrefs.GetInt("WhichPlayer",0)==1)
				{
					selectbuttonpressed();
				}
				else
				{
					selectbuttondisable();
				}
			}
			else
			{
				Notbuyed ();
			}

		} else if (characternumber == 2) {


			
			characternames.text = "Rony";
			Charactercost.text = "Cost:650 coins";

			if(PlayerPrefs.GetInt("playerrony",0)==1)
			{
				alreadybuyed ();

				if(PlayerPrefs.GetInt("WhichPlayer",0)==2)
				{
					selectbuttonpressed();
				}
				else
				{
					selectbuttondisable();
				}
			}
			else
			{
				Notbuyed ();
			}
		
		} else if (characternumber == 3) {
			
		
			
			characternames.text = "Simbba";
			Charactercost.text = "Cost:750 coins";

			if(PlayerPrefs.GetInt("playersingham",0)==1)
			{
				alreadybuyed ();

				if(PlayerPrefs.GetInt("WhichPlayer",0)==3)
				{
					selectbuttonpressed();
				}
				else
				{
					selectbuttondisable();
				}
			}
			else
			{
				Notbuyed ();
			}
		
		
		} else if (characternumber == 4) {
			

			characternames.text = "Ghost";
			Charactercost.text = "Cost:1000 coins";
			if(PlayerPrefs.GetInt("playerbhootiya",0)==1)
			{
				alreadybuyed ();

				if(PlayerPrefs.GetInt("WhichPlayer",0)==4)
				{
					selectbuttonpressed();
				}
				else
				{
					selectbuttondisable();
				}
			}
			else
			{
				Notbuyed ();
			}
		
		}

	}


	public void selectbuttonpressed()
	{
		selectbutton [0].SetActive (false);
		selectbutton [1].SetActive (true);
	}

	public void selectbuttondisable()
	{
		selectbutton [0].SetActive (true);
		selectbutton [1].SetActive (false);
	}

	/// <summary>
	/// Saves the viewed index as WhichPlayer and shows the matching player object, so player must
	/// be ordered the same way as characters.
	/// </summary>
	public void characterselected()
	{
		selectbuttonpressed ();

		PlayerPrefs.SetInt ("WhichPlayer", characternumber);
		PlayerPrefs.Save ();

		StartCoroutine(Waitforsound());

		deactivatedallplayer ();

		player [characternumber].SetActive (true);

		StartCoroutine(foranimation());
		StartCoroutine(fordanceanimationSOund());

	
	}

	/// <summary>
	/// For characters 1 and 2 only, sets an animator bool to true for 8 seconds, then sets it back
	/// to false.
	/// </summary>
	IEnumerator foranimation()
	{
		if (characternumber == 1) {

			characters[characternumber].GetComponent<Animator>().SetBool("dance",true);
			yield return new WaitForSeconds (8);
			characters[characternumber].GetComponent<Animator>().SetBool("dance",false);
					
		} else if (characternumber == 2) {


			characters[characternumber].GetComponent<Animator>().SetBool("guitarplay",true);
			yield return new WaitForSeconds (8);
			characters[characternumber].GetComponent<Animator>().SetBool("guitarplay",false);
		}

	}

	/// <summary>
	/// Acts only when the music-on button is showing: swaps GameSound[0] in and GameSound[1] out
	/// for 8 seconds, then swaps them back.
	/// </summary>
	IEnumerator fordanceanimationSOund()
	{

		if (musicon.activeSelf) {


			GameSound [0].SetActive (true);
			GameSound [1].SetActive(false);
			yield return new WaitForSeconds (8);


			GameSound [0].SetActive (false);
			GameSound [1].SetActive(true);
		}
	}




	void deactivatedallplayer()
	{
		for (int i = 0; i < player.Length; i++) {

			player [i].SetActive (false);
		}
	}

	void alreadybuyed()
	{
		buyandselectbtn [0].SetActive (false);
		buyandselectbtn [1].SetActive (true);
		buyandselectbtn [2].SetActive (false);
	}

	void Notbuyed()
	{
		buyandselectbtn [1].SetActive (false);
		buyandselectbtn [2].SetActive (true);
		buyandselectbtn [0].SetActive (true);
	}

	void showwarning()
	{
		buyandselectbtn [3].SetActive (true);

	}

	void clearwaring()
	{
		buyandselectbtn [3].SetActive (false);
	}

	/// <summary>
	/// Buys the viewed character when CoinScore covers its price of 500, 650, 750 or 1000 for
	/// indexes 1 to 4. For example, 800 coins spent on index 1 leaves 300, which is shown in
	/// textcoins and saved before the ownership flag is set. With too few coins it shows the
	/// warning, which the next arrow press clears; index 0 does nothing.
	/// </summary>
	public void characterbuyfunction()
	{
		if (characternumber == 1) {

		

			if (PlayerPrefs.GetInt ("CoinScore", 0) >= 500) {

				int coin = PlayerPrefs.GetInt ("CoinScore", 0);
				int updatecoin = coin - 500;
				textcoins.text = updatecoin.ToString ();
				PlayerPrefs.SetInt ("CoinScore", updatecoin);
				PlayerPrefs.Save ();


				StartCoroutine(playbuysound());


				alreadybuyed ();
				PlayerPrefs.SetInt ("playerchinki", 1);
				PlayerPrefs.Save ();
				

			} else {

				showwarning ();

			}


		
		} else if (characternumber == 2) {


			if (PlayerPrefs.GetInt ("CoinScore", 0) >= 650) {

				int coin = PlayerPrefs.GetInt ("CoinScore", 0);
				int updatecoin = coin - 650;
				textcoins.text = updatecoin.ToString ();
				PlayerPrefs.SetInt ("CoinScore", updatecoin);
				PlayerPrefs.Save ();

				StartCoroutine(playbuysound());


				alreadybuyed ();


				PlayerPrefs.SetInt ("playerrony", 1);
				PlayerPrefs.Save ();


			} else {

				showwarning ();

			}

		
		} else if (characternumber == 3) {


			if (PlayerPrefs.GetInt ("CoinScore", 0) >= 750) {

				int coin = PlayerPrefs.GetInt ("CoinScore", 0);
				int updatecoin = coin - 750;
				textcoins.text = updatecoin.ToString ();
				PlayerPrefs.SetInt ("CoinScore", updatecoin);
				PlayerPrefs.Save ();

				StartCoroutine(playbuysound());

				alreadybuyed ();


				PlayerPrefs.SetInt ("playersingham", 1);
				PlayerPrefs.Save ();


			} else {

				showwarning ();

			}

		
		} else if (characternumber == 4) {


			if (PlayerPrefs.GetInt ("CoinScore", 0) >= 1000) {

				int coin = PlayerPrefs.GetInt ("CoinScore", 0);
				int updatecoin = coin - 1000;
				textcoins.text = updatecoin.ToString ();
				PlayerPrefs.SetInt ("CoinScore", updatecoin);
				PlayerPrefs.Save ();

				StartCoroutine(playbuysound());

				alreadybuyed ();


				PlayerPrefs.SetInt ("playerbhootiya", 1);
				PlayerPrefs.Save ();


			} else {

				showwarning ();

			}

		
		}

	}


	public void functionforclaim()
	{

	

		
	}

	/// <summary>
	/// Hides pausemenu[0], the same element PauseButtonPressed hides and ResumeButton shows again.
	/// </summary>
	public void closeResumepausemenu()
	{	
		StartCoroutine (Waitforsound ());
		pausemenu [0].SetActive (false);
	}

	public void ResumeButton()
	{
		Time.timeScale = 1;
		pausemenu [1].SetActive (false);
		pausemenu [0].SetActive (true);
	}

	/// <summary>
	/// Freezes time-scaled play. WaitForSeconds also uses scaled time, so click-sound coroutines
	/// started while paused stay pending until ResumeButton sets the scale back to 1.
	/// </summary>
	public void PauseButtonPressed()
	{
		pausemenu [0].SetActive (false);
		pausemenu [1].SetActive (true);


		Time.timeScale = 0;
	}
		
}
