/// <summary>
/// A view that ViewManager opens: SetData hands it its data, then Setup builds it.
/// </summary>
public class CustomView : MarkUX.View {
    public virtual void SetData(object data) {
    }

    public virtual void Setup() {
    }
}
