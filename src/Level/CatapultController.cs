/*
 * Catapult that tints green while a player touches it. While its linked trigger has set
 * isTriggered, it plays a sound and applies an upward impulse of power on every physics step of
 * contact.
 */
using UnityEngine;

namespace Level
{
	public class CatapultController : BaseController, IReceiver
	{
		public float power=220;

		private bool isTriggered;

		private void OnCollisionStay(Collision collision) {
			player = collision.gameObject.GetComponent<PlayerController>().player;
			displayGood ();
			if (isTriggered) {
			    	playEffect();
					collision.gameObject.rigidbody.AddForce (Vector3.up * power, ForceMode.Impulse);
			}
		}
		
		private void OnCollisionExit(Collision collision) {
			displayNormal ();
		}

		public void sendTrigger(bool isTriggered) {
			this.isTriggered = isTriggered;
		}

	}
}
