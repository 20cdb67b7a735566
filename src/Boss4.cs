/*
 * State machine driven by Update with three phases. In idle the boss faces the player and drifts;
 * in roll it moves along a direction fixed at launch; in weak it can be hit until weakTime passes
 * or its hp reaches 0. Tuning values and the shared Boss4Monster.STATE flag live on the monster,
 * and setting that flag to weakup elsewhere ends a roll early. time counts within the current
 * phase and is zeroed by changeState; intervalTime spans phases to space out rolls.
 */
using UnityEngine;

/// <summary>
/// Boss4的行为：待机后朝主角滚动，滚完或撞到装饰物、别的Boss后虚弱，虚弱时能被打中
/// </summary>
public class Boss4 : MonsterBehavior
{
    protected enum State
    {
        idle,
        roll,
        weak,
    }

    protected Boss4Monster boss;
    protected State state;
    protected float time;
    //距上次滚动开始的时间
    private float intervalTime;
    private Vector3 direction;

    public Boss4(Boss4Monster monster)
    {
        boss = monster;
        initBehavior();
    }

    public void initBehavior()
    {
        state = State.idle;
        time = 0;
        // intervalTime starts at the full interval, so the first roll only waits for idleTime.
        intervalTime = boss.attackInterval;
        canBeHit = false;
    }

    public override void Update()
    {
        time += Time.deltaTime;
        intervalTime += Time.deltaTime;
        switch (state)
        {
            case State.idle:
                idleMove();
                Vector3 target = boss.player.transform.position;
                // The target is flattened to the boss's height, which keeps LookAt and the roll
                // direction horizontal.
                target.y = boss.transform.position.y;
                boss.transform.LookAt(target);
                // Both timers must pass. With idleTime 2 and attackInterval 5, a roll cut short
                // after 1 s, followed by 1 s weak, leaves intervalTime at 2, so idle lasts 3 s
                // instead of 2.
                if (time >= boss.idleTime && intervalTime >= boss.attackInterval)
                {
                    direction = target - boss.transform.position;
                    direction.Normalize();
                    intervalTime = 0;
                    boss.state = Boss4Monster.STATE.roll;
                    changeState(State.roll, "roll");
                }
                break;
            case State.roll:
                // direction has unit length, so the boss covers rollSpeed units per second.
                boss.transform.position += direction * boss.rollSpeed * Time.deltaTime;
                if (time >= boss.attackTime || boss.state == Boss4Monster.STATE.weakup)
                {
                    boss.state = Boss4Monster.STATE.weakup;
                    changeState(State.weak, "weak");
                    canBeHit = true;
                }
                break;
            case State.weak:
                // Death is read from HpScript each frame; the monster's actionEnd runs before it
                // is deactivated.
                if (boss.GetComponent<HpScript>().currentHp <= 0)
                {
                    canBeHit = false;
                    boss.actionEnd();
                    boss.gameObject.SetActiveRecursively(false);
                }
                else if (time >= boss.weakTime)
                {
                    canBeHit = false;
                    changeState(State.idle, "idle");
                }
                break;
        }
    }

    //待机时走回平台中心
    protected virtual void idleMove()
    {
        moveTo(boss, boss.platformCenter);
    }

    private void changeState(State s, string animation)
    {
        state = s;
        time = 0;
        boss.aniM.play(animation);
    }
}
