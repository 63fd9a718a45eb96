/*
 * Extension methods that convert between Unity's float vectors and the integer Point2 and Point3
 * types, singly or as whole lists. Small helpers also give integer components and component sums.
 * Vector-to-point conversion casts each component to int, truncating toward zero, so (1.9, -1.9)
 * becomes (1, -1).
 */
using Assets.Scripts.MapView;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class VectorUtil
{
    public static bool Equals2(this Vector2 vec, int x, int y)
    {
        // Float equality is exact, so (2.0, 3.0) matches 2, 3 but 2.9999 does not.
        return vec.x == x && vec.y == y;
    }

    public static int Ix(this Vector2 vec)
    {
        // The cast truncates toward zero, so 2.7 gives 2 and -2.7 gives -2.
        return (int)vec.x;
    }

    public static int Iy(this Vector2 vec)
    {
        return (int)vec.y;
    }

    public static float Sum(this Vector2 vec)
    {
        return vec.x + vec.y;
    }

    public static float AbsSum(this Vector2 vec)
    {
        // For (-3, 4) this gives 7, while Sum gives 1.
        return Mathf.Abs(vec.x) + Mathf.Abs(vec.y);
    }

    public static float Sum(this Point2 vec)
    {
        return vec.x + vec.y;
    }

    public static float AbsSum(this Point2 vec)
    {
        return Mathf.Abs(vec.x) + Mathf.Abs(vec.y);
    }

    public static Vector2 ToVector2(this Point2 point2)
    {
        return new Vector2(point2.x, point2.y);
    }

    public static Vector3 ToVector3(this Point3 point3)
    {
        return new Vector3(point3.x, point3.y, point3.z);
    }

    public static Point2 ToPoint2(this Vector2 vector2)
    {
        return new Point2((int)vector2.x, (int)vector2.y);
    }

    public static Point3 ToPoint3(this Vector3 vector3)
    {
        return new Point3((int)vector3.x, (int)vector3.y, (int)vector3.z);
    }

    public static List<Vector2> ToVector2(this List<Point2> pos)
    {
        // Each list overload maps element by element into a new list; a null list makes Select
        // throw.
        return pos.Select(ToVector2).ToList();
    }
    public static List<Vector3> ToVector3(this List<Point3> pos)
    {
        return pos.Select(ToVector3).ToList();
    }
    public static List<Point2> ToPoint2(this List<Vector2> pos)
    {
        return pos.Select(ToPoint2).ToList();
    }
    public static List<Point3> ToPoint3(this List<Vector3> pos)
    {
        return pos.Select(ToPoint3).ToList();
    }
}
