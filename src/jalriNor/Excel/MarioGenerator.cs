/*
 * Subclasses the ORM generator with a parameterless constructor that adds no setup of its own.
 */
using UnityEngine;

namespace jalriNor.Excel
{
    public partial class MarioGenerator : jalriNor.Datas.Sqlites.Orm.Generator
    {

        public MarioGenerator( )
        {
           
        }

    }
}
