/*
 * Empty class in the ORM namespace, with no members.
 */
namespace jalriNor.Datas.Sqlites.Orm
{
    public class GenerateInfo
    {
    }
}
