using System;

namespace jalriNor.Datas.Sqlites.Orm
{
    /// <summary>
    /// Lets a column type rebuild itself from a string value.
    /// </summary>
    public interface IColumnParser
    {
        /// <summary>
        /// 把byte[] 转为属性时使用，byte[] 无法转换到string
        /// </summary>
        /// <param name="str">String.</param>
        void FromString(string str);
    }
}
