/*
 * Adds an AudioSource at Start and plays the assigned clip if music is enabled. Each frame it
 * follows the shared isMusic flag: it stops playback when music is off and restarts a looping clip
 * when music is turned back on. A non-looping clip is never restarted.
 */
using UnityEngine;

namespace Global
{
	/// <summary>
	/// Music controller.
	/// Every gameobject, who should have a background music.
	/// </summary>
	public class MusicController : MonoBehaviour
	{
		public AudioClip music;
		public bool isLoop = true;

		protected Context ctx;
		private AudioSource audioSource;

		private void Start()
		{
			GameObject gameObject = GameObject.Find ("GameController");
			ctx = gameObject.GetComponent<Context> ();
			audioSource = base.gameObject.AddComponent<AudioSource> ();
			audioSource.clip = music;
			audioSource.loop = isLoop;
			playMusic ();
		}
		
		private void Update()
		{
			if (!ctx.GameLogic.isMusic && audioSource.isPlaying) {
				audioSource.Stop();
			} 
			if (ctx.GameLogic.isMusic && !audioSource.isPlaying && isLoop) {
				audioSource.Play ();
			}

		}
		protected void playMusic() {
			if (ctx.GameLogic.isMusic) {
				audioSource.Play (); 
			}
		}
		
	}
}
