using UnityEngine;

//A coloured button's clip for each sound style
public class ButtonSounds : MonoBehaviour
{
	public AudioClip clipOriginal;
	public AudioClip clipDigital;
	public AudioClip clipPiano;
}
