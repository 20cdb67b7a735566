/*
 * Supplies the GameObject item type for the AbsRecycle pool: each item wraps one object and an
 * in-use flag, Retain sets the flag, and Release deactivates the object with its children before
 * clearing it.
 */
using UnityEngine;

// A small Mem Pool class to save GameObjects for future use
public class GameObjectRecycle : AbsRecycle<GameObjectRecycle.GoRecycleItem>
{
    override public GoRecycleItem NewRecycleItem(Object newObj)
    {
        GoRecycleItem item = new GoRecycleItem();
        item.go = (GameObject)newObj;
        return item;
    }

    [System.Serializable]
    public class GoRecycleItem : AbsRecycleItem
    {
        public GameObject go;
        public bool isUsing;

        public override void Retain()
        {
            isUsing = true;
        }

        public override void Release()
        {
            // Unity's null check also catches a destroyed object, so releasing one after
            // destruction only clears the flag.
            if (go != null)
                go.SetActiveRecursively(false);
            isUsing = false;
        }

        public override bool IsUsing()
        {
            return isUsing;
        }
    }
}
