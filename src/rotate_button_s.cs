/*
 * Draws a semi-transparent button in the rightmost quarter of the bottom row. When a touch begins
 * inside it, the button sets change to 1 on the triple_block_s of the object named
 * "triple_block(Clone)". Nothing happens if that object is absent or if fall_button_s, found in
 * Start on "gui_drawer", has a non-zero press.
 */
using UnityEngine;

[System.Serializable]
public class rotate_button_s : MonoBehaviour {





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


    fall_button_s fall_button_s;

    public rotate_button_s()
    {
        this.scale = 1;
    }
    
    public virtual void  Start () {

		
		width = Screen.width / 4;
		height = Screen.height / 8;

		// This is the fourth of four quarter-width slots. The mask is 40 pixels larger, so it
		// reaches 20 past the image on every side.
		x = width*3;
		y = Screen.height - height;

		mask_width = width + 40;
		mask_height = height + 40;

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

		fall_button_s = GameObject.Find("gui_drawer").GetComponent("fall_button_s") as fall_button_s;

	}
	public virtual void  Update () {


		int stat = 0; 

		int i;

		triple_block_s my_block_s;
		 GameObject block_object; 


		for (i = 0; i < Input.touchCount; i++)
		{
			touch_x = Input.GetTouch(i).position.x;
			touch_y = Screen.height - Input.GetTouch(i).position.y;




			if (!(touch_x <= mask_x || touch_x >= mask_x + mask_width || touch_y <= mask_y || touch_y >= mask_y + mask_height))
			{
				stat = 1;
				scale = 1.1f;

				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{

					// The block is looked up only on a touch's first frame, not every frame; Find
					// returns the first object with that name.
					block_object = GameObject.Find("triple_block(Clone)");

					// While fall_button_s.press is non-zero, a new touch here leaves change
					// untouched.
					if (block_object != null && fall_button_s.press == 0)
					{

						my_block_s = block_object.GetComponent("triple_block_s") as triple_block_s;

						my_block_s.change = 1;
						

					}
					
				}
			
			}



		}

		// With no touch over the button this frame, it returns to normal size.
		if (stat == 0)
			scale = 1;
	
	
	}

    public virtual void pause()
    {
        this.enabled = false;
    }

    public virtual void play()
    {
        this.enabled = true;
    }
	
	public virtual void  OnGUI (){
GUI.color =
new
UnityEngine.Color(1f,1f,1f,0.8f);
		
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));
		GUI.DrawTexture(new Rect(x, y, width, height), image);
	}

}
