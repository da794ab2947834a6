/*
 * Draws a two-line music credit label across the whole screen using the inspector-assigned style.
 */
using UnityEngine;
[System.Serializable]
public class music_by_s : MonoBehaviour
{
	public GUIStyle current_font;
	public music_by_s()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void OnGUI()
	{
		GUI.depth = -1;
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "Music By \n Jon Sample", current_font);
	}
	public virtual void Main()
	{
	}
}
