/*
 * Drives one gem held in the shared start_s grid. It registers its cell on Start, drops one cell
 * at a time while the cell below is free, and plays a blink-and-burst removal once end is set by
 * other code. grid and all_blocks in start_s are indexed by column and row, with each cell 0.8
 * world units wide. This component keeps its own entry in both up to date as it moves and when it
 * is removed. no_active is raised each time the gem comes to rest, and a gem that starts on row 14
 * ends the game.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class block_s : MonoBehaviour
{
    public GameObject[] blocks;
    public GameObject[] blocks_end;
    public GameObject[] blocks_ef;
    public int index;
    private int one_start;
    public start_s start_s;
    private int rel;
    private int fall_rel;
    private int fast_fall;
    public int end_time;
    public int end_step;
    public int end;
    public int no_active;
    public int one_verefy;
    public int block_number;
    public int block_side;
    public GameObject exp;
    public int game_end;
    public block_s()
    {
        blocks = new GameObject[6];
        blocks_end = new GameObject[6];
        blocks_ef = new GameObject[6];
        block_side = 1;
    }
    public virtual void Start()
    {
        this.start_s = GameObject.Find("start").GetComponent("start_s") as start_s;
        // Column and row are position divided by 0.8, passed through round; x 2.4 gives column 3.
        this.start_s.grid[(int)(round(this.transform.position.x / 0.8f)), (int)(round(this.transform.position.y / 0.8f))] = 1;
        this.start_s.all_blocks[(int)(round(this.transform.position.x / 0.8f)), (int)(round(this.transform.position.y / 0.8f))] = this.gameObject;
        blocks[index].renderer.enabled = true;
        // A gem spawned on row 14 ends the game: it clears gameplay, sets end_ef, destroys the
        // gui_drawer object and clears fps_s.verefy_enabled.
        if (pos_y() == 14)
        {
            MonoBehaviour.print("GAME OVER");
            this.start_s.gameplay = 0;
            this.start_s.end_ef = 1;
            this.start_s.i = -1;
            this.start_s.i2 = 0;
            UnityEngine.Object.Destroy(GameObject.Find("gui_drawer"));
            fps_s fps_s = GameObject.Find("fps").GetComponent("fps_s") as fps_s;
            fps_s.verefy_enabled = 0;
        }
    }
    public virtual void Update()
    {
        if (one_start == 0)
        {
            one_start = 1;
        }
        rel += 1;
        // fall_rel starts at 0, so rel > fall_rel holds every frame and the gem drops one cell per
        // frame until it first rests. After that fall_rel is 3, and a step is tried every fourth
        // frame.
        if (rel > fall_rel)
        {
            rel = 0;
            if (!(this.transform.position.y <= 0))
            {
                if (this.start_s.grid[(int)pos_x(), (int)(pos_y() - 1)] == 0)
                {
                    this.start_s.grid[(int)pos_x(), (int)(pos_y() - 1)] = 1;
                    this.start_s.grid[(int)pos_x(), (int)pos_y()] = 0;
                    this.start_s.all_blocks[(int)pos_x(), (int)(pos_y() - 1)] = this.gameObject;
                    this.start_s.all_blocks[(int)pos_x(), (int)pos_y()] = null;
                    Vector3 pos = this.transform.position;
                    pos.y = this.transform.position.y - 0.8f;
                    this.transform.position = pos;
                    pos = this.transform.position;
                    // Subtracting 0.8 builds up float error, so round snaps y back to one decimal;
                    // 2.3999999 becomes 2.4.
                    pos.y = round(this.transform.position.y);
                    this.transform.position = pos;
                    no_active = 0;
                    one_verefy = 0;
                    this.start_s.create_rel = 0;
                }
                else
                {
                    fast_fall = 1;
                    rel = 0;
                }
            }
            else
            {
                fast_fall = 1;
                rel = 0;
            }
            // one_verefy lets no_active rise once per landing; a successful drop clears it, so the
            // next rest raises no_active again.
            if (fast_fall == 1 && one_verefy == 0)
            {
                one_verefy = 1;
                no_active = 1;
            }
        }
        if (fast_fall == 1)
        {
            fall_rel = 3;
        }
        if (this.end == 1)
        {
            this.end_time += 1;
        }
        // With end held at 1, end_time gains 2 per frame (once above and once here), running 2, 4,
        // 6 and so on, so it does hit 10, 30 and 70.
        if (this.end_time > 0)
        {
            this.start_s.create_rel = 0;
            this.start_s.create = 0;
            this.no_active = 0;
            this.end_time += 1;
            this.end_step += 1;
            // end_step cycles from 1 to 6: the gem is hidden on steps 1 and 2 and shown on 3 to 6,
            // a blink that stops once end_time reaches 30.
            if (this.end_step < 3)
            {
                blocks[index].renderer.enabled = false;
            }
            else if (this.end_time < 30)
            {
                blocks[index].renderer.enabled = true;
            }
            if (this.end_step == 6)
            {
                this.end_step = 0;
            }
            if (this.end_time == 10)
            {
                UnityEngine.Object.Destroy(UnityEngine.Object.Instantiate(blocks_ef[index], this.transform.position + new Vector3(0.4f, 0.4f, 0), this.transform.rotation), 1);
            }
            if (this.end_time == 30)
            {
                blocks[index].renderer.enabled = false;
                UnityEngine.Object.Instantiate(blocks_end[index], this.transform.position + new Vector3(0.4f, 0.4f, 0), this.transform.rotation);
            }
            // Destroy takes effect after the current frame, so the grid and all_blocks cells can
            // still be cleared from this transform after the call. Score and speed_up only count
            // while gameplay is 1.
            if (this.end_time == 70)
            {
                UnityEngine.Object.Destroy(this.gameObject);
                this.start_s.grid[(int)pos_x(), (int)pos_y()] = 0;
                this.start_s.all_blocks[(int)pos_x(), (int)pos_y()] = null;
                if (this.start_s.gameplay == 1)
                {
                    this.start_s.score = this.start_s.score + 1;
                    this.start_s.speed_up = this.start_s.speed_up + 1;
                }
            }
        }
        // game_end removes the gem and spawns its debris, but does not clear grid or all_blocks.
        if (game_end == 1)
        {
            UnityEngine.Object.Instantiate(blocks_end[index], this.transform.position + new Vector3(0.4f, 0.4f, 0), this.transform.rotation);
            if (UnityEngine.Random.value > 0.5f)
            {
                UnityEngine.Object.Destroy(UnityEngine.Object.Instantiate(blocks_ef[index], this.transform.position + new Vector3(0.4f, 0.4f, 0), this.transform.rotation), 1);
            }
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    /// <summary>
    /// Values below 0.1, negatives included, become 0. Others are formatted to at most one decimal
    /// and parsed back, so 3.2000003 gives 3.2.
    /// </summary>
    public virtual float round(float num)
    {
        float result = 0;
        if (!(num >= 0.1f))
        {
            result = 0;
        }
        else
        {
            result = UnityBuiltins.parseFloat(num.ToString("#.#"));
        }
        return result;
    }
    /// <summary>
    /// Column index from x; this uses Mathf.Round on the raw quotient, not the round method used in
    /// Start.
    /// </summary>
    public virtual float pos_x()
    {
        return Mathf.Round(this.transform.position.x / 0.8f);
    }
    public virtual float pos_y()
    {
        return Mathf.Round(this.transform.position.y / 0.8f);
    }
    public virtual void Main()
    {
    }
}
