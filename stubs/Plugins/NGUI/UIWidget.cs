// NGUI stand-in: UIRect and UIWidget, the base of what the UI shows. A widget holds its colour, alpha,
// depth, size and pivot; nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;
    public int depth;
    public int width = 100;
    public int height = 100;

    public override float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    // The pivot's offset as a fraction of the size: (0,1) is the top left, (0.5,0.5) the centre.
    internal Vector2 pivotOffset
    {
        get
        {
            int p = (int)pivot;
            return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f);
        }
    }

    // The four corners in the widget's own space: bottom left, top left, top right, bottom right.
    internal Vector3[] localCorners
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * width;
            float y0 = -po.y * height;
            float x1 = x0 + width;
            float y1 = y0 + height;
            return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    // Sets the box collider on this object to the widget's rectangle.
    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box != null)
        {
            Vector3[] c = localCorners;
            box.center = new Vector3((c[0].x + c[2].x) * 0.5f, (c[0].y + c[2].y) * 0.5f, box.center.z);
            box.size = new Vector3(width, height, box.size.z);
        }
    }
}
