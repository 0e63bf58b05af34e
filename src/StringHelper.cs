using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Splitting and joining of the comma lists kept in the saved state.
/// </summary>
public static class StringHelper
{
    /// <summary>
    /// Parts of s between separators, without empty parts, so "" gives an empty list.
    /// </summary>
    public static List<string> GetSplitList(this string s, string separator)
    {
        return s.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries).ToList();
    }

    public static string JoinList<T>(this List<T> list, string separator)
    {
        return string.Join(separator, list);
    }
}
