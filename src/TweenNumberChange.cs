using UnityEngine;

/// <summary>
/// Counts the number shown by the UILabel on its object from one int to another over a duration;
/// the label's text is set only when the shown number changes.
/// </summary>
public class TweenNumberChange : UITweener
{
    public int from;
    public int to;

    UILabel m_label;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (m_label == null)
        {
            m_label = GetComponent<UILabel>();
            if (m_label == null) return;
        }
        int number = isFinished ? to : (int)System.Math.Round(from + (to - from) * (double)factor);
        string text = number.ToString();
        if (m_label.text != text)
        {
            m_label.text = text;
        }
    }

    public static TweenNumberChange Begin(GameObject go, float duration, int from, int to)
    {
        TweenNumberChange comp = UITweener.Begin<TweenNumberChange>(go, duration);
        comp.from = from;
        comp.to = to;
        comp.FinishIfInstant();
        return comp;
    }
}
