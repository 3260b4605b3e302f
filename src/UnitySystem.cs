/*
 * Runs the menu by switching between the main menu, credits and music list panels. StartMusic
 * stores the chosen track's clip, length, tempo and speed in the static musicdata and then loads
 * the sakege scene.
 */
using UnityEngine;

public class UnitySystem : MonoBehaviour {
	[SerializeField] private GameObject Mainmenu;
	[SerializeField] private GameObject Credits;
	[SerializeField] private GameObject MusicList;
	[SerializeField] private GameObject MusicList2;
	public static MusicData musicdata;
	 
	[SerializeField] private AudioClip[] clips = new AudioClip[3];
	void Awake () {
		// Keeps this object alive after StartMusic loads the next scene.
		DontDestroyOnLoad (this);
	}
	void Start () {
		Mainmenu.SetActive (true);
		Credits.SetActive (false);
		MusicList.SetActive (false);
	
	}
	private void GameStart(){
		Mainmenu.SetActive (false);
		Credits.SetActive (false);
		MusicList.SetActive (true);
	}
	private void Credit(){
		Mainmenu.SetActive (false);
		MusicList.SetActive (false);
		Credits.SetActive (true);
	}
	private void FallBack(){
		Mainmenu.SetActive (true);
		Credits.SetActive (false);
		MusicList.SetActive (false);
	}
	private void Quit(){
		Application.Quit ();
	}

	public void EventTest(string str){

		Application.OpenURL (str);
		
	}
	public class MusicData{
		public AudioClip Clip{get ;set;}
		public float Seconds{get; set;}
		public double BPM{get; set;}
		public float speed{get; set;}
	}

	/// <summary>
	/// Names must match exactly. An unknown name leaves musicdata with a null clip and zero values,
	/// yet the scene still loads. For example, Surge picks clips[1], 262 seconds and 128 BPM.
	/// </summary>
	public void StartMusic(string str){
		musicdata = new MusicData ();
		if(str == "Hello"){
			musicdata.Clip = clips [0];
			musicdata.Seconds = 226;
			musicdata.BPM = 105.0;
			musicdata.speed = -4.75f;
		}
		if (str == "Surge") {
			musicdata.Clip = clips[1];
			musicdata.Seconds = 262;
			musicdata.BPM = 128.0;
			musicdata.speed =  -6.0f;
		}
		if (str == "Dopefish") {
			musicdata.Clip = clips[2];
			musicdata.Seconds = 223;
			musicdata.BPM = 191.0;
			musicdata.speed = -8.5f;
		}
		Application.LoadLevel ("sakege");
		
	}



}
