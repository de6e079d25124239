/*
 * Strips every null character from a string and returns the rest; null or empty input yields null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class BY_Stringutil
{
    // Methods
    public static string ReduceSurplus(string content)
    {
        if (string.IsNullOrEmpty(content))
        {
            return null;
        }
        List<char> list = new List<char>(content.ToCharArray());
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == '\0')
            {
                list.RemoveAt(i);
                // Stepping back rechecks the character shifted into slot i, so "a\0\0b" loses both
                // nulls and becomes "ab".
                i--;
            }
        }
        char[] c = new char[list.Count];
        for (int j = 0; j < list.Count; j++)
        {
            c[j] = list[j];
        }
        return new string(c);
    }
}
