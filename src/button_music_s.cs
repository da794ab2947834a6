/*
 * Shows a bottom-left toggle that switches background music on and off and keeps the choice in
 * PlayerPrefs under "music" as "1" or "0". Start sizes the button, loads or seeds the stored
 * choice into value, and plays mus1 when it is "1". Update flips value, the stored string and
 * playback on each new touch inside the button. OnGUI picks image_on or image_off from value.
 */
using UnityEngine;
using System; 
[System.Serializable]
public class button_music_s : MonoBehaviour
{
    public Texture2D image_on, image_off;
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

    /// <summary>
    /// 1 means music on and 0 off; OnGUI reads it to choose the texture, and touches toggle it.
    /// </summary>
    int value;
    /// <summary>
    /// Frame counter; touches are ignored until it passes 10, so the first ten updates cannot
    /// toggle music.
    /// </summary>
    int step;

    public AudioClip mus1; 


    public button_music_s()
    {
        this.scale = 1;

        value = 1;
    }
    
    public virtual void  Start () {

		// Float divisors keep fractions: a 1080x1920 screen gives about 251x295, with the top near
		// y 1625.
		width = (Screen.width / 4.3f);
		height = (Screen.height / 6.5f);

		x = 0;
		y = (Screen.height - height);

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




		// An empty string means nothing is stored yet, so music defaults to on and "1" is saved
		// for later runs.
		if (PlayerPrefs.GetString("music") == string.Empty)
		{
			print("none"); 
				PlayerPrefs.SetString("music", "1");
			 value = 1; 
		}
		else
			value = (int) UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("music"));


		if (UnityScript.Lang.UnityBuiltins.parseFloat(PlayerPrefs.GetString("music")) == 1)
		{ 
			GetComponent<AudioSource>().clip = mus1; 
			GetComponent<AudioSource>().Play();
		}

	}
	public virtual void  Update () {

		step++; 

		if (step > 10)
		{


			int i; 

			scale = 1;


			for (i = 0; i < Input.touchCount; i++)
			{
				touch_x = Input.GetTouch(i).position.x;
				// Touch y counts up from the bottom, while GUI rectangles count down from the top,
				// so it is flipped before the hit test.
				touch_y = Screen.height - Input.GetTouch(i).position.y;



				if (!(touch_x <= mask_x || touch_x >= mask_x + mask_width || touch_y <= mask_y || touch_y >= mask_y + mask_height))
				{
					scale = 1.1f;


					if (Input.GetTouch(i).phase == TouchPhase.Began)
						if (value == 0)
						{
							value = 1;

							PlayerPrefs.SetString("music", "1");
							GetComponent<AudioSource>().Play();
						}
						else
						{
							value = 0;
							PlayerPrefs.SetString("music", "0");

							GetComponent<AudioSource>().Stop();
						}

				}

			}
		}
	
	}
	
	public virtual void  OnGUI (){
		
		GUI.depth = -1; 

		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));
		if (value == 1)
			GUI.DrawTexture(new Rect(x, y, width, height), image_on);
		else
			GUI.DrawTexture(new Rect(x, y, width, height), image_off);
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
