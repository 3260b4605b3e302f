using UnityEngine;

public class PlayerMovement : MonoBehaviour {
	private GameManager gamemgr;

	private float h;
	private float vx;
	private float whiteX;
	private float vy;
	private float blackX;

	[SerializeField] private float coolDown;
	void Start(){
		gamemgr = GameObject.Find ("GameManager").GetComponent<GameManager> (); 
		// whiteX tracks the white player's lane and blackX the black one's; both start in the middle of
		// their three lanes (2.25 apart) and move together.
		whiteX =  4.5f;
		blackX = -4.5f;

	}
	void Update(){
		vx = 0;
		vy = 0;

		if (coolDown > 0) {
			coolDown -= Time.deltaTime;
		}
		else{

			if (!gamemgr.death) {
				if (Input.GetButton ("LEFT")) {
					// Only the player whose turn isAvailable selects takes input; the other stays
					// put.
					if (gameObject.tag == "BlackPlayer" && gamemgr.isAvailable) {
						vx = 2.25f;
					} 
					if (gameObject.tag == "WhitePlayer" && !gamemgr.isAvailable) {
						vx = 2.25f;
					}
				} else if (Input.GetButton ("RIGHT")) {
					if (gameObject.tag == "BlackPlayer" && gamemgr.isAvailable) {
						vx = -2.25f;
					} 
					if (gameObject.tag == "WhitePlayer" && !gamemgr.isAvailable) {
						vx = -2.25f;
					}
				}
				if (vx != 0) {
					Debug.Log(whiteX);
					whiteX = whiteX - vx ;
					blackX = blackX - vx;
					Movement ();
				}


			}
		}


	}
	void Movement(){
		// Each step starts an 0.085 s cooldown, so holding a button moves one lane per cooldown
		// rather than every frame.
		coolDown = 0.085f;
		// Clamping keeps whiteX in 2.25..6.75 and blackX in -6.75..-2.25, e.g. whiteX 6.75 minus -2.25 would
		// reach 9 and is pulled back.
		if (whiteX > 6.75) {
			whiteX = 6.75f;
		}
		if(whiteX < 2.25){
			whiteX = 2.25f;
		}
		if (blackX < -6.75) {
			blackX = -6.75f;
		}
		if(blackX > -2.25){
			blackX = -2.25f;
		}
		if (gameObject.tag == "BlackPlayer") {
			iTween.MoveTo (gameObject, new Vector3 (blackX, -4.38f, 0), 0.05f);
			Debug.Log(-1 * whiteX);
		}
		else if (gameObject.tag == "WhitePlayer") {
			iTween.MoveTo (gameObject, new Vector3 (whiteX, -4.38f, 0), 0.05f);
			Debug.Log(whiteX);
		}

	}

}
