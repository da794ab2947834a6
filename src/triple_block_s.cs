/*
 * Controls the falling piece of three stacked gems. It takes its gem indices from the gui_s
 * preview, shifts left or right on the left and right flags, and steps down on a frame timer. On
 * landing it replaces itself with three block_s gems. Only the cell at the piece's own position is
 * marked in start_s.grid, and that mark moves with the piece. It also turns the camera toward the
 * piece's column. The flags are public so other components can set them; fall_button_s sets down.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class triple_block_s : MonoBehaviour
{
    public GameObject block;
    public GameObject block1;
    public GameObject block2;
    public GameObject block3;
    private int rel;
    private start_s start_s;
    private int fall_rel;
    public int no_active;
    private int fast_fall;
    private int one_verefy;
    public int index;
    public int block1_index;
    public int block2_index;
    public int block3_index;
    public GameObject[] parts;
    public GameObject my_ef;
    public GameObject my_ef_end;
    private int rotate;
    private int prev_index1;
    private int prev_index2;
    private int prev_index3;
    public int left;
    public int right;
    public int down;
    public int change;
    private int i;
    private float touch_x;
    private float touch_y;
    private int start_move;
    private float curr_x;
    public int stat_left;
    public int stat_right;
    private GameObject my_camera;
    private float cam_rot;
    private int step;
    private gui_s gui_s;
    public GameObject sound_move;
    public GameObject sound_end_move;
    public GameObject sound_change;
    public triple_block_s()
    {
        block1_index = 1;
        block2_index = 2;
        block3_index = 3;
        parts = new GameObject[6];
        prev_index1 = block1_index;
        prev_index2 = block2_index;
        prev_index3 = block3_index;
    }
    public virtual void Start()
    {
        this.start_s = GameObject.Find("start").GetComponent("start_s") as start_s;
        this.gui_s = GameObject.Find("gui_drawer").GetComponent("gui_s") as gui_s;
        // Copies the previewed gems and builds their part models as children of block1 to block3,
        // so the models follow those slots when change swaps them.
        this.block1_index = this.gui_s.index1;
        this.block2_index = this.gui_s.index2;
        this.block3_index = this.gui_s.index3;
        ((GameObject)UnityEngine.Object.Instantiate(parts[block1_index], block1.transform.position, block1.transform.rotation)).transform.parent = block1.transform;
        ((GameObject)UnityEngine.Object.Instantiate(parts[block2_index], block2.transform.position, block2.transform.rotation)).transform.parent = block2.transform;
        ((GameObject)UnityEngine.Object.Instantiate(parts[block3_index], block3.transform.position, block3.transform.rotation)).transform.parent = block3.transform;
        // Must run after the copy above, or the piece would take the next preview instead of the
        // shown one.
        this.gui_s.new_index();
        fall_rel = this.start_s.interval;
        // Hands this component to the left and right button scripts so they reach the current
        // piece.
        right_button_s right_button_s = GameObject.Find("gui_drawer").GetComponent("right_button_s") as right_button_s;
        right_button_s.my_block_s = this.gameObject.GetComponent("triple_block_s") as triple_block_s;
        left_button_s left_button_s = GameObject.Find("gui_drawer").GetComponent("left_button_s") as left_button_s;
        left_button_s.my_block_s = this.gameObject.GetComponent("triple_block_s") as triple_block_s;
        this.my_camera = GameObject.Find("camera");
    }
    public virtual void Update()
    {
        step += 1;
        // cam_rot grows by 0.001 per frame up to 0.05, so the camera's Slerp factor starts near
        // zero and the turn eases in over about 50 frames.
        if (!(cam_rot >= 0.05f))
        {
            cam_rot += 0.001f;
        }
        if (this.start_s.end_ef == 0)
        {
            // Target yaw is -8 plus 4 per column: column 0 gives -8 degrees, column 2 gives 0,
            // column 5 gives 12. This is skipped once end_ef is non-zero.
            this.my_camera.transform.rotation = Quaternion.Slerp(this.my_camera.transform.rotation, Quaternion.Euler(0, -8 + pos_x() * 4, 0), cam_rot);
        }
        if (Input.GetKeyDown("a"))
        {
            left = 1;
        }
        if (Input.GetKeyDown("d"))
        {
            right = 1;
        }
        // Key up is checked before key down, so a press and a release in the same frame leave down
        // at 1.
        if (Input.GetKeyUp("s"))
        {
            down = 0;
        }
        if (Input.GetKeyDown("s"))
        {
            down = 1;
        }
        if (Input.GetKeyDown("w"))
        {
            change = 1;
        }
        if (left == 1)
        {
            // x of 0 is column 0, the left edge.
            if (!(this.transform.position.x <= 0))
            {
                if (this.start_s.grid[(int)(pos_x() - 1), (int)pos_y()] == 0)
                {
                    if (this.start_s.music == 1)
                    {
                        UnityEngine.Object.Destroy(UnityEngine.Object.Instantiate(this.sound_move, this.transform.position, this.transform.rotation), 0.4f);
                    }
                    Vector3 pos = this.transform.position;
                    pos.x = this.transform.position.x - 0.8f;
                    this.transform.position = pos;
                    pos = this.transform.position;
                    pos.x = round(this.transform.position.x);
                    this.transform.position = pos;
                    // After the move, pos_x is the new column, so pos_x() + 1 is the column the
                    // piece just moved out of.
                    this.start_s.grid[(int)(pos_x() + 1), (int)pos_y()] = 0;
                    this.start_s.grid[(int)pos_x(), (int)pos_y()] = 1;
                }
            }
        }
        if (right == 1)
        {
            // x of 4 is column 5, the right edge, so columns run from 0 to 5.
            if (!(this.transform.position.x >= 4))
            {
                if (this.start_s.grid[(int)(pos_x() + 1), (int)pos_y()] == 0)
                {
                    if (this.start_s.music == 1)
                    {
                        UnityEngine.Object.Destroy(UnityEngine.Object.Instantiate(this.sound_move, this.transform.position, this.transform.rotation), 0.4f);
                    }
                    Vector3 pos = this.transform.position;
                    pos.x = this.transform.position.x + 0.8f;
                    this.transform.position = pos;
                    pos = this.transform.position;
                    pos.x = round(this.transform.position.x);
                    this.transform.position = pos;
                    this.start_s.grid[(int)(pos_x() - 1), (int)pos_y()] = 0;
                    this.start_s.grid[(int)pos_x(), (int)pos_y()] = 1;
                }
            }
        }
        rel += 1;
        // A step down is tried every fall_rel + 1 frames; with fall_rel at 1 that is every second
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
                    Vector3 pos = this.transform.position;
                    pos.y = this.transform.position.y - 0.8f;
                    this.transform.position = pos;
                    pos = this.transform.position;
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
            // one_verefy is still 0 on the first frame the piece cannot fall, so the landing work
            // below runs once.
            if (fast_fall == 1 && one_verefy == 0)
            {
                // Destroy is deferred to the end of the frame, so the rest of this block still
                // runs with this transform.
                UnityEngine.Object.Destroy(this.gameObject);
                if (this.start_s.music == 1)
                {
                    UnityEngine.Object.Destroy(UnityEngine.Object.Instantiate(this.sound_end_move, this.transform.position, this.transform.rotation), 0.4f);
                }
                UnityEngine.Object.Instantiate(my_ef_end, this.transform.position + new Vector3(0.4f, 0, 0), this.transform.rotation);
                // With the legacy particle components, emit false stops new particles and
                // autodestruct removes the trail once the remaining particles die. Detaching the
                // trail keeps it alive after the piece is gone.
                ParticleEmitter particle_emitter = this.my_ef.GetComponent("ParticleEmitter") as ParticleEmitter;
                ParticleAnimator particle_animator = this.my_ef.GetComponent("ParticleAnimator") as ParticleAnimator;
                particle_emitter.emit = false;
                particle_animator.autodestruct = true;
                this.my_ef.transform.parent = null;
                block_s block_s = null;
                Vector3 block_pos;
                // Spawns the gems from the bottom up: block3_index at y, block2_index at y + 0.8
                // and block1_index at y + 1.6, each y snapped with round. Each block_s then
                // registers its own cell in Start.
                block_s = ((GameObject)UnityEngine.Object.Instantiate(block, this.transform.position, this.transform.rotation)).GetComponent("block_s") as block_s;
                block_pos = block_s.transform.position;
                block_pos.y = this.transform.position.y;
                block_s.transform.position = block_pos;
                block_s.index = this.block3_index;
                block_s = ((GameObject)UnityEngine.Object.Instantiate(block, this.transform.position, this.transform.rotation)).GetComponent("block_s") as block_s;
                block_pos = block_s.transform.position;
                block_pos.y = round(this.transform.position.y + 0.8f);
                block_s.transform.position = block_pos;
                block_s.index = this.block2_index;
                block_s = ((GameObject)UnityEngine.Object.Instantiate(block, this.transform.position, this.transform.rotation)).GetComponent("block_s") as block_s;
                block_pos = block_s.transform.position;
                block_pos.y = round(this.transform.position.y + 1.6f);
                block_s.transform.position = block_pos;
                block_s.index = this.block1_index;
                one_verefy = 1;
                no_active = 1;
            }
        }
        // A down flag set during the piece's first five frames does not shorten fall_rel yet.
        if (step > 5)
        {
            if (this.down == 1)
            {
                fall_rel = 1;
            }
        }
        // Releasing down restores start_s.interval, which is read fresh each frame.
        if (this.down == 0)
        {
            fall_rel = this.start_s.interval;
        }
        // change cycles the slots: block1's object moves to block2's old position, block2's to
        // block3's, and block3's to block1's. The indices cycle with them, so blockN_index always
        // names the gem now at slot N's original position, which landing relies on; indices 1, 2,
        // 3 become 3, 1, 2.
        if (change == 1)
        {
            rotate += 1;
            Vector3 p = block1.transform.position;
            Vector3 p2 = block2.transform.position;
            Vector3 p3 = block3.transform.position;
            prev_index1 = block1_index;
            prev_index2 = block2_index;
            prev_index3 = block3_index;
            block1_index = prev_index3;
            block2_index = prev_index1;
            block3_index = prev_index2;
            block1.transform.position = p2;
            block2.transform.position = p3;
            block3.transform.position = p;
            if (this.start_s.music == 1)
            {
                UnityEngine.Object.Destroy(UnityEngine.Object.Instantiate(this.sound_change, this.transform.position, this.transform.rotation), 0.4f);
            }
        }
        // Cleared every frame, so each setting of change rotates the piece exactly once.
        change = 0;
    }
    /// <summary>
    /// Column from x in 0.8-unit cells.
    /// </summary>
    public virtual float pos_x()
    {
        return Mathf.Round(this.transform.position.x / 0.8f);
    }
    public virtual float pos_y()
    {
        return Mathf.Round(this.transform.position.y / 0.8f);
    }
    /// <summary>
    /// Same rule as block_s.round: values below 0.1 give 0, and others keep one decimal.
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
    public virtual void Main()
    {
    }
}
