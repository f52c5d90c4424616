/*
 * Builds a level when the scene starts. It sorts the level files, steps the shared counter with
 * wrap-around and reads the chosen file as a 45-by-80 character grid, creating one object per
 * symbol. Catapults and triggers are paired by the digit after a c or @ marker. Update loads the
 * finish scene once both players are home.
 */
using System.Linq;
using UnityEngine;
using Global;


namespace Level
{
	public class LevelLogic : BaseLogic
	{
		/// <summary>
		/// Lines past 45 and columns past 80 are ignored.
		/// </summary>
		private const int maxRows = 45;
		private const int maxCols = 80;

		public GameObject playerSteel;
		public GameObject playerGum;
		public GameObject home;
		public GameObject catapult;
		public GameObject trigger;
		public GameObject fire;
		public GameObject stone;
		public GameObject grass;
		public GameObject water;
		public GameObject thornTop;
		public GameObject thornBottom;
		public GameObject thornLeft;
		public GameObject thornRight;

		public int homeCounter = 0;

		/// <summary>
		/// Indexed by link digit; only 1 to 9 reach createElement. Reusing a digit overwrites its
		/// slot.
		/// </summary>
		private GameObject[] triggers = new GameObject[10];
		private GameObject[] receivers = new GameObject[10];

		protected override void Start()
		{
			base.Start ();
			ctx.GameLogic.tries = 0;
			string[] files;
			// Throws DirectoryNotFoundException if levelPath does not exist, so nothing is built.
			files = System.IO.Directory.GetFiles (ctx.GameLogic.levelPath, "*"+ctx.GameLogic.levelFileExtension);

			// Full paths sort by name, so padded 02 precedes 10, but unpadded 10 precedes 2.
			string[] sortedFiles = files.OrderBy (f => f).ToArray ();
		
			// With 3 files, counter 2 becomes 3 and wraps to 0; counter -2 becomes -1 and wraps to
			// 2.
			ctx.GameLogic.currentLevelCounter++;

			if (ctx.GameLogic.currentLevelCounter < 0) {
				ctx.GameLogic.currentLevelCounter = sortedFiles.Length-1;
			}
			if (ctx.GameLogic.currentLevelCounter >= sortedFiles.Length) {
				ctx.GameLogic.currentLevelCounter = 0;
			}
			if (sortedFiles != null && sortedFiles.Length > 0) { 
				ctx.GameLogic.currentLevel = sortedFiles [ctx.GameLogic.currentLevelCounter];

				string[] lines = System.IO.File.ReadAllLines(ctx.GameLogic.currentLevel);
				string line;
				char c;
				// Remembers the previous cell's marker and is not reset between rows. A digit
				// after c or @ is a link number. A 1 or 2 spawns a player only after Air. After
				// other markers, createElement returns null.
				LevelElement current = LevelElement.Air;

				GameObject element = null;
				// Row i is placed at y=44-i and column j at x=j, so the first line is the top of
				// the level.
				if (lines.Length >= maxRows) {
					for (int i=44; i>=0; i--) {
						line=lines[i];
						if(line.Length >=maxCols) {
							for (int j=0; j<maxCols; j++) {
								c=line[j];
								if(c.Equals('#')) {
									current=LevelElement.Stone;
									element = (GameObject)Instantiate(stone, new Vector3(j, 44-i, 0), Quaternion.identity);	
									element.transform.Rotate(0, -180, 0);
								}else if(c.Equals('x')) {
									current=LevelElement.Grass;
									element = (GameObject)Instantiate(grass, new Vector3(j, 44-i, 0), Quaternion.identity);	
									element.transform.Rotate(0, -180, 0);
								} else if(c.Equals('1')) {
									if(current == LevelElement.Air) {
										element = (GameObject)Instantiate(playerGum, new Vector3(j, 44-i, 0), Quaternion.identity);	
										element.transform.Rotate(0, -180, 0);
										// Reduces the prefab's x and y scale by 0.2; z is
										// unchanged.
										element.transform.localScale += new Vector3(-0.2f, -0.2f, 0);
									}else {
										element = createElement(j, 44-i, current, 1);
									}
								} else if(c.Equals('2')) {
									if(current == LevelElement.Air) {
										element = (GameObject)Instantiate(playerSteel, new Vector3(j, 44-i, 0), Quaternion.identity);
										element.transform.Rotate(0, -180, 0);
										element.transform.localScale += new Vector3(-0.4f, -0.4f, 0);
									}else {
										element = createElement(j, 44-i, current, 2);
									}
								}else if(c.Equals('3')) {
									element = createElement(j, 44-i, current, 3);
								}else if(c.Equals('4')) {
									Debug.Log ("Element on Index "+ i + "/" + j);
									element = createElement(j, 44-i, current, 4);
								}else if(c.Equals('5')) {
									element = createElement(j, 44-i, current, 5);							
								}else if(c.Equals('6')) {
									element = createElement(j, 44-i, current, 6);
								}else if(c.Equals('7')) {
									element = createElement(j, 44-i, current, 7);
								}else if(c.Equals('8')) {
									element = createElement(j, 44-i, current, 8);
								}else if(c.Equals('9')) {
									element = createElement(j, 44-i, current, 9);
								}  else if(c.Equals('c')) {
									current=LevelElement.Catapult;
								} else if(c.Equals('@')) {
									current=LevelElement.Trigger;
								} else if(c.Equals('f')) {
									current=LevelElement.Fire;
									element = (GameObject)Instantiate(fire, new Vector3(j, 44-i, 0), Quaternion.identity);	
									element.transform.Rotate(0, -180, 0);
								} else if(c.Equals('w')) {
									current=LevelElement.Water;
									element = (GameObject)Instantiate(water, new Vector3(j, 44-i, 0), Quaternion.identity);	
									element.transform.Rotate(0, -180, 0);
								} else if(c.Equals('v')) {
									current=LevelElement.ThornTop;
									element = (GameObject)Instantiate(thornTop, new Vector3(j, 44-i, 0), Quaternion.identity);
									element.transform.Rotate(0, -180, 0);
								} else if(c.Equals('^')) {
									current=LevelElement.ThornBottom;
									element = (GameObject)Instantiate(thornBottom, new Vector3(j, 44-i, 0), Quaternion.identity);	
									element.transform.Rotate(0, -180, 0);
								} else if(c.Equals('>')) {
									current=LevelElement.ThornLeft;
									element = (GameObject)Instantiate(thornLeft, new Vector3(j, 44-i, 0), Quaternion.identity);	
									element.transform.Rotate(0, -180, 0);
								} else if(c.Equals('<')) {
									current=LevelElement.ThornRight;
									element = (GameObject)Instantiate(thornRight, new Vector3(j, 44-i, 0), Quaternion.identity);	
									element.transform.Rotate(0, -180, 0);
								} else if(c.Equals('h')) {
									// The home spans two cells. j++ skips the next character, so h
									// at column 30 is centred at 30.5 and the scan resumes at 32.
									current=LevelElement.Home;
									element = (GameObject)Instantiate(home, new Vector3(j+0.5f, 44-i, 0), Quaternion.identity);
									j++;
								} else if(c.Equals('p')) {
									current=LevelElement.Player;
								} else {
									current=LevelElement.Air;
								}	
							}	
						} else	 {
							// A short row is skipped entirely.
							Debug.LogWarning("The row "+i+" from file '"+ctx.GameLogic.currentLevel+"' is shorter than "+maxCols);
						}
					}
				} else {
						Debug.LogError("The file '"+ctx.GameLogic.currentLevel+"' contains less than "+maxRows+" rows");
				}
				ctx.GameLogic.State = GameState.Playing;
			} else {	
				Debug.LogWarning ("No levels found!");
			}
		}

