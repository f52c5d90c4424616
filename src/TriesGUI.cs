/*
 * Shows the shared game logic's try count, which PlayerController.Respawn increments, as a label
 * in the top-left corner.
 */
using UnityEngine;

public class TriesGUI : MonoBehaviour 
{
	public GUISkin gameTimerLabelSkin;
	private Global.Context ctx;
	
	private int triesLabelWidth = 192;
	private int triesLabelHeigth = 48;
	private int BorderDistance = 16;
	
	void Start () 
	{
		// A missing skin stops Start before ctx is fetched.
		if(gameTimerLabelSkin == null)
		{
			Debug.LogError("Please assign a gameTimerLabelSkin in the inspector!");
			return;
		}
		
		// Get Context
		GameObject gameObject = GameObject.Find("GameController");
		ctx = gameObject.GetComponent<Global.Context>();
	}
	
	void OnGUI()
	{
		// Set skin
		GUI.skin = gameTimerLabelSkin;
		
		// Label in the north-west corner
		GUI.Label( new Rect(BorderDistance, BorderDistance, triesLabelWidth, triesLabelHeigth), "Tries: " + ctx.GameLogic.tries);
	}
}
