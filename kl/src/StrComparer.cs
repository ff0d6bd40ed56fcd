/*
 * Orders two objects by culture-sensitive comparison of their ToString() text.
 */
using System.Collections;

class StrComparer : IComparer
{
    public int Compare(object x, object y)
    {
        return x.ToString().CompareTo(y.ToString());
    }
}
