/*
 * Moves a block vertically at the song's speed through its Rigidbody2D, using the shared
 * GameManager's state. Each frame, a BlackArea block stops while isAvailable is false and a
 * WhiteArea block stops while it is true. Otherwise the block pulses its scale through iTween on a
 * beat change and keeps moving. Touching a player ends the game, and touching anything except a
 * player or an area destroys the block.
 */
using UnityEngine;
using System.Collections;

public class BoxMovement : MonoBehaviour {
	
	GameManager gamemgr;

	float speed;
	Hashtable table = new Hashtable();
	
	void Start () {
		speed = UnitySystem.musicdata.speed;
		gamemgr = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, speed);
		table.Add ("x", 2.169374);
		table.Add ("y", 0.15d);
		table.Add ("time", 0.3f);
	}
	

	void Update () {
		if (gameObject.tag == "BlackArea" && (gamemgr.isAvailable == false)) {
			gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, 0);
			return;
		}
		
		if (gameObject.tag == "WhiteArea" && (gamemgr.isAvailable == true)) {
			gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, 0);
			return;
		}
		
		if (gamemgr.isChangedBeat) {
			Bigger();
		}
		
		gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, speed);
		
	}

	void OnTriggerEnter2D(Collider2D other){
		if ((other.gameObject.tag == "BlackPlayer") || (other.gameObject.tag == "WhitePlayer")) {
			gamemgr.SendMessage("GameOver");
			return;
		}
		else if((other.gameObject.tag == "WhiteArea") || (other.gameObject.tag == "BlackArea")){
			return;
		}
		// Tweens are stopped first so that iTween no longer drives this object once it is
		// destroyed.
		iTween.Stop (gameObject);
		Destroy (this.gameObject);
	}
	
	void Bigger(){
		gameObject.transform.localScale = new Vector3 (2.429699f, 0.168f, 0.0f);
		iTween.ScaleTo (gameObject, table);
	}

	void OnDestroy(){
		iTween.Stop (gameObject);
	}
	

}