		protected override void Update() {
			base.Update ();
			// Counts entries into home zones, so two means both players are inside.
			if (homeCounter >= 2) {
				Application.LoadLevel (Global.GameScene.Finish.ToString ());
			}
		}
		
		/// <summary>
		/// Places a catapult or trigger half a cell left of x and records it under connection.
		/// Whichever half of a pair comes second sets the trigger's receiver, so file order does
		/// not matter.
		/// </summary>
		private GameObject  createElement(float x, float y, LevelElement element, int connection) {
			GameObject newObject = null;
			if (element == LevelElement.Catapult) {
				newObject = (GameObject)Instantiate (catapult, new Vector3 (x-0.5f, y, 0), Quaternion.identity);
				newObject.transform.Rotate (0, -180, 0);
				receivers[connection]=newObject;

				GameObject trig = triggers[connection];
				if(trig != null) {
					TriggerController tc = trig.GetComponent<TriggerController>();
					tc.receiver = newObject.GetComponent<CatapultController>();
				}
			} else if (element == LevelElement.Trigger) {
				newObject = (GameObject)Instantiate (trigger, new Vector3 (x-0.5f, y, 0), Quaternion.identity);
				newObject.transform.Rotate (0, -180, 0);
				triggers[connection]=newObject;

				GameObject recv = receivers[connection];
				if(recv != null) {
					TriggerController tc = newObject.GetComponent<TriggerController>();
					tc.receiver = recv.GetComponent<CatapultController>();
				}
			}
			return newObject;
		}
	}

}
