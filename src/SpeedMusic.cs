/*
 * Drives the ready prompt and the track progress text. AreYouReady shows and scales the prompt
 * with iTween, and one second later HereWeGo resets its scale and scales it again. After Letsgo
 * destroys the prompt, Update shows elapsed seconds against the total from UnitySystem.musicdata.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class SpeedMusic : MonoBehaviour {
	private GameObject GameManager;
	private Text MusicSpeedText,MusicSpeedText2;
	private GameObject ThisText, ThisText2;

	private bool goes;

	Hashtable table = new Hashtable();
	void Start () {
			GameManager = GameObject.Find ("GameManager");
			ThisText = GameObject.Find("MusicProgress");
			ThisText2 = GameObject.Find("ReadyText");
			MusicSpeedText2 = ThisText2.GetComponent<Text>();

			MusicSpeedText = ThisText.GetComponent<Text>();
			
			MusicSpeedText.text = "___";
			goes = false;

	}
	/// <summary>
	/// Hashtable.Add throws on a key that is already present, so this can run only once per
	/// instance.
	/// </summary>
	private void AreYouReady(){
			table.Add ("x",0.7017157);
			table.Add ("y",0.7017157);
			table.Add ("time",0.450f);
			table.Add ("delay",0.1f);
			MusicSpeedText2.text = "Are You Ready?";
			Invoke ("HereWeGo", 1f);
			iTween.ScaleTo(ThisText2,table);
	}
	private void HereWeGo(){
			ThisText2.transform.localScale = new Vector3(1,1,1);
			iTween.ScaleTo(ThisText2,table);
			MusicSpeedText2.text = "Here We Go!";
	}
	private void Letsgo(){
		Destroy (ThisText2);
		goes = true;
	}

	void Update () {
		if (goes) {
			// Elapsed time is floored, so 12.7 seconds into a 226-second track shows 12/226.
			MusicSpeedText.text = Mathf.Floor (GameManager.GetComponent<AudioSource>().time).ToString()+"/"+UnitySystem.musicdata.Seconds;
		}
		
	
	}
}
