/*
 * Scrolls this object's material texture sideways by 0.0002 UV units every frame.
 */
using UnityEngine;
[System.Serializable]
public class scroll_s : MonoBehaviour
{
	private float q;
	public scroll_s()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		q += 0.0002f;
		renderer.material.mainTextureOffset = new Vector2(q, 0.0f);
	}
	public virtual void Main()
	{
	}
}
