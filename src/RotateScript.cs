/*
 * Spins the object continuously about one chosen axis, in local or world space.
 */
using UnityEngine;

public class RotateScript : ItemBaseScript
{
    public AXIS axis;
    private Vector3 v;
    public float rotateSpeed = 100;
    public Space space = Space.Self;

	public void Start ()
    {
            switch (axis)
            {
                case AXIS.up: v = Vector3.up; break;
                case AXIS.right: v = Vector3.right; break;
                case AXIS.forward: v = Vector3.forward; break;
            }
    }

    public void Update()
    {
            // rotateSpeed is in degrees per second; at 100 and 60 fps, each frame turns about 1.67
            // degrees.
            transform.Rotate(v * Time.deltaTime * rotateSpeed, space);   
	}

    public enum AXIS
    {
        up,
        right,
        forward
    }
}
