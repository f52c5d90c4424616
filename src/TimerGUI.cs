/*
 * Counts the seconds since Start reset them in the shared game logic and shows the count in the
 * top-right corner on each GUI pass.
 */
using UnityEngine;

public class TimerGUI : MonoBehaviour 
{
	public GUISkin gameTimerLabelSkin;
	private Global.Context ctx;
	
	private int timerLabelWidth = 128;
	private int timerLabelHeigth = 48;
	private int BorderDistance = 16;
	
	void Start () 
	{
		// Error reporting if something went wrong
		if(gameTimerLabelSkin == null)
		{
			Debug.LogError("Please assign a gameTimerLabelSkin in the inspector!");
			return;
		}
		
		// Get Context
		GameObject gameObject = GameObject.Find("GameController");
		ctx = gameObject.GetComponent<Global.Context>();
		
		ctx.GameLogic.elapsedTime = 0.0f;
	}
	
	void Update()
	{
		ctx.GameLogic.elapsedTime += Time.deltaTime;
	}
	
	/// <summary>
	/// The {0:0} format rounds to whole seconds, so 12.6 shows as 13s.
	/// </summary>
	void OnGUI()
	{
		// Set skin
		GUI.skin = gameTimerLabelSkin;
		
		// Label in the north-east corner
		GUI.Label( new Rect(Screen.width - timerLabelWidth - BorderDistance, BorderDistance, timerLabelWidth, timerLabelHeigth), string.Format("{0:0}s", ctx.GameLogic.elapsedTime));
	}
}
