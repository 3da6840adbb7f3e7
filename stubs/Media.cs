// Stand-in for Unity's sound and rendering (UnityEngine): sounds print what they play; clips and textures are named placeholders.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class Texture : Object
	{
		public Texture(string name)
		{
			this.name = name;
		}
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	public class TextMesh : Component
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			Print(clip);
		}

		//Nothing plays on past the printed line
		public void Stop()
		{
		}

		public void PlayOneShot(AudioClip clip)
		{
			Print(clip);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Print(clip);
		}

		private void Print(AudioClip played)
		{
			if(played)
				Debug.Log("[audio] " + name + ": " + played.name);
		}
	}
}
