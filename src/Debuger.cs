/// <summary>
/// Single static logging switch, off by default.
/// </summary>
public class Debuger
{
    public static bool EnableLog = false;
}
