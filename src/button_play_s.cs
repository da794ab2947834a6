/*
 * Runs the title screen's play button: Start sizes a touch rectangle from the screen, Update
 * hit-tests touches against it and loads scene1, and OnGUI draws the image scaled about that
 * rectangle's centre. Update and OnGUI share scale, which grows to 1.1 while a touch is inside,
 * and loading, which shows a full-screen overlay once a load starts. pause and play toggle
 * enabled, stopping or resuming both callbacks.
 */
using UnityEngine;
[System.Serializable]
public class button_play_s : MonoBehaviour
{
	public Texture2D image;
	[HideInInspector]
	public float touch_x;
	[HideInInspector]
	public float touch_y;
	[HideInInspector]
	public float width;
	[HideInInspector]
	public float height;
	[HideInInspector]
	public float mask_width;
	[HideInInspector]
	public float mask_height;
	[HideInInspector]
	public float x;
	[HideInInspector]
	public float y;
	[HideInInspector]
	public float mask_x;
	[HideInInspector]
	public float mask_y;
	private float scale;
	private int step;
	private int loading;
	public Texture2D loading_text;
	public Texture2D loading_back;
	public button_play_s()
	{
		scale = 1.0f;
	}
	public virtual void Start()
	{
		AdMobUnityPlugin.HideAds();
		// The rect is 40% by 30% of the screen, centred horizontally, with its top at 57% of the
		// height; e.g. 1000×600 gives 400×180 at (300, 342).
		width = Screen.width * 0.4f;
		height = Screen.height * 0.3f;
		x = (Screen.width - width) / 2.0f;
		y = Screen.height * 0.57f;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		if (mask_width != width)
		{
			float extra_width = mask_width - width;
			mask_x -= extra_width / 2.0f;
		}
		if (mask_height != height)
		{
			float extra_height = mask_height - height;
			mask_y -= extra_height / 2.0f;
		}
	}
	public virtual void Update()
	{
		step++;
		// Touches are ignored until more than 10 Updates have run.
		if (step > 10)
		{
			int i;
			// Reset every frame, so the image shrinks back as soon as no touch is inside.
			scale = 1.0f;
			for (i = 0; i < Input.touchCount; i++)
			{
				touch_x = Input.GetTouch(i).position.x;
				// Touch y counts from the bottom and GUI y from the top, so it is flipped before
				// the test; points on the edges miss.
				touch_y = Screen.height - Input.GetTouch(i).position.y;
				if (!(touch_x <= mask_x) && !(touch_x >= mask_x + mask_width) && !(touch_y <= mask_y) && !(touch_y >= mask_y + mask_height))
				{
					scale = 1.1f;
					if (Input.GetTouch(i).phase == TouchPhase.Began)
					{
						Application.LoadLevel("scene1");
						loading = 1;
						// A load by touch also shows a medium-rectangle ad at top middle.
						AdMobUnityPlugin.SetBanner("IAB_MRECT");
						AdMobUnityPlugin.SetPosition("middle", "top");
						AdMobUnityPlugin.ShowAds();
					}
				}
			}
		}
		// Space loads the same scene without showing the ad.
		if (Input.GetKeyDown("space"))
		{
			Application.LoadLevel("scene1");
			loading = 1;
		}
		if (Input.GetKeyDown("escape"))
			Application.Quit();
	}
	public virtual void OnGUI()
	{
		GUI.depth = -1;
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2.0f, y + height / 2.0f));
		GUI.DrawTexture(new Rect((Screen.width - Screen.width * 0.6f) / 2.0f, y, Screen.width * 0.6f, Screen.height * 0.4f), image);
		if (loading == 1)
		{
			GUI.depth = -10;
			// The identity matrix keeps the overlay from being scaled with the button.
			GUI.matrix = Matrix4x4.identity;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loading_back);
			GUI.DrawTexture(new Rect(Screen.width * 0.18f, Screen.height * 0.76f, Screen.width * 0.7f, Screen.height * 0.07f), loading_text);
		}
	}
	public virtual void Main()
	{
	}
	public virtual void pause()
	{
		enabled = false;
	}
	public virtual void play()
	{
		enabled = true;
	}
}
