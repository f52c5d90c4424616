/*
 * Fire hazard: a collider tagged p1 flashes it red with a sound and respawns that player; other
 * colliders are ignored.
 */
using UnityEngine;

namespace Level
{
	public class FireController : BaseController
	{
	
		private void OnCollisionEnter(Collision collision) {
			if (collision.collider.tag == "p1") {
				player = collision.gameObject.GetComponent<PlayerController>().player;
				displayBad ();
				collision.gameObject.GetComponent<PlayerController>().Respawn();
			}
		}
	}
}
