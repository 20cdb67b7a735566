/*
 * When enabled, it swaps the scene's placeholder player for the prefab of the selected character,
 * places it at the start point, names it "player", and shows the character's head in the UI for
 * the fast or normal level type.
 */
using UnityEngine;
using Evtador.Data;


public class LevelLoader : MonoBehaviour
{

    public void OnEnable()
    {
        loadCharactor();
    }

    public void OnLevelWasLoaded(int level)
    {

    }
   

    private void loadCharactor()
    {
        GameObject startPoint = GameObject.Find("LevelController/startPoint");
        GameObject player = GameObject.Find("LevelController/player");
        int index = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.currentCharacter);

        // Out-of-range character numbers fall back to 1, and the tutorial always uses 3. The
        // prefab path is built from the number, so 2 loads "players/player02".
        if (index < 1 || index > 3)
        {
            index = 1;
        }
        if (SingletonObject<LevelTag>.instance.isTutorial)
        {//教卷中使用特定甲壳虫
            index = 3;
        }
        GameObject obj = Resources.Load("players/player0" + index) as GameObject;
        if (player != null)
        {
            Destroy(player);
        }
        GameObject clone = Instantiate(obj) as GameObject;
        clone.transform.position = startPoint.transform.position;
        clone.name = "player";
        if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
        {
            SingletonObject<UIMangerForFast>.instance.showHead(index);
        }
        else if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.normal)
        {
            // Characters are stored 0-based, so number 2 reads characters[1] to get its lv for the
            // head display.
            CharacterData character = SingletonObject<GameAttribute>.instance.characters[index - 1];
            SingletonObject<UIManager>.instance.showHead(index, character.lv);
        }

    }
}
