/*
 * Acts as a checkpoint plane: the player passes it by leaving on the opposite side of the object's
 * forward from the side it entered. On a pass, the checkpoint records the current camera view and
 * registers itself as the respawn point. saveMe restores that view and moves the player to point.
 */
using UnityEngine;
using Evtador.Event;
using jalriNor.Unity;

public class RespawnScript : ItemBaseScript
{
    public GameObject point;
    private float initiatoryAngle;
    private Vector2 forward;
    private float cameraDistance = 34;
    private float cameraAngle = 35;
	

    protected override void hitPlayer(Collider c)
	{
        initiatoryAngle = getPlayerAndTransformAngle(c);
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.tag == "player" && other.gameObject.name == "trigger")
        {
            float angle = getPlayerAndTransformAngle(other);
            // The sign of the dot product gives the side. Entering at -0.7 and leaving at 0.6
            // gives -0.42, which counts as a crossing.
            if (angle * initiatoryAngle <= 0)
            {
                forward = CameraLookAt.instance.currentForward;
                cameraDistance = CameraLookAt.instance.currentDistance;
                cameraAngle = CameraLookAt.instance.currentAngle;
                LevelAttribute.Instance.setRespawnPoint(this);
            }
        }
    }

    public void saveMe()
    {
        CameraLookAt.instance.saveMe(forward, cameraDistance, cameraAngle);
        Controller.instance.gameObject.transform.position = point.transform.position;
    }

    float getPlayerAndTransformAngle(Collider c)
    {
        Vector3 vector =  c.gameObject.transform.position - this.transform.position;
        vector.Normalize();
        return Vector3.Dot(vector.normalized, this.transform.forward.normalized);
    }
}
