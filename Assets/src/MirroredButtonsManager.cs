/*
 * Creates, tracks and removes MirroredButton overlays. CreateMirroredButton instantiates the
 * Prefabs/MirroredButton resource under the canvas's TempButtonsRoot and records it in the static
 * list. It then stores the settings and sizes and places the button's RectTransform from the
 * target as seen by the chosen source camera. RemoveMirroredButton destroys the first overlay
 * whose TargetRendererObject matches. ClearMirroredButtons destroys every overlay and empties the
 * list. Because the list is static, overlays from all callers share it, and one clear removes all
 * of them.
 */
using Assets.Tutorial.Scripts;
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts;

public class MirroredButtonsManager : MonoBehaviour
{
    public static List<MirroredButton> MirroredButtons = new List<MirroredButton>();

    public static MirroredButton CreateMirroredButton(MirroredButtonSettings settings)
    {
        var buttonObj = Instantiate(Resources.Load<GameObject>("Prefabs/MirroredButton"));
        var button = buttonObj.GetComponent<MirroredButton>();

        // The button is added before sizing and placement, so it is already listed, and later
        // removable, even if either of those steps throws.
        MirroredButtons.Add(button);

        buttonObj.transform.SetParent(UiCanvas.Instance.GetCanvas().transform.FindChild("TempButtonsRoot"));
        button.transform.ResetLocalTransforms();

        button.Settings = settings;

        SetButtonSize(settings.TargetRendererObject, settings.SourceCamera, button.gameObject);
        SetButtonPosition(settings.TargetRendererObject, settings.SourceCamera, button.gameObject);

        return button;
    }
    public static void RemoveMirroredButton(GameObject sourceButton)
    {
        for (int i = 0; i < MirroredButtons.Count; i++)
        {
            var mirroredButton = MirroredButtons[i];

            // Matching is by reference to the covered object. Only the first match is removed, and
            // the break also keeps the loop from walking the shifted list.
            if (mirroredButton.Settings.TargetRendererObject != sourceButton)
                continue;

            MirroredButtons.Remove(mirroredButton);
            Destroy(mirroredButton.gameObject);

            break;
        }
    }
    public static void ClearMirroredButtons()
    {
        // Unity defers Destroy to the end of the frame, so the list is emptied by one Clear
        // afterwards rather than by removals inside the loop.
        for (int count = MirroredButtons.Count, i = 0; i < count; i++)
        {
            var mirroredButton = MirroredButtons[i];

            Destroy(mirroredButton.gameObject);
        }

        MirroredButtons.Clear();
    }


    private static void SetButtonSize(GameObject buttonObject, ActionSourceCamera sourceCamera, GameObject mirroredButton)
    {
        var buttonSize = new Vector2();

        switch (sourceCamera)
        {
            case ActionSourceCamera.UiCanvas:
                // UiCanvas targets use sizeDelta, which equals the rect's size only when the
                // target's anchors do not stretch.
                var rect = buttonObject.GetComponent<RectTransform>();
                buttonSize = rect.sizeDelta;
                break;

            case ActionSourceCamera.NguiCamera:
                // NGUI targets are sized from their BoxCollider; converting its size to a Vector2
                // keeps x and y and drops z.
                var collider = buttonObject.GetComponent<BoxCollider>();
                buttonSize = collider.size;
                break;

            case ActionSourceCamera.WorldCamera:
                Vector3 rendererBounds;
                if (buttonObject.GetComponent<tk2dSprite>() != null)
                {
                    var bound = buttonObject.GetRendererBounds();
                    var min = Camera.main.WorldToScreenPoint(bound.min);
                    var max = Camera.main.WorldToScreenPoint(bound.max);
                    // Sprite bounds are projected to screen pixels and the span is doubled. For
                    // example, corners at 100,200 and 160,240 give 60 by 40, which is set as 120
                    // by 80.
                    buttonSize = new Vector2(max.x - min.x, max.y - min.y) * 2f;

                    Debugger.Info("#UtilityBlockers# TK2D Sprite");
                }
                else if (buttonObject.GetComponent<Renderer>() != null)
                {
                    rendererBounds = buttonObject.GetComponent<Renderer>().bounds.size;
                    // For a plain Renderer, the world-space x and z extents are used as they are,
                    // with no projection to the screen.
                    buttonSize = new Vector2(rendererBounds.x, rendererBounds.z);

                    Debugger.Info("#UtilityBlockers# Renderer");
                }
                else if (buttonObject.GetComponent<RectTransform>() != null)
                {
                    rendererBounds = buttonObject.GetComponent<RectTransform>().sizeDelta;
                    buttonSize = new Vector2(rendererBounds.x, rendererBounds.y);

                    Debugger.Info("#UtilityBlockers# RectTransform");
                }
                break;
            default:
                break;
        }

        Debugger.Info("#UtilityBlockers# Final Sprite Size: " + buttonSize);
        // If the camera case or component check matches nothing, the size stays zero.
        mirroredButton.GetComponent<RectTransform>().sizeDelta = buttonSize;
    }
    private static void SetButtonPosition(GameObject buttonObject, ActionSourceCamera sourceCamera, GameObject mirroredButton)
    {
        var newPosTemp = new Vector3();

        // There is no default case, so an unlisted camera leaves the position at zero.
        switch (sourceCamera)
        {
            case ActionSourceCamera.UiCanvas:
                newPosTemp = UiEffectsCamera.Instance.GetEffectsCamera().WorldToViewportPoint(buttonObject.transform.position);
                break;

            case ActionSourceCamera.NguiCamera:
                newPosTemp = Init.Instance.uiCamera.WorldToViewportPoint(buttonObject.transform.position);
                break;

            case ActionSourceCamera.WorldCamera:
                newPosTemp = Camera.main.WorldToViewportPoint(buttonObject.transform.position);
                break;
        }
        Debug.Log("#UtilityBlockers# newPosTemp Before Rescale: " + newPosTemp);

        // Viewport coordinates run from 0 to 1, and these lines scale them to canvas units. For
        // example, 0.5 and 0.25 on an 800 by 600 canvas give 400 and 150.
        newPosTemp.x *= UiCanvas.Instance.GetCanvas().GetComponent<RectTransform>().rect.width;
        newPosTemp.y *= UiCanvas.Instance.GetCanvas().GetComponent<RectTransform>().rect.height;

        Debug.Log("#UtilityBlockers# SourceCamera: " + sourceCamera);
        Debug.Log("#UtilityBlockers# SourceObject: " + buttonObject);
        Debug.Log("#UtilityBlockers# newPosTemp After Rescale: " + newPosTemp);

        // anchoredPosition is a Vector2, so the viewport z is dropped here; x and y are measured
        // from the RectTransform's anchor.
        mirroredButton.GetComponent<RectTransform>().anchoredPosition = newPosTemp;
    }
}
