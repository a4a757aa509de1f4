// Stand-in for the NGUI library: the widgets, anchors, tweens and grid the game's scripts use.
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public float absolute;

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = absolute;
        }
    }

    public Color color = Color.white;
    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint();
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint();
    /// <summary>The widget's rectangle.</summary>
    public float left, bottom, right, top;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    /// <summary>Anchors all four edges to the object: relative 0, 0, 1, 1 with these absolutes.</summary>
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        leftAnchor.target = rightAnchor.target = bottomAnchor.target = topAnchor.target = go.transform;
        leftAnchor.Set(0f, left);
        bottomAnchor.Set(0f, bottom);
        rightAnchor.Set(1f, right);
        topAnchor.Set(1f, top);
    }

    /// <summary>Each anchored edge becomes the target widget's edge at relative, plus absolute.</summary>
    public void UpdateAnchors()
    {
        left = Edge(leftAnchor, left, true);
        right = Edge(rightAnchor, right, true);
        bottom = Edge(bottomAnchor, bottom, false);
        top = Edge(topAnchor, top, false);
    }

    static float Edge(AnchorPoint anchor, float current, bool horizontal)
    {
        UIWidget target = anchor.target == null ? null : anchor.target.GetComponent<UIWidget>();
        if (target == null)
            return current;
        float low = horizontal ? target.left : target.bottom;
        float high = horizontal ? target.right : target.top;
        return low + anchor.relative * (high - low) + anchor.absolute;
    }
}

public class UILabel : UIWidget
{
    public string text;
    public int fontSize;
}

public class UISprite : UIWidget
{
    public string spriteName;
    public float fillAmount;
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

public class UIProgressBar : MonoBehaviour
{
    /// <summary>
    /// A plain field here; NGUI's UIProgressBar clamps the value to 0..1 and raises its change
    /// event, and this does neither.
    /// </summary>
    public float value;
}

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab) => (GameObject)Object.Instantiate(prefab, parent.transform);
}

/// <summary>Moves the object's widget alpha to the target over the duration.</summary>
public class TweenAlpha : MonoBehaviour
{
    float from, to, duration, elapsed;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
        tween.from = go.GetComponent<UIWidget>().alpha;
        tween.to = alpha;
        tween.duration = duration;
        tween.elapsed = 0f;
        return tween;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        // An NGUI tween disables itself when it finishes, but this one never stops and rewrites
        // alpha to the target every frame. A zero duration also waits for the next Update here,
        // whereas NGUI applies it at once in Begin.
        float k = duration > 0f && elapsed < duration ? elapsed / duration : 1f;
        GetComponent<UIWidget>().alpha = from + (to - from) * k;
    }
}

public class UIBetterGrid : MonoBehaviour
{
    public float itemSize = 100f;

    /// <summary>Orders the children by name and places them itemSize apart along the grid.</summary>
    public void SortBasedOnScrollMovement()
    {
        Transform[] items = transform.Cast<Transform>().OrderBy(t => t.name).ToArray();
        for (int i = 0; i < items.Length; i++)
            items[i].localPosition = new Vector3(0f, -i * itemSize, 0f);
    }
}
