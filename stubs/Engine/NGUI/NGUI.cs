// Stand-in for the NGUI package: buttons, sprites, labels, atlases, tweens and their delegates.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback _callback;

    public EventDelegate(Callback call)
    {
        _callback = call;
    }

    public void Execute()
    {
        _callback();
    }

    /// <summary>
    /// Two delegates are equal when they call the same method on the same target.
    /// </summary>
    public override bool Equals(object obj)
    {
        var other = obj as EventDelegate;
        return other != null && Equals(other._callback, _callback);
    }

    public override int GetHashCode()
    {
        return _callback.GetHashCode();
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (var del in list.ToList())
            del.Execute();
    }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    public void OnClick()
    {
        if (enabled)
            EventDelegate.Execute(onClick);
    }
}

public class UISprite : MonoBehaviour
{
    public enum Type
    {
        Filled,
        Tiled
    }

    public Type type;
    public float fillAmount;
    public int width;
}

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
}

public class UIAtlas : MonoBehaviour
{
}

/// <summary>
/// Plays forward over duration seconds of frames, then runs its onFinished delegates.
/// </summary>
public class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float tweenFactor;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private bool _playing;

    public void PlayForward()
    {
        _playing = true;
    }

    public void AddOnFinished(EventDelegate.Callback call)
    {
        onFinished.Add(new EventDelegate(call));
    }

    public void RemoveOnFinished(EventDelegate del)
    {
        onFinished.Remove(del);
    }

    private void Update()
    {
        if (!_playing)
            return;
        tweenFactor = Mathf.MoveTowards(tweenFactor, 1f, Time.deltaTime / duration);
        if (tweenFactor < 1f)
            return;
        _playing = false;
        EventDelegate.Execute(onFinished);
    }
}
