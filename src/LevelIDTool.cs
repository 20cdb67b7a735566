/// <summary>
/// 关卡页面的顺序: 菜单第2页是第3组关卡, 第3页是第2组 (互逆)
/// </summary>
public class LevelIDTool
{
    public static int getRealPageCount(int page)
    {
        if (page == 2)
            return 3;
        if (page == 3)
            return 2;
        return page;
    }
}
