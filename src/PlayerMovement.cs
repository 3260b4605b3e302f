using UnityEngine;

public class PlayerMovement : MonoBehaviour {
	private GameManager gamemgr;

	private float h;
	private float vx;
	private float px;
	private float vy;
	private float py;

	[SerializeField] private float coolDown;
	void Start(){
		gamemgr = GameObject.Find ("GameManager").GetComponent<GameManager> (); 
		// px tracks the white player's lane and py the black one's; both start in the middle of
		// their three lanes (2.25 apart) and move together.
		px =  4.5f;
		py = -4.5f;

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
					Debug.Log(px);
					px = px - vx ;
					py = py - vx;
					Movement ();
				}


			}
		}


	}
	void Movement(){
		// Each step starts an 0.085 s cooldown, so holding a button moves one lane per cooldown
		// rather than every frame.
		coolDown = 0.085f;
		// Clamping keeps px in 2.25..6.75 and py in -6.75..-2.25, e.g. px 6.75 minus -2.25 would
		// reach 9 and is pulled back.
		if (px > 6.75) {
			px = 6.75f;
		}
		if(px < 2.25){
			px = 2.25f;
		}
		if (py < -6.75) {
			py = -6.75f;
		}
		if(py > -2.25){
			py = -2.25f;
		}
		if (gameObject.tag == "BlackPlayer") {
			iTween.MoveTo (gameObject, new Vector3 (py, -4.38f, 0), 0.05f);
			Debug.Log(-1 * px);
		}
		else if (gameObject.tag == "WhitePlayer") {
			iTween.MoveTo (gameObject, new Vector3 (px, -4.38f, 0), 0.05f);
			Debug.Log(px);
		}

	}

}
