using UnityEngine;

// Stand-ins for NGUI's touch input: UIEventListener holds an object's click handler, UICamera.Click
// is the touch (the host or a test calls it), and UIDragDropRoot names the object being dragged.
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        return go.GetComponent<UIEventListener>();
    }
}

public class UICamera : MonoBehaviour
{
    /// <summary>
    /// A touch on go: it reaches onClick only when go is active in the hierarchy and its collider
    /// is enabled.
    /// </summary>
    public static void Click(GameObject go)
    {
        var listener = UIEventListener.Get(go);
        if (go.activeInHierarchy && go.collider.enabled && listener.onClick != null)
            listener.onClick(go);
    }
}

public class UIDragDropRoot : MonoBehaviour
{
    public static GameObject DragingItem;
}
