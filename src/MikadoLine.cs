/*
 * A 2D segment with two intersection tests: GetSec for the segments themselves and GetSecUnlimited
 * for the lines through them. Both return MikadoBorder.VNULL when there is no point.
 */
using UnityEngine;

public class MikadoLine
{
    private Vector2 p1;
    private Vector2 p2;

    public MikadoLine(Vector2 p1, Vector2 p2)
    {
        this.p1 = p1;
        this.p2 = p2;
    }

    public Vector2 GetSec(MikadoLine o)
    {
        Vector2 point = o.GetPoint1();
        Vector2 point2 = o.GetPoint2();

        float x1 = p1.x;
        float y1 = p1.y;

        float x2 = p2.x;
        float y2 = p2.y;

        float x3 = point.x;
        float y3 = point.y;

        float x4 = point2.x;
        float y4 = point2.y;

        // Uses the signs of cross products: each endpoint must lie strictly on opposite sides of
        // the other line. Segments that only touch, or are collinear, count as not crossing.
        if (((p1.x - point.x) * (point.y - point2.y) - (p1.y - point.y) * (point.x - point2.x)) *
            ((p2.x - point.x) * (point.y - point2.y) - (p2.y - point.y) * (point.x - point2.x)) < 0 &&
           ((point.x - p1.x) * (p1.y - p2.y) - (point.y - p1.y) * (p1.x - p2.x)) *
            ((point2.x - p1.x) * (p1.y - p2.y) - (point2.y - p1.y) * (p1.x - p2.x)) < 0)
        {
            // Determinant form of the line intersection. E.g. (0,0)-(2,2) against (0,2)-(2,0)
            // gives a denominator of -8 and numerators of -8 for x and y, so the result is (1,1).
            float x = ((x1 * y2 - y1 * x2) * (x3 - x4) - (x1 - x2) * (x3 * y4 - y3 * x4)) / ((x1 - x2) * (y3 - y4) - (y1 - y2) * (x3 - x4));
            float y = ((x1 * y2 - y1 * x2) * (y3 - y4) - (y1 - y2) * (x3 * y4 - y3 * x4)) / ((x1 - x2) * (y3 - y4) - (y1 - y2) * (x3 - x4));

            return new Vector2(x, y);
        }

        return MikadoBorder.VNULL;
    }

    public Vector2 GetSecUnlimited(MikadoLine o)
    {
        Vector2 point = o.GetPoint1();
        Vector2 point2 = o.GetPoint2();

        float x1 = p1.x;
        float y1 = p1.y;

        float x2 = p2.x;
        float y2 = p2.y;

        float x3 = point.x;
        float y3 = point.y;

        float x4 = point2.x;
        float y4 = point2.y;

        
        // A zero denominator means the lines are parallel, so no point is computed.
        if ((x1 - x2) * (y3 - y4) != (y1 - y2) * (x3 - x4))
        {
            float x = ((x1 * y2 - y1 * x2) * (x3 - x4) - (x1 - x2) * (x3 * y4 - y3 * x4)) / ((x1 - x2) * (y3 - y4) - (y1 - y2) * (x3 - x4));
            float y = ((x1 * y2 - y1 * x2) * (y3 - y4) - (y1 - y2) * (x3 * y4 - y3 * x4)) / ((x1 - x2) * (y3 - y4) - (y1 - y2) * (x3 - x4));

            return new Vector2(x, y);
        }

        return MikadoBorder.VNULL;
    }

    public Vector2 GetPoint1()
    {
        return p1;
    }

    public Vector2 GetPoint2()
    {
        return p2;
    }
}
