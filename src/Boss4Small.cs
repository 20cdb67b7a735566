/// <summary>
/// Boss4分裂出的小Boss：和Boss4一样滚动，待机时走向主角
/// </summary>
public class Boss4Small : Boss4
{
    public Boss4Small(Boss4Monster monster) : base(monster)
    {
    }

    /// <summary>
    /// Idles toward the player instead of the platform center.
    /// </summary>
    protected override void idleMove()
    {
        moveTo(boss, boss.player.transform.position);
    }
}
