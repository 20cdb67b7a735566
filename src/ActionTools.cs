/*
 * Static helpers that build iTween parameter hashtables and start one tween on a GameObject:
 * colour flashes, squash-and-stretch scaling, patrol and move paths, look-at turns, platform
 * shaking and dropping, and shrinking. Callers pass the target and, in some overloads, the name of
 * a method and the object it lives on, which are stored under the onallcomplete and
 * onallcompletetarget keys. No state is kept between calls. The mystery helper starts two tweens
 * at once on the same object.
 */
using UnityEngine;
using System.Collections;

public class ActionTools : MonoBehaviour {

	public ActionTools (){}
    /// <summary>
    /// Flashes the target toward a red tint and back, then names the callback and its owner. The
    /// loop count is twice the time argument, so time 3 asks for 6 half-second colour passes.
    /// </summary>
    public static void invincibleAction(GameObject target, string onallcomplete, GameObject callBackObj, int time) {
        Hashtable hashtable = new Hashtable();
        hashtable.Add("loopType", "pingPong");
        hashtable.Add("color", new Color(1f, 0.1f, 0.1f));
        hashtable.Add("time", 0.5f);
        hashtable.Add("onallcomplete", onallcomplete);
        hashtable.Add("onallcompletetarget", callBackObj);
        hashtable.Add("loopCount", time * 2);
        iTween.ColorTo(target, hashtable);
    }

    /// <summary>
    /// Same red flash with no completion callback; the caller is not told when the flash ends.
    /// </summary>
    public static void invincibleAction(GameObject target, int time) {
        Hashtable hashtable = new Hashtable();
        hashtable.Add("loopType", "pingPong");
        hashtable.Add("color", new Color(1f, 0.1f, 0.1f));
        hashtable.Add("time", 0.5f);
        hashtable.Add("loopCount", time * 2);
        iTween.ColorTo(target, hashtable);
    }

    /// <summary>
    /// Uses a 0.2 second pass for the squash.
    /// </summary>
    public static void crushAction(GameObject target, string onallcomplete) {
		crushAction(target, onallcomplete, 0.2f);
	}

    public static void crushAction(GameObject target, string onallcomplete, float time) {
        // Squash shape from the current scale: x and z grow by 10% and y shrinks by 10%, so
        // (1,1,1) becomes (1.1,0.9,1.1); pingPong with two loops returns toward the start.
        Vector3 scale = target.transform.localScale;
        scale.z *= 1.1f;
        scale.y *= 0.9f;
        scale.x *= 1.1f;
        Hashtable hashtable = new Hashtable();
        hashtable.Add("loopType", "pingPong");
        hashtable.Add("scale", scale);
        hashtable.Add("time", time);
        hashtable.Add("easetype", iTween.EaseType.easeOutBack);
        // A null name leaves out both callback keys, and the target itself is the callback
        // receiver when a name is given.
        if (onallcomplete != null) {
            hashtable.Add("onallcomplete", onallcomplete);
            hashtable.Add("onallcompletetarget", target);
        }
        hashtable.Add("loopCount", 2);
        iTween.ScaleTo(target, hashtable);
    }

    /// <summary>
    /// Scales to an exact scale given by the caller, not one derived from the current scale, and
    /// always sets both callback keys, even when they are null.
    /// </summary>
    public static void HPScaleAction(GameObject target, float time, Vector3 scale, GameObject callBackObj, string onallcomplete) {
        Hashtable hashtable = new Hashtable();
        hashtable.Add("scale", scale);
        hashtable.Add("time", time);
        hashtable.Add("onallcomplete", onallcomplete);
        hashtable.Add("onallcompletetarget", callBackObj);
        iTween.ScaleTo(target, hashtable);
    }

    /// <summary>
    /// Walks the given waypoint array back and forth at a constant speed; speed is used instead of
    /// a fixed time.
    /// </summary>
    public static void patrolAction(GameObject target, Vector3[] path, int speed) {
        Hashtable hashtable = new Hashtable();
        hashtable.Add("loopType", "pingPong");
        hashtable.Add("easetype", iTween.EaseType.linear);
        hashtable.Add("path", path);
        hashtable.Add("speed", speed);
        iTween.MoveTo(target, hashtable);
    }

    /// <summary>
    /// Single-point version: the target moves linearly to the position and back, repeating.
    /// </summary>
    public static void patrolAction(GameObject target, Vector3 position, int speed) {
        Hashtable hashtable = new Hashtable();
        hashtable.Add("loopType", "pingPong");
        hashtable.Add("easetype", iTween.EaseType.linear);
        hashtable.Add("position", position);
        hashtable.Add("speed", speed);
        iTween.MoveTo(target, hashtable);
    }

    /// <summary>
    /// Uses a one-second turn.
    /// </summary>
    public static void lookAtAction(GameObject target, Vector3 position, float delay, string onallcomplete) {
		lookAtAction (target, position, delay, 1f, onallcomplete);
	}

    /// <summary>
    /// Turns the target to face a world position after the delay; the target also receives the
    /// completion callback.
    /// </summary>
    public static void lookAtAction(GameObject target, Vector3 position, float delay, float time, string onallcomplete) {
        Hashtable hashtable = new Hashtable();
        hashtable.Add("easetype", iTween.EaseType.linear);
        hashtable.Add("looktarget", position);
        hashtable.Add("time", time);
        hashtable.Add("delay", delay);
        hashtable.Add("onallcomplete", onallcomplete);
        hashtable.Add("onallcompletetarget", target);
        iTween.LookTo(target, hashtable);
    }

