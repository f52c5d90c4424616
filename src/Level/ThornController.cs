/*
 * Hazard that, on collision, takes the touching player's character, shows the bad display and
 * respawns that player.
 */
using UnityEngine;

namespace Level 
{
	public class ThornController : BaseController 
	{
		void OnCollisionEnter(Collision collision) 
		{
			player = collision.gameObject.GetComponent<PlayerController>().player;
			displayBad();
			collision.gameObject.GetComponent<PlayerController>().Respawn();
		}	
	}
}
