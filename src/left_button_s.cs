/*
 * Draws a semi-transparent button at the bottom-left. While it is held, Update sets the left flag
 * on the linked triple_block_s. The flag is 1 on the first held frame, 0 for the next ten, then 1
 * on every frame after that, so a tap gives one step and a long press repeats. Releasing or
 * cancelling clears both the counter and the flag.
 */
using UnityEngine;

[System.Serializable]
public class left_button_s : MonoBehaviour {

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

    public GameObject my_block; 
    public triple_block_s my_block_s ;


    /// <summary>
    /// Held-frame counter: each touch inside the button adds one per frame, and it resets to 0 when
    /// no touch is inside.
    /// </summary>
    int stat_left;

    public left_button_s()
    {
        this.scale = 1;
    }
    
    public virtual void  Start () {
		
		// Screen sizes are ints, so these divisions truncate; for example, 1920/8 gives 240.
		width = Screen.width / 4;
		height = Screen.height / 8;

		x = 0;
		y = Screen.height - height;

		// The touch area is 20 pixels larger than the image. The centering below spreads the extra
		// 10 onto each side.
		mask_width = width + 20;
		mask_height = height + 20;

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

		int is_touch = 0; 

		// Without a linked block, the whole touch check is skipped.
		if (my_block_s != null)
		{
			for (i = 0; i < Input.touchCount; i++)
			{
				touch_x = Input.GetTouch(i).position.x;
				touch_y = Screen.height - Input.GetTouch(i).position.y;



				if (!(touch_x <= mask_x || touch_x >= mask_x + mask_width || touch_y <= mask_y || touch_y >= mask_y + mask_height))
				{
					is_touch = 1; 
					scale = 1.1f;

					stat_left++;

					// Trace over held frames 1, 2–11 and 12 onward: left is 1, then 0, then 1 each
					// frame.
					if (stat_left == 1)
					{
						
						my_block_s.left = 1;
						
						
					}
					else
					{
						my_block_s.left = 0;
					}

					if (stat_left > 10)
					{
						my_block_s.left = 1;
					}

					if (Input.GetTouch(i).phase == TouchPhase.Canceled)
					{
						stat_left = 0;
						my_block_s.left = 0;
					}


				}



			}

			if (is_touch == 0)
			{
				scale = 1;
				stat_left = 0;
				my_block_s.left = 0;
			}

		}
	
	
	}
	
	public virtual void  OnGUI (){
		GUI.color =
new
UnityEngine.Color(1f,1f,1f,0.8f);
		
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
