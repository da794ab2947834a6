/*
 * Tracks touches inside a 100x100 area centred on the screen's top-left corner and sets scale to
 * 1.1 while a touch is there, with no other effect. OnGUI draws the image in a zero-size rectangle
 * at the origin and does not apply scale.
 */
using UnityEngine;

[System.Serializable]
public class touch_button_script : MonoBehaviour
{
 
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

    public touch_button_script()
    {
       
        this.scale = 1;
    }
    
    public virtual void  Start () {

		width = 0;
		height = 0;

		x = 0;
		y = 0;

		// With width and height at 0, centering moves the mask by 50, giving a square from -50 to
		// 50. Only the on-screen part, strictly between 0 and 50, can register a touch.
		mask_width = width + 100;
		mask_height = height + 100;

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

		// Reset each frame so that scale reflects only the current touches.
		scale = 1;


		for (i = 0; i < Input.touchCount; i++)
		{
			touch_x = Input.GetTouch(i).position.x;
			touch_y = Screen.height - Input.GetTouch(i).position.y;



			if (!(touch_x <= mask_x || touch_x >= mask_x + mask_width || touch_y <= mask_y || touch_y >= mask_y + mask_height))
			{
				scale = 1.1f;
			}

		}

	}

    public virtual void  OnGUI (){
		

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
