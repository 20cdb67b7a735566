/*
 * Derives level facts from the loaded scene name and caches them on first read: level type,
 * numeric id, mission id and attack coefficient. isTutorial and isBoss are not cached; they test
 * the scene name on every call.
 */
using UnityEngine;

public class LevelTag : SingletonObject<LevelTag>
{
    [System.Serializable]
    public enum LTYPE
    {
        normal = 0,
        fast = 1,
        main = 2,
        loading=3,
        story=4
    }
    private LTYPE ltype;

    private bool inited;

    public LevelTag()
    {
        IsDestroy = true;
    }

    public LTYPE lType
    {
        get
        {
            // The checks run in order and later matches overwrite earlier ones. A name containing
            // both "Level" and "Fast" ends up fast, and "Loading" wins over all the others. With
            // no match the field keeps its default, normal, and story is never produced here.
            if (!inited)
            {
                if (Application.loadedLevelName.Contains("Main"))
                {
                    ltype = LTYPE.main;
                }
                if (Application.loadedLevelName.Contains("Level") || Application.loadedLevelName.Contains("Boss") || Application.loadedLevelName.Contains("Tutorial"))
                {
                    ltype = LTYPE.normal;
                }
                if (Application.loadedLevelName.Contains("Fast"))
                {
                    ltype = LTYPE.fast;
                }
                if(Application.loadedLevelName.Contains("Loading"))
                {
                    ltype = LTYPE.loading;
                }
                inited = true;
            }
            return ltype;
        }
    }

    private int id = -1;
    public int levelId
    {
        get
        {
            // -1 marks "not parsed yet". The number is read after a fixed-length prefix: 4
            // characters for Fast and Boss, 8 for Tutorial and 5 otherwise, so "Boss3" gives 3 and
            // "Level12" gives 12. int.Parse throws on a bad suffix, while the plain level path
            // uses TryParse and yields 0. For other types the id stays -1 and is checked again on
            // each read.
            if (id == -1)
            {
                if (lType == LTYPE.fast)
                {
                    string tmp = Application.loadedLevelName.Substring(4);
                    id = int.Parse(tmp);
                }
                else if (lType == LTYPE.normal)
                {
                    if (Application.loadedLevelName.Contains("Boss"))
                    {
                        string tmp = Application.loadedLevelName.Substring(4);
                        id = int.Parse(tmp);
                    }
                    else if (Application.loadedLevelName.Contains("Tutorial"))
                    {
                        string tmp = Application.loadedLevelName.Substring(8);
                        id = int.Parse(tmp);
                    }
                    else
                    {
                        string tmp = Application.loadedLevelName.Substring(5);
                        int.TryParse(tmp, out id);
                    }
                }
            }
            return id;
        }
    }

    private int missionId = -1;
    public int MissionId
    {
        get
        {
            if (missionId == -1 && lType == LTYPE.normal)
            {
                if (Application.loadedLevelName.Contains("Boss"))
                {
                    missionId = 2000 + levelId;
                }
                else
                {
                    missionId = 1000 + levelId;
                }
            }
            return missionId;
        }
    }

    private int attackCoefficient = -1;
    public int AttackCoefficient
    {
        get
        {
            if (attackCoefficient == -1 && lType == LTYPE.normal)
            {
                if (Application.loadedLevelName.Contains("Boss"))
                {
                    // Boss levels use page*5+1. Normal levels use (page-1)*5 plus their position
                    // 1–5 within the page, so level 7 (position 2 on page group 2) gives
                    // (getRealPageCount(2)-1)*5+2. The tutorial gives 0.
                    attackCoefficient = LevelIDTool.getRealPageCount(levelId) * 5 + 1;
                }
                else if (Application.loadedLevelName.Contains("Tutorial"))
                {
                    attackCoefficient = 0;
                }
                else
                {
                    attackCoefficient = (LevelIDTool.getRealPageCount((levelId - 1) / 5 + 1) - 1) * 5 + ((levelId - 1) % 5 + 1);
                }
            }
            return attackCoefficient;
        }
    }

    public bool isTutorial
    {
        get { return Application.loadedLevelName.Contains("Tutorial"); }
    }

    public bool isBoss
    {
        get { return Application.loadedLevelName.Contains("Boss"); }
    }
}
