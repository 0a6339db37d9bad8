/*
 * A fixed-size map argument; Generate does nothing, so Size always returns the size passed to the
 * constructor.
 */
using UnityEngine;

public class ZBMapArg : IZBMapArg
{
    private readonly Vector2 _size;
    public ZBMapArg(Vector2 size)
    {
        _size = size;
    }

    public void Generate()
    {
    }

    public Vector2 Size
    {
        // Returns a new Vector2 built from the stored size; since Vector2 is a value type, callers
        // cannot change _size through it.
        get { return new Vector2(_size.x, _size.y); }
    }
}
