using Assets.Tutorial.Scripts;
using UnityEngine;
using UnityEngine.EventSystems;

public class MirroredButton : MonoBehaviour, IPointerClickHandler, IPointerUpHandler, IPointerDownHandler
{
    public MirroredButtonSettings Settings;

    /// <summary>
    /// Holds the last click's event data until the delayed run passes it on to a Unity UI button.
    /// </summary>
    private PointerEventData _tempEventData;

    public void OnPointerClick(PointerEventData eventData)
    {
        Debugger.Info("#Tutorial# Block Input: " + TutorialManager.BlockInput);
        if (TutorialManager.BlockInput)
        {
            return;
        }

        // Cancelling before rescheduling means only the last click within ClickDelay leads to a
        // run.
        CancelInvoke("RunAppendedFunctions");
        Debugger.Info("#Input# Mirrored Button OnClick");
        _tempEventData = eventData;

        Invoke("RunAppendedFunctions", Settings.ClickDelay);
    }

    private void RunAppendedFunctions()
    {
        Debug.Log("#Tutorial# Run Appended Functions Mirrored Button");

        TriggerTargetNguiButton();
        TriggerTargetUnityUiButton();

        // Count is read once before the loop, so an action added to the list during the run is not
        // called in this pass.
        for (int i = 0, count = Settings.AppendedActions.Count; i < count; i++)
        {
            var appendedAction = Settings.AppendedActions[i];
            appendedAction();
        }
    }

    private void TriggerTargetNguiButton()
    {
        if (!Settings.RunNguiButton)
        {
            return;
        }

        // When TargetButtonObject is null, the covered object is clicked if it has a UIButton.
        // When TargetButtonObject is set, that object is clicked instead.
        if (Settings.TargetButtonObject == null && Settings.TargetRendererObject.GetComponent<UIButton>() != null)
        {
            Settings.TargetRendererObject.GetComponent<UIButton>().OnClick();
        }

        if (Settings.TargetButtonObject == null)
        {
            return;
        }

        if (Settings.TargetButtonObject.GetComponent<UIButton>() != null)
        {
            Settings.TargetButtonObject.GetComponent<UIButton>().OnClick();
        }
    }
    private void TriggerTargetUnityUiButton()
    {
        if (!Settings.RunUnityUiButton)
        {
            return;
        }

        if (Settings.TargetButtonObject == null && Settings.TargetRendererObject.GetComponent<UnityEngine.UI.Button>() != null)
        {
            Settings.TargetRendererObject.GetComponent<UnityEngine.UI.Button>().OnPointerClick(_tempEventData);
        }

        if (Settings.TargetButtonObject == null)
        {
            return;
        }

        if (Settings.TargetButtonObject.GetComponent<UnityEngine.UI.Button>() != null)
        {
            Settings.TargetButtonObject.GetComponent<UnityEngine.UI.Button>().OnPointerClick(_tempEventData);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (Settings.OnPointerDownAction == null)
        {
            return;
        }

        Settings.OnPointerDownAction();
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (Settings.OnPointerUpAction == null)
        {
            return;
        }

        Settings.OnPointerUpAction();

    }
}
