/*
 * Draws a button in the top-left corner and loads scene_menu when a touch begins inside it. It
 * enlarges the image by 10% while any touch is over it. Start fixes the bounds at a quarter of the
 * screen width and a seventh of its height.
 */
using UnityEngine;
using System;

[System.Serializable]
public class menu_button2_s : MonoBehaviour {


    public Texture2D image;
    [HideInInspector]
    public float touch_x, touch_y;

    [HideInInspector]
    public float width, height;

    [HideInInspector]
    public float mask_width, mask_height;

    [HideInInspector]
    public float x, y;

    [HideInInspector]
    public float mask_x, mask_y;

    float scale;

    start_s start_s;

    public virtual void Awake()
    {
        
		// GameObject.Find returns null when no object named "start" exists, and GetComponent on
		// that null then throws.
		start_s = GameObject.Find("start").GetComponent("start_s") as start_s;
    }

    public menu_button2_s()
    {
        this.scale = 1;
    }
    
    public virtual void  Start(){

		width = Screen.width / 4;
		height = Screen.height / 7;

		
		x = 0;
		y = 0;

		mask_width = width;
		mask_height = height;

		mask_x = x;
		mask_y = y;

		if (mask_width != width)
		{
			float r = mask_width - width;
			mask_x = mask_x - r / 2;
		}


		if (mask_height != height)
		{
			float r = mask_height - height;
			mask_y = mask_y - r / 2;
		}

	}


	public virtual void  Update () {


		int i; 

		// Scale is reset every frame, so the enlarged look lasts only while a touch stays over the
		// button.
		scale = 1;


		for (i = 0; i < Input.touchCount; i++)
		{
			touch_x = Input.GetTouch(i).position.x;
			touch_y = Screen.height - Input.GetTouch(i).position.y;



			// A touch counts only strictly inside the mask; points exactly on its edges are
			// rejected.
			if (!(touch_x <= mask_x || touch_x >= mask_x + mask_width || touch_y <= mask_y || touch_y >= mask_y + mask_height))
			{
				scale = 1.1f;

				if (Input.GetTouch(i).phase == TouchPhase.Began)
					Application.LoadLevel("scene_menu");
			}

		}

	}
	
	public virtual void  OnGUI (){

		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));
		GUI.DrawTexture(new Rect(x, y, width, height), image);
	}

    public virtual void pause()
    {
        this.enabled = false;
    }

    public virtual void play()
    {
        this.enabled = true;
    }
}
