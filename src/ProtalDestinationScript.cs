/*
 * Holds the facing and camera settings a portal applies on arrival.
 */
using UnityEngine;

public class ProtalDestinationScript : MonoBehaviour
{
    public Vector2 forward = new Vector2(0, 1);
    public float angleForCamera = 45;
    public float distance = 34;
    
}
