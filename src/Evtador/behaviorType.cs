/*
 * Monster behavior states with fixed integer values from 0 to 4.
 */
namespace Evtador
{
    // 怪物的行为 Boss4的三种形态也记在这里
    public enum behaviorType
    {
        normal = 0,
        dead = 1,
        Boss4 = 2,
        Boss4_1 = 3,
        Boss4_2 = 4,
    }
}
