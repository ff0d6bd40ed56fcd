/*
 * Orders objects by comparing their ToString text with culture-sensitive string comparison.
 */
using System.Collections;

internal class StrComparer : IComparer
{
	public int Compare(object x, object y)
	{
		return x.ToString().CompareTo(y.ToString());
	}
}
