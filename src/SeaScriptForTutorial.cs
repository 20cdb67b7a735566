/*
 * Calls LevelAttribute's saveMeForTutorial when the player touches it.
 */
using UnityEngine;
using jalriNor.Unity;

public class SeaScriptForTutorial : ItemBaseScript
{
    protected override void hitPlayer(Collider p)
    {
        LevelAttribute.Instance.saveMeForTutorial();
    }
}
