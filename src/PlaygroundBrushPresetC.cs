using ParticlePlayground;
using UnityEngine;

/// <summary>
/// An utility component for Particle Playground. Holds the settings of a brush preset.
/// </summary>
public class PlaygroundBrushPresetC : MonoBehaviour 
{
	//General Settings
	public Texture2D texture;
	/// <summary>
	/// Public fields are serialized, so these defaults hold only until changed in the Inspector.
	/// </summary>
	public BRUSHDETAILC detail;
	
	public string presetName = "Brush";
	
	public float scale = 1f;
	public float distance = 10000f;
	public float spacing = 0.1f;
	
	public bool exceedMaxStopsPaint = false;
}
