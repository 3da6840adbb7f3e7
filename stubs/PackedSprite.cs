// Stand-in for SpriteManager 2's PackedSprite, a sprite renderer: it keeps what it shows and prints each change.
using UnityEngine;

public class PackedSprite : Renderer
{
	public float width;
	public float height;

	private string m_sAnim;
	private int m_nFrame;
	private bool m_bHidden;

	public void PlayAnim(string name, int frame)
	{
		if(name == m_sAnim && frame == m_nFrame)
			return;
		m_sAnim = name;
		m_nFrame = frame;
		Debug.Log("[sprite] " + this.name + " " + name + " frame " + frame);
	}

	//An animation by its index is named by the index
	public void PlayAnim(int index, int frame)
	{
		PlayAnim(index.ToString(), frame);
	}

	public void PlayAnim(int index)
	{
		PlayAnim(index, 0);
	}

	//The sprite stays at the frame it shows
	public void PauseAnim()
	{
	}

	public void Hide(bool hide)
	{
		if(hide == m_bHidden)
			return;
		m_bHidden = hide;
		Debug.Log("[sprite] " + name + (hide ? " hidden" : " shown"));
	}

	public bool IsHidden()
	{
		return m_bHidden;
	}

	public void SetColor(Color color)
	{
		Debug.Log("[sprite] " + name + " color " + color);
	}
}
