/*
 * Sizes a rectangular map area from its IZBMapArg. Awake places the Background behind the map at
 * BackgroundDepth. Reading a parameter runs its Generate, sizes the map collider to Parameter.Size
 * and places the four border colliders. MinCameraSize converts the map width into the orthographic
 * size at which the screen shows a given fraction of the map horizontally.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Countries;
using UnityEngine;

public class ZBMap : HasParameter
{
    /// <summary>
    /// Number of screen widths the map spans horizontally; MinCameraSize divides by it, so it must
    /// not be zero.
    /// </summary>
    public float SizeNumberOfScreenByHorizontal;
    public float Width;
    public float Height;
    public float BackgroundDepth = 10;
    public ZBMapBorders Borders;
    public Transform Background;
    private BoxCollider2D _collider2D;
    public Transform CenterPoint;

    public IZBMapArg Parameter
    {
        get { return (IZBMapArg) base.Parameter; }
        set { base.Parameter = value; }
    }

    void Awake()
    {
        SetCollider2D();

        if (Background)
        {
            // Keeps the background centred on the map while pushing it to the set depth.
            Background.transform.position = new Vector3(transform.position.x, transform.position.y, BackgroundDepth);
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
       
        // Generate runs before the size is read, so a generating argument can settle its size
        // first.
        Parameter.Generate();
        _collider2D.size = new Vector2(Parameter.Size.x, Parameter.Size.y);


        InitBorders();
    }

    private void SetCollider2D()
    {
        
    }

    private void InitBorders()
    {
        if (Borders)
        {
            if (Borders.Top)
            {
                // Each border is one unit thick and as long as the map side it guards.
                Borders.Top.SetSize(new Vector2(Parameter.Size.x, 1));
                // The 0.5 offset is half a border's thickness, so its inner face lies exactly on
                // the map edge: for a Size.y of 10, the top border is centred at y+5.5.
                Borders.Top.transform.position = new Vector3(transform.position.x, transform.position.y + Parameter.Size.y/2.0f + 0.5f);
            }

            if (Borders.Bottom)
            {
                Borders.Bottom.SetSize(new Vector2(Parameter.Size.x, 1));
                // The bottom, left and right borders use the same half-size-plus-half-thickness
                // placement as the top, mirrored to their sides.
                Borders.Bottom.transform.position = new Vector3(transform.position.x, transform.position.y - Parameter.Size.y / 2.0f - 0.5f);
            }

            if (Borders.Left)
            {
                Borders.Left.SetSize(new Vector2(1, Parameter.Size.y));
                Borders.Left.transform.position = new Vector3(transform.position.x - Parameter.Size.x / 2.0f - 0.5f, transform.position.y);
            }

            if (Borders.Right)
            {
                Borders.Right.SetSize(new Vector2(1, Parameter.Size.y));
                Borders.Right.transform.position = new Vector3(transform.position.x + Parameter.Size.x / 2.0f + 0.5f, transform.position.y);
            }
        }
    }

    public float MinCameraSize
    {
        get
        {
            // The expression is half the height of a view showing Size.x /
            // SizeNumberOfScreenByHorizontal of width. Size.x 20, two screens across and a
            // 1920x1080 screen give 20 x 0.5625 / 2 / 2 = 2.8125.
            return Parameter.Size.x * (Screen.height / (float)Screen.width) / SizeNumberOfScreenByHorizontal / 2.0f;
        }
    }

    private void OnDrawGizmos()
    {
        if (Parameter!=null)
        {
            // The gizmo is drawn at the world origin, not at this object's position.
            Gizmos.DrawWireCube(Vector3.zero, new Vector3(Parameter.Size.x, Parameter.Size.y));
        }
    }

    public void Generate()
    {
        Parameter.Generate();
    }

}
