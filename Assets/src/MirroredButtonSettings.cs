/*
 * Configuration carried by each MirroredButton: the object it covers and is sized from, which real
 * buttons to click, the click delay, and the callbacks to run.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MirroredButtonSettings
{
    public GameObject TargetRendererObject;
    public GameObject TargetButtonObject;
    public float ClickDelay;
    public ActionSourceCamera SourceCamera;
    public OnPointerDown OnPointerDownAction;
    public OnPointerUp OnPointerUpAction;

    public bool RunNguiButton;
    public bool RunUnityUiButton;

    public List<UnityEngine.Events.UnityAction> AppendedActions = new List<UnityEngine.Events.UnityAction>();
}
