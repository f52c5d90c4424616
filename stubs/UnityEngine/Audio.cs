/*
 * Stand-in for the Unity engine's audio (Unity can't run here): nothing sounds; each play and stop
 * prints a line starting "audio:" with the clip's name.
 */
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.Print("audio: play " + clip.name);
		}

		public void Stop()
		{
			isPlaying = false;
			Engine.Print("audio: stop " + clip.name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Engine.Print("audio: " + clip.name + " at " + position);
		}
	}
}
