/*
 * Moves a platform along waypoint offsets from its starting position using its own per-frame
 * interpolation, and pauses idleTime seconds at each stop. Update runs three phases: an idle
 * countdown, starting a leg through ResetMovePoint and moveToAction, and stepping the leg through
 * moveUpdata. When percentage reaches 1, TweenComplete ends the leg and starts the idle countdown
 * again. playerIn and playerOut mark a rider from outside, and the rider is moved by the same
 * displacement as the platform. The level reset events restore the starting state.
 */
using UnityEngine;
using System.Collections.Generic;
using jalriNor.Unity;

public class PlatformMoveScript : MonoBehaviour
{
    public List<Vector3> nodes = new List<Vector3>();
    public Color pathColor = Color.cyan;
    public int nodeCount;
    private bool gamePlaying;
    public int moveSpeed = 8;
    private bool canBeHit;
    public Type type = Type.motionless;
    public MoveType moveType = MoveType.annulus;
    public int idleTime = 1;
    private int currentCount;
    private bool isInMoveAction;
    private bool isForward;
    private MoveItemScript moveItem;
    /// <summary>
    /// Anchor that node offsets are added to. Start captures it and reset returns the platform to
    /// it.
    /// </summary>
    public Vector3 position = Vector3.zero;
    public bool isNeedDirection = true;
    private GameObject player;
    /// <summary>
    /// Holds the displacement from the most recent moving frame, and is zeroed when a leg starts.
    /// </summary>
    public Vector3 lPosition;
    private float dtime;
    private bool isHasPlayer;
    private float percentage;
    private Vector3[] vector3s;
    private float runningTime, time;
    private bool isInIdle;
    private Vector3 upPosition;
    
    public void resetPosition()
    {
        if (!gamePlaying)
        {
            position = this.gameObject.transform.position;
        }
    }

    private void OnDrawGizmosSelected()
    {
        if (type == Type.motional)
        {
            if (nodes.Count > 0)
            {
                DrawTools.drawLine(nodes.ToArray(), position, pathColor);
            }
        }
    }
    
	// Use this for initialization
	void Start ()
    {
        canBeHit =true;
        currentCount = 0;
        isInMoveAction = false;
        isForward = true;
        // Runs before gamePlaying is set, so the anchor is taken from where the platform sits when
        // play starts.
        resetPosition();
        gamePlaying = true;
        vector3s = new Vector3[3];
        lPosition = transform.position;
        if (idleTime != 0)
        {
            isInIdle = true;
            dtime = idleTime;
        }
    }

    public void Awake()
    {
        moveItem = this.gameObject.GetComponent<MoveItemScript>();
        LevelAttribute.on_reset += reset;
        FastReset.on_reset += reset;
	}

    public void OnDestroy()
    {
        LevelAttribute.on_reset -= reset;
        FastReset.on_reset -= reset;
    }

    public void reset()
    {
        // Snaps back to the anchor and restarts the idle countdown, so after a reset the platform
        // waits idleTime seconds before its first leg.
        transform.position = position;
        StopAllCoroutines();
        isInIdle = false;
        isInMoveAction = false;
        currentCount = 0;
        isForward = true;
        if (idleTime != 0)
        {
            isInIdle = true;
            dtime = idleTime;
        }
    }

	// Update is called once per frame
	void Update ()
    {
        // While the game is paused no time is added, so both the idle countdown and the progress
        // of the leg freeze.
        if (type == Type.motional && !SingletonScript<SingletonAttribute>.Instance.isPaused)
        {
            if (isInIdle)
            {
                dtime -= Time.deltaTime;
                if (dtime < 0)
                {
                    isInIdle = false;
                }
            }
            else if (!isInMoveAction)
            {
                isInMoveAction = true;
                ResetMovePoint(false);
                moveToAction(nodes[currentCount] + position);
                lPosition = Vector3.zero;
            }
            else
            {
                moveUpdata();
            }
        }
    }

    public void playerIn(GameObject player)
    {
        this.player = player;
        this.isHasPlayer = true;
    }

    public void playerOut()
    {
        player = null;
        this.isHasPlayer = false;
    }

    void moveUpdata()
    {
        if (percentage < 1)
        {
            UpdatePercentage();
            ApplyMoveToTargets();
        }
        else
        {
            TweenComplete();
        }
    }

    void TweenComplete()
    {
        isInMoveAction = false;
        percentage = 1;
        ApplyMoveToTargets();
        if (idleTime != 0)
        {
            isInIdle = true;
            dtime = idleTime;
        }
    }

    void UpdatePercentage() 
    {
        runningTime += Time.deltaTime;
        // If the start and target are the same point, time is 0 and this ratio becomes infinite.
        // Lerp clamps it, and the next frame completes the leg.
        percentage = runningTime / time;
    }

    void moveToAction(Vector3 to)
    {
        percentage = 0;
        runningTime = 0;
        vector3s[0] = transform.position;
        vector3s[1] = to;
        // Duration is distance divided by speed. From (0,0,0) to (8,0,0) at moveSpeed 8 the leg
        // takes 1 second, which is about 0.13 units per frame at 60 fps.
        time = (vector3s[0] - vector3s[1]).magnitude / (float)moveSpeed;
    }

    void ApplyMoveToTargets()
    {
        upPosition = transform.position;
        vector3s[2] = Vector3.Lerp( vector3s[0], vector3s[1], percentage);
        transform.position = vector3s[2];
        lPosition = transform.position - upPosition;
        if (isHasPlayer)
        {
            player.transform.position += lPosition;
            // The flag is cleared after every move, so a rider is carried only on frames where
            // playerIn was called again since the last move.
            isHasPlayer = false;
        }
    }

    void lookAtActionEnd()
    {
        // Starts the same leg through ActionTools instead of moveUpdata, and names moveActionStart
        // and moveActionEnd as its callbacks.
        ActionTools.moveToAction(this.gameObject, nodes[currentCount] + position, 0, moveSpeed, "moveActionStart","moveActionEnd");
    }

    void moveActionStart()
    {
        if (moveItem != null)
        {
            // Passes the leg's velocity, which is the unit direction to the target multiplied by
            // moveSpeed.
            moveItem.moveStart(getDirection() * moveSpeed);
        }
    }

    void moveActionEnd()
    {
        isInMoveAction = false;
        if (moveItem != null)
        {
            moveItem.moveEnd();
        }
    }

    Vector3 getDirection()
    {
        Vector3 v3 = new Vector3();
        v3 = nodes[currentCount] + position - this.gameObject.transform.position;
        // Normalize leaves a zero vector when the platform is already at the target.
        v3.Normalize();
        return v3;
    }

    void ResetMovePoint(bool isChaotic)
    {
        int a = 1;
        // With nodeCount 3, oneWay visits 1, 2, 1, 0, 1. The chaotic modes pick +1 or -1 with even
        // odds from Random.Range(1, 3), and chaoticOneWay turns inward at either end instead of
        // wrapping.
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
            a = Random.Range(1, 3) == 1 ? 1 : -1;
        }
        else if (moveType == MoveType.chaoticOneWay)
        {
            a = Random.Range(1, 3) == 1 ? 1 : -1;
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

    private enum MonsterState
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
