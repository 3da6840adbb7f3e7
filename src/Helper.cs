using UnityEngine;

public class Helper
{
	public static bool bFlurryStarted = false;
	
	//Pops the sprite to fTo and back to fBack within fTime
	public static void Scale(PackedSprite sprite, float fTo, float fBack, float fTime)
	{
		sprite.transform.localScale = new Vector3(fBack, fBack, 1);
		iTween.PunchScale(sprite.gameObject, new Vector3(fTo - fBack, fTo - fBack, 0), fTime);
	}
	
	//A touch began, or the mouse went down
	public static bool GetAnyButtonDown()
	{
		return (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0);
	}
	
	//The first touch, else the mouse
	public static Vector3 TouchPosition()
	{
		if(Input.touchCount > 0)
			return Input.GetTouch(0).position;
		return Input.mousePosition;
	}
}
