/*
 * Finds every 2D collider overlapping a box collider's world-space bounds by turning the bounds
 * into two opposite corners for Physics2D.OverlapAreaAll.
 */
using UnityEngine;

public class PhysicUtil
{
    public static Collider2D[] OverlapAreaAll(BoxCollider2D box)
    {
        Vector3 boxOrigin = box.bounds.center;

        float boxHalfHeight = box.bounds.size.y / 2f;
        float boxHalfWidth = box.bounds.size.x / 2f;

        // Top-left and bottom-right corners, e.g. center (0,0) and size (2,4) give (-1,2) and
        // (1,-2).
        Vector2 corner1 = new Vector2(boxOrigin.x - boxHalfWidth, boxOrigin.y + boxHalfHeight);
        Vector2 corner2 = new Vector2(boxOrigin.x + boxHalfWidth, boxOrigin.y - boxHalfHeight);

        return Physics2D.OverlapAreaAll(corner1, corner2);
    }
}
