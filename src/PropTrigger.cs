/*
 * Keeps a list of objects hidden until a collider tagged actionTrigger enters, then shows them,
 * and hides them again when that collider leaves. Before hiding, checkVisible records each
 * object's own active flag into visible, so objects that were switched off while shown stay off
 * next time. reset marks every object visible again. isShowing stops repeated enter or exit events
 * from acting twice. The appear and disappearWait coroutines show and hide the same objects spread
 * over frames, and each waits for the other to finish first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using jalriNor.Unity;

public class PropTrigger : MonoBehaviour
{
    public bool[] visible;
    public List<GameObject> gameObjects;
    private bool  isShowing, isInAppearCoroutine, isInDisappearCoroutine;   
    public bool isReverse;

    // Use this for initialization
    void Start()
    {
        // Flags are recorded before hiding; otherwise every object would read as inactive and
        // would never be shown.
        checkVisible();
        hideAll();
        LevelAttribute.on_reset += reset;
        FastReset.on_reset += reset;
    }

    void checkVisible()
    {
        if (gameObjects != null)
        {
            // Rebuilt from the list each time, so visible matches gameObjects in length. reset and
            // OnTriggerEnter rely on this when they index visible by the list's count.
            visible = new bool[gameObjects.Count];
            for (int i = 0; i < gameObjects.Count; i++)
            {
                visible[i] = gameObjects[i].active;
            }
        }
    }

    public void reset()
    {
        for (int i = 0; i < gameObjects.Count; i++)
        {
            visible[i] = true;
        }
    }

    public void OnDestroy()
    {
        LevelAttribute.on_reset -= reset;
        FastReset.on_reset -= reset;
    }

    void hideAll()
    {
        if (gameObjects != null)
        {
            for (int i = 0; i < gameObjects.Count; i++)
            {
                gameObjects[i].SetActiveRecursively(false);
            }
        }
        isShowing = false;
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("actionTrigger"))
        {
            if (isShowing)
            {
                isShowing = false;
                checkVisible();
                hideAll();
            }
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("actionTrigger") )
        {
            if (!isShowing)
            {
                isShowing = true;
                for (int i = 0; i < gameObjects.Count; i++)
                {
                    gameObjects[i].SetActiveRecursively(visible[i]);
                }
            }
        }
    }

    IEnumerator appear()
    {
        isInAppearCoroutine = true;

        if (isInDisappearCoroutine)
        {
            float time = 3;
            // Waits at most 3 seconds for a running disappearWait, then logs an error and
            // continues anyway.
            while (isInDisappearCoroutine)
            {
                time -= Time.deltaTime;
                if (time < 0)
                {
                    Debug.LogError("appear error");
                    break;
                }
                yield return null;
            }
        }

        if (isReverse)
        {
            for (int i = gameObjects.Count - 1; i >= 0; i--)
            {
                // Objects on layer 9 or tagged monster are switched on together in one frame
                // first. The loop after this then sets every object, one per frame.
                if (gameObjects[i].layer == 9 || gameObjects[i].CompareTag("monster"))
                {
                    gameObjects[i].SetActiveRecursively(visible[i]);
                }
            }
            for (int i = gameObjects.Count - 1; i >= 0; i--)
            {
                gameObjects[i].SetActiveRecursively(visible[i]);
                yield return null;
            }
        }
        else
        {

            for (int i = 0; i < gameObjects.Count; i++)
            {
                if (gameObjects[i].layer == 9 || gameObjects[i].CompareTag("monster"))
                {
                    gameObjects[i].SetActiveRecursively(visible[i]);
                }
            }
            for (int i = 0; i < gameObjects.Count; i++)
            {
                gameObjects[i].SetActiveRecursively(visible[i]);
                yield return null;
            }
        }
        isInAppearCoroutine = false;
    }

    IEnumerator disappearWait()
    {
        isInDisappearCoroutine = true;
        if (isInAppearCoroutine)
        {
            float time = 3;
            while (isInAppearCoroutine)
            {
                time -= Time.deltaTime;
                if (time < 0)
                {
                    Debug.LogError("disappear error");
                    break;
                }
                yield return null;
            }
        }
        // Hiding happens one second after the wait, counted in frame time.
        float time1 = 1;
        while (time1 > 0)
        {
            time1 -= Time.deltaTime;
            yield return null;
        }
        checkVisible();
        hideAll();
        isInDisappearCoroutine = false;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
