/*
 * Moves one piece of debris each frame. It rises and then falls under a growing pull, spins about
 * the vertical axis at a slowing rate, and drifts sideways at a slowing speed. It removes itself
 * below y -3.2. All motion is applied per frame and is not scaled by time.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class part_end_s : MonoBehaviour
{
    private float rotate;
    private float up;
    private float grave;
    private int rot_side;
    private int angle;
    private float speed;
    public virtual void Start()
    {
        rot_side = (int)(Mathf.Ceil(UnityEngine.Random.value * 2));
        rotate = 3 + UnityEngine.Random.value * 5;
        up = 0.2f + UnityEngine.Random.value * 0.1f;
        // angle ranges from 240 to 300 degrees, where the sine is negative, so the drift never
        // heads toward positive z; x may go either way.
        angle = (int)(240 + Mathf.Ceil(UnityEngine.Random.value * 60));
        speed = 0.2f + UnityEngine.Random.value * 0.15f;
    }
    public virtual void Update()
    {
        // The net vertical step on frame n is up minus 0.02n; with up 0.25 the piece rises for 12
        // frames, then falls faster each frame.
        grave += 0.02f;
        Vector3 pos = this.transform.position;
        pos.y = this.transform.position.y - grave;
        this.transform.position = pos;
        pos = this.transform.position;
        pos.y = this.transform.position.y + up;
        this.transform.position = pos;
        // rot_side 1 spins one way; any other value spins the opposite way.
        if (rot_side == 1)
        {
            this.transform.Rotate(0, rotate, 0);
        }
        else
        {
            this.transform.Rotate(0, -rotate, 0);
        }
        if (!(rotate <= 0))
        {
            rotate -= 0.05f;
            if (!(rotate >= 0))
            {
                rotate = 0;
            }
        }
        if (!(speed <= 0))
        {
            speed -= 0.005f;
            if (!(speed >= 0))
            {
                speed = 0;
            }
        }
        pos = this.transform.position;
        pos.x = this.transform.position.x + Mathf.Cos(angle * Mathf.Deg2Rad) * speed;
        this.transform.position = pos;
        pos = this.transform.position;
        pos.z = this.transform.position.z + Mathf.Sin(angle * Mathf.Deg2Rad) * speed;
        this.transform.position = pos;
        if (!(this.transform.position.y >= -3.2f))
        {
            UnityEngine.Object.Destroy(this.gameObject);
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
    public virtual void Main()
    {
    }
}
