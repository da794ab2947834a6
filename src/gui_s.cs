/*
 * Draws a preview of the next three gems in a bordered column at the left edge, centred
 * vertically. index1 to index3 pick textures from gem_image. triple_block_s copies these indices
 * when a piece starts and then calls new_index to roll the next preview.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class gui_s : MonoBehaviour
{
    public Texture2D[] gem_image;
    public Texture2D border;
    private float x;
    private float y;
    private float size;
    private float border_size_w;
    private float border_size_h;
    private float border_x;
    private float border_y;
    public int index1;
    public int index2;
    public int index3;
    public gui_s()
    {
        gem_image = new Texture2D[6];
    }
    public virtual void Start()
    {
        this.x = 15;
        // size is Screen.height / 16 in whole pixels; on a 480-pixel-high screen size is 30 and y
        // is 240 - 45 = 195, so the three cells span 195 to 285.
        this.size = Screen.height / 16;
        this.y = Screen.height * 0.5f - this.size * 1.5f;
        this.border_size_w = this.size * 1.6f;
        this.border_size_h = this.size * 3.9f;
        // The border is centred on the column horizontally and starts 0.65 of a cell above it.
        this.border_x = this.x - (this.size * 1.6f - this.size) / 2;
        this.border_y = this.y - (this.size * 4.3f - this.size * 3) / 2;
    }
    public virtual void Update()
    {
    }
    public virtual void OnGUI()
    {
        GUI.color = new Color(1, 1, 1, 0.8f);
        GUI.DrawTexture(new Rect(this.border_x, this.border_y, this.border_size_w, this.border_size_h), this.border);
        GUI.color = new Color(1, 1, 1, 1);
        GUI.DrawTexture(new Rect(this.x, this.y, this.size, this.size), this.gem_image[this.index1]);
        GUI.DrawTexture(new Rect(this.x, this.y + this.size, this.size, this.size), this.gem_image[this.index2]);
        GUI.DrawTexture(new Rect(this.x, this.y + this.size * 2, this.size, this.size), this.gem_image[this.index3]);
    }
    public virtual void new_index()
    {
        // Each index scales Random.value by 6, rounds up and subtracts 1: 0.42 gives 2.52, then 3,
        // then index 2.
        this.index1 = (int)(Mathf.Ceil(UnityEngine.Random.value * 6) - 1);
        this.index2 = (int)(Mathf.Ceil(UnityEngine.Random.value * 6) - 1);
        this.index3 = (int)(Mathf.Ceil(UnityEngine.Random.value * 6) - 1);
    }
    public virtual void Main()
    {
        new_index();
    }
}
