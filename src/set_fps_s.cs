/*
 * Caps the application's target frame rate at 30 when started.
 */
using UnityEngine;
[System.Serializable]
public class set_fps_s : MonoBehaviour
{
	public set_fps_s()
	{
	}
	public virtual void Start()
	{
		Application.targetFrameRate = 30;
	}
	public virtual void Update()
	{
	}
	public virtual void Main()
	{
	}
}
