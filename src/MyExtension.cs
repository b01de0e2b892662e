using System.Globalization;
using UnityEngine;

public static class MyExtension
{
    // A position as text "x,y,z" in the invariant culture, and back.
    public static string MyString(this Vector3 v)
    {
        return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", v.x, v.y, v.z);
    }

    public static Vector3 MyVector3(this string s)
    {
        string[] p = s.Split(',');
        return new Vector3(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture), float.Parse(p[2], CultureInfo.InvariantCulture));
    }
}
