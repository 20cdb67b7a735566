/*
 * Moves a platform through waypoint offsets, which are relative to its starting position, one leg
 * at a time. Update starts a leg only when none is running. ResetMovePoint first advances
 * currentCount according to moveType. ActionTools.moveToAction then gets the target and the name
 * moveActionEnd, which clears isInMoveAction so that the next Update starts the next leg. The
 * LevelAttribute and FastReset reset events put the index, direction and position back and remove
 * any running iTween.
 */
using UnityEngine;
using System.Collections.Generic;
using jalriNor.Unity;

public class Platform1Script : MonoBehaviour
{
    /// <summary>
    /// Waypoints are offsets from gamePosition. Only indices 0 to nodeCount - 1 are used, so
    /// nodeCount must not exceed nodes.Count.
    /// </summary>
    public List<Vector3> nodes = new List<Vector3>();
    public Color pathColor = Color.cyan;
    public int nodeCount;
    private bool gamePlaying;
    public int moveSpeed = 8;
    public Type type = Type.motionless;
    public MoveType moveType = MoveType.annulus;
    public int idleTime = 1;
    private int currentCount;
    private bool isInMoveAction;
    private bool isForward;
    private MoveItemScript moveItem;
    public Vector3 gamePosition = Vector3.zero;
    
    /// <summary>
    /// Updates the anchor only before Start has run, so the editor gizmo follows the object while
    /// it is placed; once play starts, the anchor stays fixed.
    /// </summary>
    public void resetPosition()
    {
        if (!gamePlaying)
        {
            gamePosition = this.gameObject.transform.position;
        }
    }

    private void OnDrawGizmosSelected()
    {
        if (type == Type.motional)
        {
            if (nodes.Count > 0)
            {
                DrawTools.drawLine(nodes.ToArray(), gamePosition, pathColor);
            }
        }
    }

	// Use this for initialization
	void Start ()
    {
        currentCount = 0;
        isInMoveAction = false;
        isForward = true;
        gamePosition = this.gameObject.transform.position;
        gamePlaying = true;
        LevelAttribute.on_reset += reset;
        FastReset.on_reset += reset;
    }

    public void OnDestroy()
    {
        LevelAttribute.on_reset -= reset;
        FastReset.on_reset -= reset;
    }

    void reset()
    {
        currentCount = 0;
        isInMoveAction = false;
        isForward = true;
        this.gameObject.transform.position = gamePosition;
        gamePlaying = true;
        // Destroying the iTween component stops any leg in progress, so the platform stays at the
        // restored position.
        if (this.transform.GetComponent<iTween>() != null)
        {
            GameObject.Destroy(this.transform.GetComponent<iTween>());
        }
    }

	// Update is called once per frame
	void Update ()
    {
        if (type == Type.motional && !isInMoveAction)
        {
            isInMoveAction = true;
            // The index is advanced before the first leg. With annulus and nodeCount 3, the
            // targets go 1, 2, 0, 1 rather than starting at 0.
            ResetMovePoint();
            ActionTools.moveToAction(this.gameObject, nodes[currentCount] + gamePosition, (float)idleTime, moveSpeed, "moveActionEnd");
        }
	}

    void moveActionEnd()
    {
        isInMoveAction = false;
    }

    void ResetMovePoint()
    {
        int a = 1;
        // oneWay bounces between the ends. With nodeCount 3 the index goes 1, 2, 1, 0, 1, 2, and
        // reaching either end flips isForward.
        if (moveType == MoveType.oneWay)
        {
            if (isForward)
            {
                if (currentCount == nodeCount - 1)
                {
                    isForward = false;
                    a = -1;
                }
            }
            else
            {
                if (currentCount == 0)
                {
                    isForward = true;
                }
                else
                {
                    a = -1;
                }
            }
        }
        else if (moveType == MoveType.chaoticAnnulus)
        {
            System.Random r = new System.Random();
            // Next(1, 3) returns 1 or 2, so each step is +1 or -1 with even odds, and the wrap
            // below lets the index cross from one end to the other.
            a = r.Next(1, 3) == 1 ? 1 : -1;
        }
        else if (moveType == MoveType.chaoticOneWay)
        {
            System.Random r = new System.Random();
            a = r.Next(1, 3) == 1 ? 1 : -1;
            // At the ends the step is forced inward, so chaoticOneWay never wraps.
            if (currentCount == 0)
            {
                a = 1;
            }
            else if (currentCount == nodeCount - 1)
            {
                a = -1;
            }
        }

        currentCount += a;

        if (currentCount < 0)
        {
            currentCount = nodeCount - 1;
        }

        if (currentCount > nodeCount - 1)
        {
            currentCount = 0;
        }
    }

    public enum Type
    {
        motionless,
        motional
    }

    private enum PlatformState
    {
        idle,
        moving,
        attacking
    }

    public enum MoveType
    {
        annulus,//环形
        oneWay,//单行
        chaoticOneWay,//混乱单行，单行线路可能会掉头
        chaoticAnnulus//混乱环行，会不按顺序的前往目标
    }
}
