/*
 * Models a stick's footprint in the XZ plane as a six-segment outline. Its pointed tips lie 9
 * units from the centre along the axis. Its straight sides lie 0.5 units off the axis and stop 1
 * unit short of each tip. GetSecState finds where two outlines first cross, projects that point
 * onto each stick's axis and compares the heights there to tell which stick lies on top.
 */
using System.Collections;
using UnityEngine;

public class MikadoBorder
{
    /// <summary>
    /// Marker for "no point", returned by the intersection methods of MikadoBorder and MikadoLine.
    /// </summary>
    public static Vector2 VNULL = new Vector2(-1000, -1000);

    public const int SEC_NO = 0;
    public const int SEC_OVER = 1;
    public const int SEC_UNDER = 2;

    private Vector3 center;
    private Vector3 direction;

    private float length = 9f;
    private float radius = 0.5f;
    private float top_length = 1f;

    public MikadoBorder(Vector3 center, Vector3 direction)
    {
        this.center = center;
        this.direction = direction;
    }

    /// <summary>
    /// The segments run from a tip along one side to the far tip and back along the other side.
    /// Dividing by direction.magnitude makes the offsets independent of the direction vector's
    /// length.
    /// </summary>
    private ArrayList GetLines()
    {
        Vector3 start = center + length / direction.magnitude * direction;
        Vector3 end = center - length / direction.magnitude * direction;

        Vector3 startTop = center + (length - top_length) / direction.magnitude * direction;
        Vector3 endTop = center - (length - top_length) / direction.magnitude * direction;

        Vector2 start2 = new Vector2(start.x, start.z);
        Vector2 end2 = new Vector2(end.x, end.z);
        Vector2 startTop2 = new Vector2(startTop.x, startTop.z);
        Vector2 endTop2 = new Vector2(endTop.x, endTop.z);

        // Perpendicular to the axis in XZ, used to push the sides out by radius.
        Vector2 normalDirect = new Vector2(-direction.z, direction.x);

        Vector2 start1 = startTop2 + radius / normalDirect.magnitude * normalDirect;
        Vector2 start2b = startTop2 - radius / normalDirect.magnitude * normalDirect;

        Vector2 end1 = endTop2 + radius / normalDirect.magnitude * normalDirect;
        Vector2 end2b = endTop2 - radius / normalDirect.magnitude * normalDirect;

        ArrayList arr = new ArrayList();

        arr.Add(new MikadoLine(start2, start1));
        arr.Add(new MikadoLine(start1, end1));
        arr.Add(new MikadoLine(end1, end2));
        arr.Add(new MikadoLine(end2, end2b));
        arr.Add(new MikadoLine(end2b, start2b));
        arr.Add(new MikadoLine(start2b, start2));

        return arr;
    }

    /// <summary>
    /// Tests each of this outline's six segments against each of the other's and returns the first
    /// crossing found, or VNULL when none cross.
    /// </summary>
    private Vector2 GetSecPointXZ(MikadoBorder o)
    {
        Vector2 p;
        ArrayList arr1 = GetLines();
        ArrayList arr2 = o.GetLines();
        for (int i = 0; i < arr1.Count; i++)
        {
            for (int j = 0; j < arr2.Count; j++)
            {
                MikadoLine l1 = (MikadoLine)arr1[i];
                MikadoLine l2 = (MikadoLine)arr2[j];

                if ((p = l1.GetSec(l2)) != VNULL)
                {
                    return p;
                }
            }
        }

        return VNULL;
    }

    /// <summary>
    /// Foot of the perpendicular from p onto the infinite line through l. p3 is p shifted along the
    /// line's normal.
    /// </summary>
    private Vector2 GetNormalPoint(Vector2 p, MikadoLine l)
    {
        Vector2 p1 = l.GetPoint1();
        Vector2 p2 = l.GetPoint2();

        Vector2 p3 = new Vector2(p.x + (p2.y - p1.y), p.y + (p1.x - p2.x));
        MikadoLine l2 = new MikadoLine(p, p3);

        return l2.GetSecUnlimited(l);
    }

    /// <summary>
    /// Height along the axis, interpolated linearly at the projection of point. E.g. start.y 0,
    /// end.y 2 and a projection 9 of 18 units from start give y 1.
    /// </summary>
    private float GetY(Vector2 point)
    {
        Vector3 start = center + length / direction.magnitude * direction;
        Vector3 end = center - length / direction.magnitude * direction;

        Vector2 start2 = new Vector2(start.x, start.z);
        Vector2 end2 = new Vector2(end.x, end.z);

        Vector2 n = GetNormalPoint(point, new MikadoLine(start2, end2));

        float l1 = (n - start2).magnitude;
        float l0 = (end2 - start2).magnitude;

        float y = l1 * (end.y - start.y) / l0 + start.y;
        return y;
    }

    public int GetSecState(MikadoBorder o)
    {
        Vector2 point = GetSecPointXZ(o);
        if (point == VNULL)
        {
            return SEC_NO;
        }

        else
        {
            float y1 = GetY(point);
            float y2 = o.GetY(point);

            // Equal heights count as under.
            if (y1 > y2) return SEC_OVER;
            else return SEC_UNDER;
        }
    }
}
