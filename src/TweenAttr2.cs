using UnityEngine;

/// <summary>
/// Drives any float through a SetAttr callback from one value to another over a duration,
/// e.g. a slider's value: TweenAttr2.Begin(slider.gameObject, slider.setValue, 0.3f, 0.2f, 0.5f).
/// </summary>
public class TweenAttr2 : UITweener
{
    public delegate void SetAttr(float value);

    public float from;
    public float to;

    SetAttr m_setAttr;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (m_setAttr != null)
        {
            m_setAttr(isFinished ? to : from + (to - from) * factor);
        }
    }

    public static TweenAttr2 Begin(GameObject go, SetAttr setAttr, float duration, float from, float to)
    {
        TweenAttr2 comp = UITweener.Begin<TweenAttr2>(go, duration);
        comp.m_setAttr = setAttr;
        comp.from = from;
        comp.to = to;
        comp.FinishIfInstant();
        return comp;
    }
}
