// Stand-in for the iTween plug-in: MoveTo, MoveBy, ScaleTo, ColorTo and LookTo with the hashtable keys
// the game passes (keys in any case, as iTween unifies them). Each tween is a component on its object that
// runs frame by frame in Update after its delay, eases, loops, calls back by SendMessage and then removes itself.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs each tween as its own component that is added by Launch, starts in Begin after its delay,
/// steps in Update and removes itself in Dispose; only five of iTween's many tween kinds exist
/// here.
/// </summary>
public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only five curves exist in this stub, while iTween's EaseType lists many more, so naming any
    /// other curve makes Enum.Parse throw here.
    /// </summary>
    public enum EaseType
    {
        easeInCubic,
        easeOutExpo,
        easeOutBack,
        easeOutBounce,
        linear
    }

    public enum LoopType
    {
        none,
        loop,
        pingPong
    }

    private readonly Hashtable args = new Hashtable();
    private string kind;
    private EaseType ease;
    private LoopType loop;
    private int legs;
    private float time, delay, waited, running;
    private bool begun, stopped, reverse;
    private Vector3[] points;
    private Vector3 from, to, moved;
    private Quaternion fromRotation, toRotation;
    private Renderer[] renderers;
    private Color[] fromColors;

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "moveto");
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        Launch(target, args, "moveby");
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "scaleto");
    }

    public static void ColorTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "colorto");
    }

    public static void LookTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "lookto");
    }

    // Ends every tween on the object where it stands.
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
            tween.Dispose();
    }

    private static void Launch(GameObject target, Hashtable args, string kind)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        foreach (DictionaryEntry e in args)
            tween.args[e.Key.ToString().ToLower()] = e.Value;
        tween.time = tween.Float("time", 1f);
        tween.delay = tween.Float("delay", 0f);
        tween.ease = tween.args.Contains("easetype") ? (EaseType)Enum.Parse(typeof(EaseType), tween.args["easetype"].ToString(), true) : EaseType.easeOutExpo;
        tween.loop = tween.args.Contains("looptype") ? (LoopType)Enum.Parse(typeof(LoopType), tween.args["looptype"].ToString(), true) : LoopType.none;
        // loopcount counts runs one way: a pingPong of 2 goes there and back.
        if (tween.loop == LoopType.none)
            tween.legs = 1;
        else
            tween.legs = tween.args.Contains("loopcount") ? Mathf.Max(1, Convert.ToInt32(tween.args["loopcount"])) : int.MaxValue;
    }

    private float Float(string key, float fallback)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    // After the delay: takes the start values, replaces a running tween of the same kind on this object, calls onstart.
    private void Begin()
    {
        begun = true;
        foreach (iTween other in GetComponents<iTween>())
            if (other != this && other.kind == kind && other.begun && !other.stopped)
                other.Dispose();
        float distance = 0;
        switch (kind)
        {
            case "moveto":
                // A path is followed point to point from where the object stands.
                Vector3[] path = args.Contains("path") ? (Vector3[])args["path"] : new Vector3[] { (Vector3)args["position"] };
                points = new Vector3[path.Length + 1];
                points[0] = transform.position;
                path.CopyTo(points, 1);
                for (int i = 1; i < points.Length; i++)
                    distance += Vector3.Distance(points[i - 1], points[i]);
                break;
            case "moveby":
                to = args.Contains("amount") ? (Vector3)args["amount"] : new Vector3(Float("x", 0), Float("y", 0), Float("z", 0));
                moved = Vector3.zero;
                distance = to.magnitude;
                break;
            case "scaleto":
                from = transform.localScale;
                to = (Vector3)args["scale"];
                distance = (to - from).magnitude;
                break;
            case "colorto":
                renderers = !args.Contains("includechildren") || (bool)args["includechildren"] ? GetComponentsInChildren<Renderer>(true) : GetComponents<Renderer>();
                fromColors = new Color[renderers.Length];
                for (int i = 0; i < renderers.Length; i++)
                    fromColors[i] = renderers[i].material.color;
                break;
            case "lookto":
                fromRotation = transform.rotation;
                // Only a Vector3 looktarget works in this stub; iTween also accepts a Transform.
                toRotation = Quaternion.LookRotation((Vector3)args["looktarget"] - transform.position);
                distance = Quaternion.Angle(fromRotation, toRotation);
                break;
        }
        if (args.Contains("speed"))
            time = distance / Float("speed", 1f);
        Callback("onstart");
    }

    void Update()
    {
        if (stopped)
            return;
        if (!begun)
        {
            waited += Time.deltaTime;
            if (waited + 0.0001f < delay)
                return;
            Begin();
            if (stopped)
                return;
        }
        running += Time.deltaTime;
        float t = time > 0 ? Mathf.Clamp01(running / time) : 1f;
        Apply(reverse ? 1 - t : t);
        if (t < 1)
            return;
        legs--;
        if (legs > 0)
        {
            running = 0;
            if (loop == LoopType.pingPong)
                reverse = !reverse;
            Callback("oncomplete");
            return;
        }
        Dispose();
        Callback("oncomplete");
        Callback("onallcomplete");
    }

    private void Apply(float percentage)
    {
        float e = Ease(percentage);
        switch (kind)
        {
            case "moveto":
                transform.position = PathPoint(e);
                break;
            case "moveby":
                transform.Translate(to * e - moved, Space.Self);
                moved = to * e;
                break;
            case "scaleto":
                transform.localScale = from + (to - from) * e;
                break;
            case "colorto":
                for (int i = 0; i < renderers.Length; i++)
                    renderers[i].material.color = fromColors[i] + (((Color)args["color"]) - fromColors[i]) * e;
                break;
            case "lookto":
                transform.rotation = Quaternion.Slerp(fromRotation, toRotation, e);
                break;
        }
    }

    // The point at this share of the path's length; an ease that overshoots runs on past either end.
    private Vector3 PathPoint(float share)
    {
        float total = 0;
        for (int i = 1; i < points.Length; i++)
            total += Vector3.Distance(points[i - 1], points[i]);
        float d = share * total;
        int n = 0;
        while (n < points.Length - 2 && d > Vector3.Distance(points[n], points[n + 1]))
        {
            d -= Vector3.Distance(points[n], points[n + 1]);
            n++;
        }
        float length = Vector3.Distance(points[n], points[n + 1]);
        return length > 0 ? points[n] + (points[n + 1] - points[n]) * (d / length) : points[n + 1];
    }

    // Penner's curves from 0 to 1, as iTween eases; the ends are exact.
    private float Ease(float t)
    {
        if (t <= 0 || t >= 1)
            return t <= 0 ? 0 : 1;
        switch (ease)
        {
            case EaseType.easeInCubic:
                return t * t * t;
            case EaseType.easeOutExpo:
                return 1 - Mathf.Pow(2, -10 * t);
            case EaseType.easeOutBack:
                t -= 1;
                return t * t * (2.70158f * t + 1.70158f) + 1;
            case EaseType.easeOutBounce:
                if (t < 1 / 2.75f)
                    return 7.5625f * t * t;
                if (t < 2 / 2.75f)
                {
                    t -= 1.5f / 2.75f;
                    return 7.5625f * t * t + .75f;
                }
                if (t < 2.5f / 2.75f)
                {
                    t -= 2.25f / 2.75f;
                    return 7.5625f * t * t + .9375f;
                }
                t -= 2.625f / 2.75f;
                return 7.5625f * t * t + .984375f;
            default:
                return t;
        }
    }

    private void Callback(string key)
    {
        string method = args[key] as string;
        if (string.IsNullOrEmpty(method))
            return;
        GameObject target = args.Contains(key + "target") ? (GameObject)args[key + "target"] : gameObject;
        target.SendMessage(method, args[key + "params"], SendMessageOptions.DontRequireReceiver);
    }

    private void Dispose()
    {
        stopped = true;
        Destroy(this);
    }
}
