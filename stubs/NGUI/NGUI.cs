// Stand-ins for the NGUI widget kit: widgets with size, depth, pivot and colour, sprites, labels,
// buttons whose click runs EventDelegates by name, atlases, panels, the drag component and the
// last touch. The art is blank: every sprite's pixel-perfect size is one placeholder square.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        Center,
        Bottom,
    }

    /// <summary>Width and height of the blank placeholder art.</summary>
    public const int placeholderSize = 64;

    public int width = placeholderSize;
    public int height = placeholderSize;
    public int depth;
    public Pivot pivot = Pivot.Center;
    public Color color = new Color(1f, 1f, 1f, 1f);

    public float alpha { get { return color.a; } set { color.a = value; } }

    public void MakePixelPerfect()
    {
        width = placeholderSize;
        height = placeholderSize;
    }

    /// <summary>Sizes the object's BoxCollider to the widget, centred on the widget's middle.</summary>
    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box == null) return;
        box.size = new Vector3(width, height, 0f);
        box.center = pivot == Pivot.Bottom ? new Vector3(0f, height / 2f, 0f) : Vector3.zero;
    }

    /// <summary>Places the widget's bottom-left corner at (x, y) and sizes it.</summary>
    public void SetRect(float x, float y, float w, float h)
    {
        width = (int)w;
        height = (int)h;
        float py = pivot == Pivot.Bottom ? y : y + h / 2f;
        transform.localPosition = new Vector3(x + w / 2f, py, transform.localPosition.z);
    }
}

public class UISprite : UIWidget
{
    public string spriteName;
    public UIAtlas atlas;
}

public class UILabel : UIWidget
{
    public string text;
}

public class UIAtlas : MonoBehaviour
{
    public Material spriteMaterial = new Material();
}

public class UIPanel : MonoBehaviour
{
    public Vector2 clipOffset;
}

public class EventDelegate
{
    public MonoBehaviour target;
    public string methodName;

    public void Execute() { target.GetType().GetMethod(methodName).Invoke(target, null); }
}

public class UIButton : MonoBehaviour
{
    public string normalSprite;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick()
    {
        foreach (EventDelegate d in onClick) d.Execute();
    }
}

/// <summary>Drags its target with the finger while enabled.</summary>
public class UIDragObject : MonoBehaviour
{
    public Transform target;

    void OnDrag(Vector2 delta)
    {
        if (!enabled) return;
        // The UI camera shows two world units over the screen's height.
        target.position = target.position + (Vector3)(delta * (2f / Screen.height));
    }
}

public class UICamera : MonoBehaviour
{
    /// <summary>Screen pixels of the last touch, from the bottom-left corner.</summary>
    public static Vector2 lastTouchPosition;
}
