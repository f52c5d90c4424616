/*
 * Goal zone that counts the players inside it. A player entering adds one to
 * LevelLogic.homeCounter, with a green tint and a sound; a player leaving subtracts one.
 * LevelLogic finishes the level at two.
 */
using UnityEngine;

namespace Level{
	public class HomeController : BaseController
	{
		private LevelLogic logic;
		
		protected override void Start()
		{
			base.Start();
			GameObject gameObject = GameObject.Find ("GameController");
			logic = gameObject.GetComponent<LevelLogic>();
		}

		private void OnTriggerEnter(Collider collider) {
			if (collider.gameObject.tag == "p1" || collider.gameObject.tag == "p2") {
				player = collider.gameObject.GetComponent<PlayerController>().player;
				displayGood ();
				playEffect();
					logic.homeCounter++;
			}

		}

		private void OnTriggerExit(Collider collider) {
			if (collider.gameObject.tag == "p1" || collider.gameObject.tag == "p2") {
				displayNormal ();
				logic.homeCounter--;
			}
		}
	}
}
