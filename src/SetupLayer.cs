/*
 * Writes the Order value into sortingOrder on either the SpriteRenderers or the LineRenderers
 * under this object, as chosen by SortType. Start applies it once and moves the object to world
 * position (0, 0, 5). Update then checks Order every frame and reapplies it only when it differs
 * from _prevOrder.
 */
using UnityEngine;

public class SetupLayer : MonoBehaviour
{
    public SortingType SortType;
    public SortingOrder Order;
    /// <summary>
    /// The last applied order. Update compares against it, so a change made to Order at runtime is
    /// applied once.
    /// </summary>
    private SortingOrder _prevOrder;

    public void Start()
    {
        if (SortType == SortingType.spriteRender)
        {
            var renderers = GetComponentsInChildren<SpriteRenderer>();

            foreach (var r in renderers)
            {
                // The enum's underlying integer becomes the sorting order directly.
                r.sortingOrder = (int) Order;
            }
        }

        if (SortType == SortingType.lineRender)
        {
            var lineRenderers = GetComponentsInChildren<LineRenderer>();
            foreach (var lineRenderer in lineRenderers)
            {
                lineRenderer.sortingOrder = (int) Order;
            }
        }

        _prevOrder = Order;
        transform.position = new Vector3(0, 0, 5);
    }


    private void Update()
    {
        if (_prevOrder != Order)
        {
            if (SortType == SortingType.spriteRender)
            {
                var renderer = GetComponent<SpriteRenderer>();
                if (renderer)
                {
                    renderer.sortingOrder = (int) Order;
                }


                // GetComponentsInChildren skips inactive children by default, so their renderers
                // keep their previous order.
                var renderers = GetComponentsInChildren<SpriteRenderer>();

                foreach (var r in renderers)
                {
                    r.sortingOrder = (int) Order;
                }
            }

            if (SortType == SortingType.lineRender)
            {
                var lineRenderer = GetComponent<LineRenderer>();
                if (lineRenderer)
                {
                    lineRenderer.sortingOrder = (int) Order;
                }


                var lineRenderers = GetComponentsInChildren<LineRenderer>();
                foreach (var r in lineRenderers)
                {
                    r.sortingOrder = (int) Order;
                }
            }

            _prevOrder = Order;
        }
    }
}
