/*
 * One edge collider of the map. It caches its required BoxCollider2D lazily, so SetSize works even
 * when called before Awake. NearestEdge returns the coordinate of the collider face that points
 * toward the map interior, chosen by Type.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class ZBMapBorder : MonoBehaviour
{
    public ZBMapBorderType Type;
    private BoxCollider2D _collider2D;

    void Awake()
    {
        SetCollider2D();
    }
	// Use this for initialization
	void Start ()
	{
	
	}
	
	void Update () {
	
	}

    void SetCollider2D()
    {
        if (!_collider2D)
        {
            _collider2D = GetComponent<BoxCollider2D>();
        }
    }

    public void SetSize(Vector2 size)
    {
        // The lazy lookup lets ZBMap size a border before the border's own Awake has run.
        SetCollider2D();
        _collider2D.size = size;
    }

    public float NearestEdge
    {
        get
        {
            switch (Type)
            {
                case ZBMapBorderType.Top:
                {
                    // For a top border centred at 5.5 with height 1, this gives 5.0, the map's top
                    // edge; the other cases take the face toward the map the same way.
                    return transform.position.y - _collider2D.size.y/2.0f;
                }
                case ZBMapBorderType.Bottom:
                {
                    return transform.position.y + _collider2D.size.y / 2.0f;
                }
                case ZBMapBorderType.Left:
                {
                    return transform.position.x + _collider2D.size.x / 2.0f;
                }
                case ZBMapBorderType.Right:
                {
                    return transform.position.x - _collider2D.size.x / 2.0f;
                }
                default:
                {
                    // An unknown border type yields 0, which is a position and not a failure
                    // signal.
                    return 0;
                }
            }
        }
    }
}
