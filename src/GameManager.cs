/*
 * Runs a round timed to the song's beats and bars. Start sets up the Music sections from the
 * song's BPM and starts playback 2.5 seconds later. Each frame, Update spawns a pair of blocks on
 * every beat and advances the metronome fill by a quarter. On every bar except the first, it also
 * flips isAvailable, which BoxMovement and Metronome read to decide which side is active.
 * GameOver, sent by blocks, sets death, which stops spawning and music until Retry reloads the
 * scene.
 */
using UnityEngine;
using System.Collections;
using System; 
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	[SerializeField]
	public bool isAvailable;
	public bool repeat = true;
	[SerializeField]
	
	private GameObject[] Black = new GameObject[3];
	[SerializeField]
	private GameObject WhiteBlock;
	[SerializeField]
	private GameObject[] White = new GameObject[3];
	[SerializeField]
	private GameObject BlackBlock;
	
	[SerializeField]
	private int[] Spawn = new int[2];
	
	[SerializeField]
	public bool death;
	public bool isChangedBeat;
	
	[SerializeField]
	private GameObject[] Metronomes = new GameObject[2];
	[SerializeField]
	private GameObject UpperText;
	
	[SerializeField]
	private Hashtable table = new Hashtable();
	[SerializeField]
	private GameObject DeadlyPanel;
	[SerializeField]
	private Text DeadlyText;
	
	[SerializeField]
	private GameObject CongratsPanel;
	private Hashtable metronomeTable = new Hashtable();
	private AudioSource MusicSource;
	private bool check;
	private string times;
	private float metronomeFill;
	private float overtime;

	void Start () {
		GetComponent<Music> ().SetSection (4, 16, UnitySystem.musicdata.BPM);
		check = false;
		death = false;
		Invoke ("StartMusic", 2.5f);

		UpperText.SendMessage ("AreYouReady");
		DeadlyPanel.SetActive (false);
		CongratsPanel.SetActive (false);
		
		table.Add ("x", 0.6269944f);
		table.Add ("y", 0.6269944f);
		table.Add ("time", 0.6f);
		
		
		metronomeTable.Add ("x", 0.2340651f);
		metronomeTable.Add ("y", 0.9479005f);
		metronomeTable.Add ("time", 0.6f);
		// Song length in seconds. Update compares playback time against it to finish the round,
		// and SpawnerGo uses it to stop spawning near the end.
		overtime = UnitySystem.musicdata.Seconds;
	}
	
	void StartMusic(){

		metronomeFill = 0.0f;

		MusicSource = gameObject.GetComponent<AudioSource> ();
		MusicSource.clip = UnitySystem.musicdata.Clip;
		
		Debug.Log (Music.CurrentSection.Tempo_);
		
		DeadlyPanel.SetActive (false);
		CongratsPanel.SetActive (false);
		
		Music.QuantizePlay (MusicSource, 0);
		UpperText.SendMessage ("Letsgo");
		
		death = false;
		
		Metronomes [0].GetComponent<Image> ().fillAmount = metronomeFill;
		Metronomes [1].GetComponent<Image> ().fillAmount = metronomeFill;
	
	}

	void Update () {

		if (Input.GetButtonDown ("RELOAD")) {
			Retry ();
		}
		if (!death) {
			if (GetComponent<AudioSource> ().time > overtime) {
				Congrats();
			}
			isChangedBeat = Music.IsJustChangedBeat ();
			
			// Repeat starts true, so the first bar change only clears it, and isAvailable is not
			// flipped on that bar. The return skips the beat branch in the same frame, so a bar
			// that is also a beat spawns only once.
			if (Music.IsJustChangedBar ()) {
				if(!repeat){
					isAvailable = !isAvailable;
					Spawn[0] = UnityEngine.Random.Range (1, 4);
					Spawn[1] = UnityEngine.Random.Range (1, 4);
					SpawnerGo(Spawn[0], Spawn[1]);
					metronomeFill += 0.25f;
					
					Boop();
					
					UnityEngine.Debug.Log("changedbar");
					
					return;
				}else{
					repeat = false;
				}
				
			}

			if (Music.IsJustChangedBeat ()) {
				Spawn[0] = UnityEngine.Random.Range (1, 4);
				Spawn[1] = UnityEngine.Random.Range (1, 4);
				SpawnerGo(Spawn[0], Spawn[1]);
				metronomeFill += 0.25f;
				UnityEngine.Debug.Log("antifouradd25 changedbeat");

				
			}
			// Trace: the fill goes 0, 0.25, 0.5, 0.75, 1.0, then 1.25, which resets to 0.25. After
			// a bar the return skips this check, so the reset happens on a later frame.
			if(metronomeFill > 1.0f){
				UnityEngine.Debug.Log("antifourover");
				metronomeFill = 0.25f;
			}
			
			

		}

		// GameOver only pauses the music, so while death is set the music is also stopped on every
		// frame.
		if (death == true) {
			Music.Stop();
		}
		
		Metronomes [0].GetComponent<Image> ().fillAmount = metronomeFill;
		Metronomes [1].GetComponent<Image> ().fillAmount = metronomeFill;

		
	}
	
	void Boop(){
		Metronomes [1].transform.localScale = new Vector3 (0.2808782f, 1.137481f, 1.370205f);
		Metronomes [0].transform.localScale = new Vector3 (0.2808782f, 1.137481f, 1.370205f);
		iTween.ScaleTo (Metronomes [1], metronomeTable);
		iTween.ScaleTo (Metronomes [0], metronomeTable);
	}
	
	/// <summary>
	/// Random.Range(1, 4) on ints yields 1 to 3, so Update never reaches the default cases. Each
	/// case takes two of the three lanes: 1 uses lanes 0 and 1, 2 uses lanes 1 and 2, 3 uses lanes
	/// 0 and 2.
	/// </summary>
	void SpawnerGo(int bs, int ws){
		
		// No new blocks are created once playback is within 5 seconds of overtime.
		if (GetComponent<AudioSource> ().time + 5.0f > overtime) {
			return;
		}

		
		// Only one of the two switches runs, because isAvailable does not change inside this call.
		// When it is true, BlackBlock copies go at the White positions; otherwise WhiteBlock
		// copies go at the Black positions.
		if (isAvailable == true) {
			switch (ws) {
			case 1:
				Instantiate (BlackBlock, White [0].gameObject.transform.position, BlackBlock.gameObject.transform.rotation);
				Instantiate (BlackBlock, White [1].gameObject.transform.position, BlackBlock.gameObject.transform.rotation);
				
				
				break;
			case 2:
				
				Instantiate (BlackBlock, White [1].gameObject.transform.position, BlackBlock.gameObject.transform.rotation);
				Instantiate (BlackBlock, White [2].gameObject.transform.position, BlackBlock.gameObject.transform.rotation);
				break;
				
			case 3:
				Instantiate (BlackBlock, White [0].gameObject.transform.position, BlackBlock.gameObject.transform.rotation);
				Instantiate (BlackBlock, White [2].gameObject.transform.position, BlackBlock.gameObject.transform.rotation);
				break;
			default:
				break;
			}
		}

		if (isAvailable == false) {
			switch (bs) {
			case 1:
				Instantiate (	WhiteBlock, Black [0].gameObject.transform.position, WhiteBlock.gameObject.transform.rotation);
				Instantiate (	WhiteBlock, Black [1].gameObject.transform.position, WhiteBlock.gameObject.transform.rotation);
				
				
				break;
			case 2:
				
				Instantiate (	WhiteBlock, Black [1].gameObject.transform.position, WhiteBlock.gameObject.transform.rotation);
				Instantiate (	WhiteBlock, Black [2].gameObject.transform.position, WhiteBlock.gameObject.transform.rotation);
				break;
				
			case 3:
				Instantiate (WhiteBlock, Black [0].gameObject.transform.position, WhiteBlock.gameObject.transform.rotation);
				Instantiate (WhiteBlock, Black [2].gameObject.transform.position, WhiteBlock.gameObject.transform.rotation);
				break;
			default:
				break;
			}
		}
	}
	
	void GameOver(){
		// Check makes the first call record the survival time; later calls reuse it. For example,
		// 12.7 seconds floors to 12.
		if (check == false){
			check = true;
			times = Mathf.Floor(GetComponent<AudioSource>().time).ToString();
		}
		DeadlyText.text = "You have survived " + times + " second" ;
		Music.Pause ();
		death = true;
		DeadlyPanel.SetActive (true);
		iTween.ScaleTo (DeadlyPanel, table);
	}
	
	void Retry(){
		UnityEngine.Application.LoadLevel ("sakege");
	}
	
	void GameQuit(){
		UnityEngine.Application.LoadLevel ("Menu");
	}
	
	void Congrats(){
		Music.Stop ();
		CongratsPanel.SetActive (true);
		iTween.ScaleTo (CongratsPanel, table);
	}
	
}
