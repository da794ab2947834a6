/*
 * Shows a translucent drop button at the right edge. While any touch is over its enlarged hit
 * area, it sets down on the falling triple_block clone. Start fixes the geometry from the screen
 * size, Update sets press and scale from the touches each frame, and OnGUI draws using scale. The
 * piece is looked up by its clone name each time it is needed, so a newly spawned piece is reached
 * without any registration.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class fall_button_s : MonoBehaviour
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
    private right_button_s right_button_s;
    private GameObject my_block;
    private triple_block_s my_block_s;
    public int press;
    public fall_button_s()
    {
        scale = 1;
    }
    public virtual void Start()
    {
        // The button is a quarter of the screen wide and an eighth tall, placed in the rightmost
        // quarter; on 800x480 that is 200x60 at (600, 330).
        this.width = Screen.width / 4;
        this.height = Screen.height / 8;
        this.x = this.width * 3;
        this.y = Screen.height - this.height * 2.5f;
        // The hit area is 40 pixels larger in each dimension and stays centred on the button,
        // giving 240x100 at (580, 310) in the same example.
        this.mask_width = this.width + 40;
        this.mask_height = this.height + 40;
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
        this.right_button_s = GameObject.Find("gui_drawer").GetComponent("right_button_s") as right_button_s;
    }
    public virtual void Update()
    {
        int i = 0;
        this.press = 0;
        for (i = 0; i < Input.touchCount; i += 1)
        {
            this.touch_x = Input.GetTouch(i).position.x;
            // Flips the touch y from the bottom-left origin to the GUI's top-left origin.
            this.touch_y = Screen.height - Input.GetTouch(i).position.y;
            if (!(this.touch_x <= this.mask_x) && !(this.touch_x >= this.mask_x + this.mask_width) && !(this.touch_y <= this.mask_y) && !(this.touch_y >= this.mask_y + this.mask_height))
            {
                this.press = 1;
                this.scale = 1.1f;
                this.my_block = GameObject.Find("triple_block(Clone)");
                if (this.my_block != null)
                {
                    this.my_block_s = this.my_block.GetComponent("triple_block_s") as triple_block_s;
                    this.my_block_s.down = 1;
                }
            }
        }
        // down is cleared only on the first frame with no touch inside, which is detected by scale
        // still being 1.1. On later untouched frames this component leaves down alone.
        if (this.press == 0)
        {
            if (this.scale == 1.1f)
            {
                this.scale = 1;
                this.my_block = GameObject.Find("triple_block(Clone)");
                if (this.my_block != null)
                {
                    this.my_block_s = this.my_block.GetComponent("triple_block_s") as triple_block_s;
                    this.my_block_s.down = 0;
                }
            }
        }
    }
    public virtual void pause()
    {
        this.enabled = false;
    }
    public virtual void play()
    {
        this.enabled = true;
    }
    public virtual void OnGUI()
    {
        // Alpha 0.8 draws the button translucent.
        GUI.color = new Color(1, 1, 1, 0.8f);
        GUIUtility.ScaleAroundPivot(new Vector2(this.scale, this.scale), new Vector2(this.x + this.width / 2, this.y + this.height / 2));
        GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.image);
    }
    public virtual void Main()
    {
    }
}
