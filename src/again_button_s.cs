/*
 * Draws a restart button centred along the bottom edge of the screen and reloads the level named
 * scene1 when a touch begins inside it. Start sizes the button from the screen once. Update tests
 * every touch against the mask rectangle each frame and sets scale. OnGUI reads scale to draw the
 * texture ten percent larger while any touch is over it. pause and play switch the component off
 * and on, which stops both Update and OnGUI.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class again_button_s : MonoBehaviour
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
    private start_s start_s;
    public again_button_s()
    {
        scale = 1;
    }
    public virtual void Awake()
    {
        this.start_s = GameObject.Find("start").GetComponent("start_s") as start_s;
    }
    public virtual void Start()
    {
        // Screen.width and Screen.height are ints, so these divisions truncate; on an 800x480
        // screen width is 266, height 96, x is 400 - 133 = 267 and y is 384.
        this.width = Screen.width / 3;
        this.height = Screen.height / 5;
        this.x = Screen.width / 2 - this.width / 2;
        this.y = Screen.height - this.height;
        // The mask equals the button here, so the two centring branches below leave mask_x and
        // mask_y at x and y.
        this.mask_width = this.width;
        this.mask_height = this.height;
        this.mask_x = this.x;
        this.mask_y = this.y;
        if (this.mask_width != this.width)
        {
            float extra_width = this.mask_width - this.width;
            this.mask_x -= extra_width / 2;
        }
        if (this.mask_height != this.height)
        {
            float extra_height = this.mask_height - this.height;
            this.mask_y -= extra_height / 2;
        }
    }
    public virtual void Update()
    {
        int i = 0;
        this.scale = 1;
        for (i = 0; i < Input.touchCount; i += 1)
        {
            this.touch_x = Input.GetTouch(i).position.x;
            // Touch positions have their origin at the bottom-left while GUI rectangles use the
            // top-left, so y is flipped.
            this.touch_y = Screen.height - Input.GetTouch(i).position.y;
            // Strict comparisons: a touch lying exactly on an edge of the mask is not a hit.
            if (!(this.touch_x <= this.mask_x) && !(this.touch_x >= this.mask_x + this.mask_width) && !(this.touch_y <= this.mask_y) && !(this.touch_y >= this.mask_y + this.mask_height))
            {
                this.scale = 1.1f;
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    Application.LoadLevel("scene1");
                }
            }
        }
    }
    public virtual void OnGUI()
    {
        GUIUtility.ScaleAroundPivot(new Vector2(this.scale, this.scale), new Vector2(this.x + this.width / 2, this.y + this.height / 2));
        GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.image);
    }
    public virtual void pause()
    {
        this.enabled = false;
    }
    public virtual void play()
    {
        this.enabled = true;
    }
    public virtual void Main()
    {
    }
}
