/*
 * Fits each camera not tagged Black_Background to a centred viewport with the 320:480 aspect
 * ratio, once at Start, leaving bars over the rest of the screen. ViewportRect separately returns
 * a fixed rect.
 */
using UnityEngine;

public class DeviceManager : MonoBehaviour 
{
	private Rect m_rViewportRect;
	private float _origScreenWidth = 320;
    private float _origScreenHeight = 480;
	
	// Use this for initialization
	void Start () 
	{
        float origAspectRatio = _origScreenWidth / _origScreenHeight;

        // Calculate the current aspect ratio
        float curAspectRatio = (float)Screen.width/Screen.height;

        Rect secCamRect = new Rect();

        float width = 0;
		float height = 0;
        // A screen wider than 2:3 keeps full height and narrows the width. For example, at
        // 768x1024 the ratio 0.75 exceeds 0.667, so width is 1024*0.667=683, rect width is 0.889
        // and x is 0.056. Otherwise the rect keeps full width with a reduced, centred height.
        if (curAspectRatio > origAspectRatio)
        {
            width = Screen.height * origAspectRatio;
            secCamRect.height = 1;
            secCamRect.width = width / Screen.width;
            secCamRect.y = 0;
            secCamRect.x = (1 - secCamRect.width) / 2; // center the rect
        }
        else
        {
			height = Screen.width / origAspectRatio;
			secCamRect.width = 1;
            secCamRect.height = height / Screen.height;
			secCamRect.x = 0;
			secCamRect.y = (1 - secCamRect.height) / 2; // center the rect
        }
		
		
        for (int i = 0; i < Camera.allCameras.Length; i++)
        {
			Camera cam = Camera.allCameras[i];
			// Cameras with this tag keep their full-screen rect.
			if(cam.tag.Contains("Black_Background"))
				continue;
            
            // Set the rects for each of the cameras
            cam.rect = secCamRect;
        }
	}

	public Rect ViewportRect()
	{
		m_rViewportRect = new Rect(-480, 320, 960, 640);
		return m_rViewportRect;
	}
}