    public static void moveToAction(GameObject target, Vector3 position, float delay, int speed, string onallcomplete) {
        // Passes an empty start callback name, which the overload below treats as no start
        // callback.
        moveToAction(target, position, delay, speed, string.Empty, onallcomplete);
    }

    public static void moveToAction(GameObject target, Vector3 position, float delay, int speed, string onStart, string onallcomplete) {
        Hashtable hashtable = new Hashtable();
        hashtable.Add("easetype", iTween.EaseType.linear);
        hashtable.Add("position", position);
        hashtable.Add("speed", speed);
        // A zero delay is left out of the table rather than passed as 0.
        if(delay != 0)
            hashtable.Add("delay", delay);
        // Callbacks are added only for a name that is neither null nor empty, and they are always
        // sent to the moving target itself.
        if (onallcomplete != null && onallcomplete.CompareTo(string.Empty) != 0) {
            hashtable.Add("onallcomplete", onallcomplete);
            hashtable.Add("onallcompletetarget", target);
        }
        if (onStart != null && onStart.CompareTo(string.Empty) != 0) {
            hashtable.Add("onstart", onStart);
            hashtable.Add("onstarttarget", target);
        }
        iTween.MoveTo(target, hashtable);
    }



    /// <summary>
    /// Same squash shape as the crush helper, with a fixed 0.2 second pass and no easing or
    /// callback.
    /// </summary>
    public static void LaucherAction(GameObject target) {
        Vector3 scale = target.transform.localScale;
        scale.z *= 1.1f;
        scale.y *= 0.9f;
        scale.x *= 1.1f;
        Hashtable hashtable = new Hashtable();
        hashtable.Add("loopType", "pingPong");
        hashtable.Add("scale", scale);
        hashtable.Add("time", 0.2f);
        hashtable.Add("loopCount", 2);
        iTween.ScaleTo(target, hashtable);
    }

    /// <summary>
    /// The opposite shape: z shrinks to 85% while x and y grow by 5%, over half-second passes.
    /// </summary>
    public static void BulletLaucherAction(GameObject target) {
        Vector3 scale = target.transform.localScale;
        scale.z *= 0.85f;
        scale.y *= 1.05f;
        scale.x *= 1.05f;
        Hashtable hashtable = new Hashtable();
        hashtable.Add("loopType", "pingPong");
        hashtable.Add("scale", scale);
        hashtable.Add("time", 0.5f);
        hashtable.Add("loopCount", 2);
        iTween.ScaleTo(target, hashtable);
    }

    /// <summary>
    /// Shakes the target up and down by excursionY in 0.05 second bounces. The loop count is time
    /// doubled and cut to an int, so time 1.3 gives 2.
    /// </summary>
    public static void platformBreakAction(GameObject target, float excursionY ,float time ,GameObject callbackObj,string onallcomplete) {
        Hashtable hashtable = new Hashtable();
        hashtable.Add("y",  excursionY);
        hashtable.Add("loopType", "pingPong");
        hashtable.Add("time", 0.05f);
        hashtable.Add("easetype", iTween.EaseType.easeOutBounce);
        hashtable.Add("loopCount", (int)(time * 2));

        // The callback target and callback name are added independently of each other.
        if(callbackObj!=null)
        {
            hashtable.Add("onallcompletetarget", callbackObj);
        }
        if(onallcomplete.CompareTo(string.Empty)!=0)
        {
            hashtable.Add("onallcomplete", onallcomplete);
        }

        iTween.MoveBy(target, hashtable);
    }

    /// <summary>
    /// Drops the target by excursionY over one second, speeding up with a cubic ease-in.
    /// </summary>
    public static void platformBreakDownAction(GameObject target, float excursionY, GameObject callbackObj, string onallcomplete) {
        Hashtable hashtable = new Hashtable();
        hashtable.Add("y", excursionY);
        hashtable.Add("time", 1f);
        hashtable.Add("easetype", iTween.EaseType.easeInCubic);

        if(callbackObj != null)
        {
            hashtable.Add("onallcompletetarget", callbackObj);
        }
        if(onallcomplete.CompareTo(string.Empty) != 0)
        {
            hashtable.Add("onallcomplete", onallcomplete);
        }

        iTween.MoveBy(target, hashtable);
    }

    /// <summary>
    /// Runs two tweens together on the target: a squash and a one-unit vertical bob, each with a
    /// 0.7 second pass and int.MaxValue as the loop count.
    /// </summary>
    public static void mysteryAction(GameObject target) {
        Vector3 scale = target.transform.localScale;
        scale.z *= 1.1f;
        scale.y *= 0.9f;
        scale.x *= 1.1f;
        Hashtable hashtable = new Hashtable();
        hashtable.Add("loopType", "pingPong");
        hashtable.Add("scale", scale);
        hashtable.Add("time", 0.7f);
        hashtable.Add("loopCount", int.MaxValue);
        iTween.ScaleTo(target, hashtable);

        hashtable = new Hashtable();
        hashtable.Add("loopType", "pingPong");
        hashtable.Add("y", 1);
        hashtable.Add("time", 0.7f);
        hashtable.Add("loopCount", int.MaxValue);
        iTween.MoveBy(target, hashtable);
    }

    /// <summary>
    /// Shrinks the target to a fixed 0.1 scale on every axis over the given time, whatever its
    /// starting size.
    /// </summary>
    public static void flush(GameObject target ,float time) {
        Hashtable hashtable = new Hashtable();
        hashtable.Add("scale", new Vector3(0.1f, 0.1f, 0.1f));
        hashtable.Add("time", time);
        iTween.ScaleTo(target, hashtable);
    }
}
