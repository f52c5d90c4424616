/*
 * Base for level objects that react to players. displayBad plays a sound and tints the material
 * red. Update reverts that tint to white after 0.4 seconds. displayGood tints green until
 * displayNormal is called. The sound depends on the player field, which subclasses set from the
 * colliding player before calling these methods.
 */
using UnityEngine;
using Global;

namespace Level
{
	public class BaseController : MonoBehaviour
	{
		public AudioClip effectGum;
		public AudioClip effectRock;

		public Global.Player player;

		private float flashTimer;
		private float flashTime = 0.4f;
		private bool isFlash=false;
		protected Context ctx;

		protected virtual void Start()
		{
			GameObject gameObject = GameObject.Find ("GameController");
			ctx = gameObject.GetComponent<Context> ();
		}
		
		protected virtual void Update() {
			if (isFlash) {
				flashTimer+=Time.deltaTime;
				// The timer counts only while flashing and resets on expiry, so each flash lasts
				// just over flashTime.
				if(flashTimer>flashTime) {
					isFlash=false;
					flashTimer=0;
					displayNormal();
				}
			}
		}

		protected void displayBad() {
			isFlash = true;
			playEffect ();
			renderer.material.shader = Shader.Find ("Transparent/Specular");
			renderer.material.SetColor ("_Color", Color.red);
		}

		protected void displayGood() {
			renderer.material.shader = Shader.Find ("Transparent/Specular");
			renderer.material.SetColor ("_Color", Color.green);
		}

		protected void displayNormal() {
			isFlash = false;
			renderer.material.shader = Shader.Find ("Transparent/Diffuse");
			renderer.material.SetColor ("_Color", Color.white);
		}

		protected void playEffect() {
			if (ctx.GameLogic.isSFX) {
				if(player == Player.Gum) {
					AudioSource.PlayClipAtPoint(effectGum, Vector3.zero);
				}else {
					AudioSource.PlayClipAtPoint(effectRock, Vector3.zero);
				}
			}
		}

	}
}
