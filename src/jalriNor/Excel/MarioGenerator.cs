using ClassLibrary4;
using UnityEngine;
using jalriNor.Datas.Excels;

namespace jalriNor.Excel
{
    public partial class MarioGenerator : jalriNor.Datas.Sqlites.Orm.Generator
    {

        public MarioGenerator( )
        {
           
        }

    }
}
