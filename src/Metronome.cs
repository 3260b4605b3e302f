/*
 * Each frame, reads isAvailable from the GameManager on the same GameObject and activates one
 * disturber. BlackDisturber shows when isAvailable is false, and WhiteDisturber shows when it is
 * true.
 */
using UnityEngine;

public class Metronome : MonoBehaviour {

	public GameObject WhiteDisturber;
	public GameObject BlackDisturber;
	
	private GameManager gameManager;
	private bool isBlack;

	void Start () {
	
		gameManager = gameObject.GetComponent<GameManager>();

	}
	
	void Update () {
		isBlack = gameManager.isAvailable;
		if (!isBlack) {
			BlackDisturb();
		}else{
			WhiteDisturb();
		}
	}
	
	void BlackDisturb(){
		BlackDisturber.SetActive (true);
		WhiteDisturber.SetActive (false);
	}
	
	void WhiteDisturb(){
		BlackDisturber.SetActive (false);
		WhiteDisturber.SetActive (true);
	}
	
}
