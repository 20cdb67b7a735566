/*
 * While enabled, flips two object lists every time seconds: group1 takes state, group2 its
 * opposite, then state inverts, so the first switch happens at once on enable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameObjectSwitcher : MonoBehaviour
{
    public List<GameObject> group1;

    public List<GameObject> group2;

    public float time;

    public bool state;

    void OnEnable()
    {
        // Started by name because StopCoroutine with a string only stops coroutines started with
        // that string.
        StartCoroutine("SwitchC");
    }

    void OnDisable()
    {
        StopCoroutine("SwitchC");
    }

    IEnumerator SwitchC()
    {
        while (enabled)
        {

            for (int i = 0; i < group1.Count; i++)
            {
                group1[i].SetActiveRecursively(state);
            }

            for (int i = 0; i < group2.Count; i++)
            {
                group2[i].SetActiveRecursively(!state);
            }

            state = !state;
            yield return new WaitForSeconds(time);
        }


    }
}
