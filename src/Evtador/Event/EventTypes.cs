/*
 * Kinds of game items, internal messages and gameplay events, plus a callback type for passing
 * their data.
 */
namespace Evtador.Event
{
    public enum ItemType
    {
        gold = 0,
        bigGold = 1,
        mushroom = 2,
        spike = 3,
        floor = 4,
        laucher = 5,
        platform = 6,
        transform = 7,
        Wood2 = 8,
        Wood = 9,
        monster = 10,
        Bullet = 11,
        flowerBullet = 12,
        protal = 13,
        monsterWapon = 14,
    }

    public enum MessageType
    {
        stateChange = 0,
        hitPlayer = 1,
        cameraChange = 2,
        bossLevelStart = 3,
    }

    /// <summary>
    /// params lets a handler be called with any number of arguments, including none; they arrive in
    /// one object array, so receivers must index and cast by position.
    /// </summary>
    public delegate void callBack(params object[] paramList);

    public enum eventType
    {
        addGold = 0,
        hit = 1,
        reSet = 2,
        hitSea = 3,
        hitTransform = 4,
        levelEnd = 5,
        hitStar = 6,
        addBullet = 7,
        addHealth = 8,
        bossDied = 9,
        GhostCatch = 10,
    }
}
