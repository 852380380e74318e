/// <summary>
/// The camera that draws a mirrored button's target.
/// </summary>
public enum ActionSourceCamera {
    UiCanvas,
    NguiCamera,
    WorldCamera
}

public delegate void OnPointerDown();

public delegate void OnPointerUp();
