// Stand-in for NGUI's UITweener (with this game's Ease and SetEase): while enabled it moves its
// factor from 0 to 1 over `duration` after `delay`, eased and then shaped by animationCurve,
// once, looping or ping-ponging. A tween played once disables itself at its end and sends
// callWhenFinished to eventReceiver.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
        PingPong
    }

    public enum Ease
    {
        Linear,
        InQuad,
        OutQuad,
        InCubic,
        InBack
    }

    public Style style = Style.Once;
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
    public float delay = 0f;
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;

    [SerializeField]
    private Ease ease = Ease.Linear;
    private bool started;
    private float startTime;
    private float factor;
    private float direction = 1f;

    public void SetEase(Ease ease)
    {
        this.ease = ease;
    }

    void Update()
    {
        if (!started)
        {
            started = true;
            startTime = Time.time + delay;
        }
        if (Time.time < startTime)
            return;

        // Time.deltaTime makes the tween follow Time.timeScale, while NGUI's tweens by default
        // ignore the time scale.
        factor += (duration > 0f ? 1f / duration : 1000f) * direction * Time.deltaTime;

        if (style == Style.Loop)
        {
            if (factor > 1f)
                factor -= Mathf.Floor(factor);
        }
        else if (style == Style.PingPong)
        {
            if (factor > 1f)
            {
                factor = 1f - (factor - Mathf.Floor(factor));
                direction = -direction;
            }
            else if (factor < 0f)
            {
                factor = -factor;
                factor -= Mathf.Floor(factor);
                direction = -direction;
            }
        }

        if (style == Style.Once && (duration == 0f || factor > 1f || factor < 0f))
        {
            factor = Mathf.Clamp01(factor);
            Sample(factor);
            enabled = false;
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
        }
        else
            Sample(factor);
    }

    void OnDisable()
    {
        started = false;
    }

    private void Sample(float t)
    {
        float val = Mathf.Clamp01(t);
        switch (ease)
        {
            case Ease.InQuad:
                val = val * val;
                break;
            case Ease.OutQuad:
                val = val * (2f - val);
                break;
            case Ease.InCubic:
                val = val * val * val;
                break;
            case Ease.InBack:
                val = val * val * (2.70158f * val - 1.70158f);
                break;
        }
        OnUpdate(animationCurve != null ? animationCurve.Evaluate(val) : val);
    }

    protected abstract void OnUpdate(float factor);

    public void Play(bool forward)
    {
        direction = forward ? 1f : -1f;
        // Unlike NGUI's Play, no Update runs here, so the first sample waits for the next frame.
        enabled = true;
    }

    public void PlayReverse()
    {
        Play(false);
    }

    public void ResetToBeginning()
    {
        started = false;
        factor = direction < 0f ? 1f : 0f;
        Sample(factor);
    }
}
