/*
 * Acts as the game-over main-menu button. When a mouse release (debug builds only) or the end of
 * the first touch hits this object's collider, it scales the sprite, plays its clip if set and
 * loads MainMenu 0.2 s later.
 */
using UnityEngine;
using System.Collections;

public class GameOver_MMButtonScript : MonoBehaviour 
{
	Camera cam;
	
	// Use this for initialization
	void Start () 
	{
		cam = Camera.mainCamera;	
	}
		
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonUp(0) && Debug.isDebugBuild)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			// Collider.Raycast tests only this collider, so other colliders along the ray are
			// ignored.
			if(collider.Raycast(ray, out hit, 1000)) 
			{
				Helper.Scale(GetComponent<PackedSprite>(), 1.2f, 1, 0.2f);
				
				if(audio.clip)
				{
					audio.Play();
				}
				StartCoroutine(LoadMenu());
			}
		}
		
		if(Input.touchCount > 0)
		{
			Touch myTouch = Input.GetTouch(0);

			if(myTouch.phase == TouchPhase.Ended)
			{
				Ray ray = cam.ScreenPointToRay(myTouch.position);
				RaycastHit hit;

				if(collider.Raycast(ray, out hit, 1000)) 
				{
					Helper.Scale(GetComponent<PackedSprite>(), 1.2f, 1, 0.2f);
					
					if(audio.clip)
					{
						audio.Play();
					}
					StartCoroutine(LoadMenu());
				}				
			}		
		}
	}

	IEnumerator LoadMenu()
	{
		yield return new WaitForSeconds(0.2f);
		
		Application.LoadLevel("MainMenu");
	}
}
