/*
 * Stretches the assigned back_image texture over the whole screen on every GUI pass, at any
 * resolution.
 */
using UnityEngine;

[System.Serializable]
public class back_image_s : MonoBehaviour {

    public Texture2D back_image;

    public back_image_s()
    {
    }
    
    public virtual void  Start () {
	
	}
	
	public virtual void  Update () {
		
	
	}
	
	public virtual void  OnGUI (){
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), back_image);
	}
}
