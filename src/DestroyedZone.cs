using UnityEngine;

/// <summary>
/// Empty, so it adds no behaviour to its object.
/// </summary>
public class DestroyedZone : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
