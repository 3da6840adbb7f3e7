using UnityEngine;

//Lives in the Plugins prefab that the main menu keeps across scenes
public class MEL : MonoBehaviour
{
	//One button texture per ButtonStyle
	public Texture[] m_ButtonTextures;
	
	public static Texture GetButtonTexture(ButtonStyle eStyle)
	{
		MEL mel = (MEL)FindObjectOfType(typeof(MEL));
		return mel.m_ButtonTextures[(int)eStyle];
	}
}
