// Stand-ins for NGUI's widgets: they keep their state (text, sprite, value...) for the player's
// screen to print; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain fields stand in for NGUI's widgets; only a button's isEnabled and normalSprite setters
/// reach another component, its own collider or sprite.
/// </summary>
public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int depth;
    public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public float fillAmount = 1f;
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    bool _isEnabled = true;
    string _normalSprite;

    /// <summary>A disabled button takes no clicks: its collider is switched off, as in NGUI.</summary>
    public bool isEnabled
    {
        get { return _isEnabled; }
        set
        {
            _isEnabled = value;
            Collider c = GetComponent<Collider>();
            if (c != null) c.enabled = value;
        }
    }

    public string normalSprite
    {
        get { return _normalSprite; }
        set
        {
            _normalSprite = value;
            UISprite s = GetComponent<UISprite>();
            if (s != null) s.spriteName = value;
        }
    }

    void OnClick()
    {
        if (_isEnabled) EventDelegate.Execute(onClick);
    }
}

public class UIProgressBar : UIWidget
{
    public UIWidget foregroundWidget;
    public float value = 1f;
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UISlider { }

public class UIScrollView : MonoBehaviour
{
    public UIProgressBar horizontalScrollBar;
    /// <summary>
    /// This stub only sets the horizontal scroll bar to 0, while NGUI's ResetPosition also moves
    /// the view's contents back.
    /// </summary>
    public void ResetPosition() { if (horizontalScrollBar != null) horizontalScrollBar.value = 0; }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}

public class UIPanel : MonoBehaviour
{
    public Vector4 baseClipRegion;
    public Vector2 clipOffset;
    public float alpha = 1f;
}

public class UIInput : MonoBehaviour
{
    public UILabel label;
}

/// <summary>Lays its active children out in rows of maxPerLine (0: one row), in child order.</summary>
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine;

    public void Reposition()
    {
        int i = 0;
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeSelf) continue;
            int x = maxPerLine > 0 ? i % maxPerLine : i;
            int y = maxPerLine > 0 ? i / maxPerLine : 0;
            t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z);
            i++;
        }
    }
}
