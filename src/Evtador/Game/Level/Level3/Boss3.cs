/*
 * Runs a boss through a timed cycle. It idles at the platform center, then alternates between a
 * ground shock wave and a weapon chase, and after each attack it spends a weak spell in which it
 * can be damaged. Monster calls Update each frame. The shared timer restarts on every state
 * change, so each state measures its own duration. canBeHit is true only in the weak state, which
 * is also the only state that checks hit points and ends in death.
 */
using UnityEngine;
using jalriNor.Unity;

namespace Evtador.Game.Level.Level3
{
    /// <summary>
    /// Boss3的行为：待机，预警后冲击波，或挥武器追主角；攻击后虚弱，虚弱时能被打中
    /// </summary>
    public class Boss3 : MonsterBehavior
    {
        private enum State
        {
            idle,
            attack,
            attack2,
            weak,
        }

        private Boss3Monster boss;
        private State state;
        private float time;
        private bool isWaved;
        //冲击波和武器攻击轮流
        private bool isAttack2Next;

        public Boss3(Boss3Monster monster)
        {
            boss = monster;
            // Starting with isAttack2Next false makes the first attack the shock wave.
            initBehavior();
        }

        public void initBehavior()
        {
            state = State.idle;
            time = 0;
            isAttack2Next = false;
            canBeHit = false;
            boss.SetWeaponBoxActive(false);
            boss.aniM.play("idle");
        }

        public override void Update()
        {
            time += Time.deltaTime;
            switch (state)
            {
                case State.idle:
                    //回到平台中心，面向主角
                    moveTo(boss, boss.platformCenter);
                    lookAtPlayer();
                    if (time >= boss.attackInterval)
                    {
                        if (isAttack2Next)
                        {
                            changeState(State.attack2, "attack2");
                            boss.SetWeaponBoxActive(true);
                        }
                        else
                        {
                            changeState(State.attack, "attack");
                            boss.playShockWarning();
                            isWaved = false;
                        }
                        // Flipping the flag after each choice gives the order shock wave, weapon
                        // chase, shock wave, and so on.
                        isAttack2Next = !isAttack2Next;
                    }
                    break;
                case State.attack:
                    //预警过半后冲击波，在地面上的主角受伤
                    if (!isWaved && time >= boss.attackTime / 2)
                    {
                        // isWaved makes the wave fire once per attack; with an attackTime of 4,
                        // the wave comes at 2 and the weak state at 4.
                        isWaved = true;
                        boss.playShockWave();
                        // A player who is in the air on that frame takes no damage from the wave.
                        if (Controller.instance.characterController.isGrounded)
                        {
                            Controller.instance.injure(boss.transform.position, SingletonObject<LevelTag>.instance.levelId);
                        }
                    }
                    if (time >= boss.attackTime)
                    {
                        changeState(State.weak, "weak");
                        canBeHit = true;
                    }
                    break;
                case State.attack2:
                    moveTo(boss, boss.player.transform.position);
                    lookAtPlayer();
                    if (time >= boss.attack2Time)
                    {
                        // The weapon hit box is switched off before the weak state, so it is
                        // active only during the chase.
                        boss.SetWeaponBoxActive(false);
                        changeState(State.weak, "weak");
                        canBeHit = true;
                    }
                    break;
                case State.weak:
                    // Hit points can only drop while hittable, so death is checked here; a boss
                    // brought to zero dies on a later frame of this state, otherwise it returns to
                    // idle after weakTime.
                    if (boss.GetComponent<HpScript>().currentHp <= 0)
                    {
                        canBeHit = false;
                        boss.behaviorType = behaviorType.dead;
                        boss.actionEnd();
                        boss.aniM.play("dead");
                    }
                    else if (time >= boss.weakTime)
                    {
                        canBeHit = false;
                        changeState(State.idle, "idle");
                    }
                    break;
            }
        }

        private void changeState(State s, string animation)
        {
            state = s;
            time = 0;
            boss.aniM.play(animation);
        }

        private void lookAtPlayer()
        {
            Vector3 target = boss.player.transform.position;
            // Leveling the target to the boss's own height limits LookAt to a turn about the
            // vertical axis.
            target.y = boss.transform.position.y;
            boss.transform.LookAt(target);
        }
    }
}
