/*
 * Measures frame rate as the mean of timeScale / deltaTime over 0.5 s windows; at 30 fps each
 * frame adds 30 and 15 frames average to 30.
 */
using UnityEngine;
[System.Serializable]
public class fps_s : MonoBehaviour
{
	public GUIStyle current_font;
	public float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;
	private string fps_text;
	private int step;
	private start_s start_s;
	public float fps_verefy;
	private float curr_fps;
	public int verefy_enabled;
	public fps_s()
	{
		updateInterval = 0.5f;
		verefy_enabled = 1;
	}
	public virtual void Start()
	{
		start_s = (start_s)GameObject.Find("start").GetComponent("start_s");
	}
	public virtual void Update()
	{
		timeleft -= Time.deltaTime;
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		if (timeleft <= 0.0)
		{
			curr_fps = accum / frames;
			fps_text = "fps:" + curr_fps.ToString("f0");
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
		if (verefy_enabled == 1)
		{
			// While enabled, fps_verefy drifts down 0.3 per frame below 28 fps and up 0.1
			// otherwise; curr_fps stays 0 until the first window closes, so it falls at first.
			if (curr_fps < 28)
				fps_verefy -= 0.3f;
			else
				fps_verefy += 0.1f;
		}
	}
	public virtual void OnGUI()
	{
	}
	public virtual void Main()
	{
		Application.targetFrameRate = 30;
	}
}
