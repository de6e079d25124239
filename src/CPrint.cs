/*
 * Formats values as text and sends them to the Unity console, but only while the shared static
 * switch isPrint is true. While it is false, every method returns before building any string. The
 * array printers walk jagged arrays of one to four levels holding numbers, bools or strings. They
 * wrap each level in braces with one element per line, put a separator after every item but the
 * last, and end with the outer array's length. The other methods pass a string or exception
 * straight to the matching Debug log level, or print vector and rectangle parts as comma-separated
 * numbers. CSoundLib also reads isPrint to decide whether to log its loaded settings.
 */
using UnityEngine;
using XLua;

/// <summary>
/// The XLua attribute marks the class for Lua-to-C# binding generation, so Lua scripts can call
/// these static methods.
/// </summary>
[LuaCallCSharp]
public class CPrint {
    /// <summary>
    /// Global logging switch, off by default, so nothing in this class writes to the console until
    /// it is set to true. Because it is public and static, any caller, including Lua through the
    /// binding, can change it at run time.
    /// </summary>
    public static bool isPrint = false;


    /// <summary>
    /// Logs a flat long array as name={, then one value per line, a closing brace and the element
    /// count. Example: {5, 7} with name "ids" gives "ids={\n5,\n7\n }\nLength=2".
    /// </summary>
    public static void printArray_long1(long[] a, string name)
    {
        if (!isPrint)
            return;
        // A null array logs a single "name is null!" line instead of failing. An empty array still
        // logs the braces and Length=0.
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        // sPrint grows by repeated concatenation, and each step produces a new string.
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {

            // Only the last element gets no trailing comma, so a one-element array prints just
            // that value.
            if (index1 < a.Length - 1)
            {
                sPrint += string.Empty + a[index1] + ",\n";
            }
            else sPrint += string.Empty + a[index1] + "\n";
        }
        // The closing brace carries a leading space, and the length line has no trailing newline.
        sPrint += " }\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Same layout as printArray_long1. Each float is converted with its default ToString, so the
    /// digits shown follow that conversion.
    /// </summary>
    public static void printArray_float1(float[] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {

            if (index1 < a.Length - 1)
            {
                sPrint += string.Empty + a[index1] + ",\n";
            }
            else sPrint += string.Empty + a[index1] + "\n";
        }
        sPrint += " }\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Same layout and null handling as printArray_long1, for int arrays.
    /// </summary>
    public static void printArray_int1(int[] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {

            if (index1 < a.Length - 1)
            {
                sPrint += string.Empty + a[index1] + ",\n";
            }
            else sPrint += string.Empty + a[index1] + "\n";
        }
        sPrint += " }\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Same layout as printArray_long1. Bytes print as decimal numbers, so {0, 255} gives the lines
    /// "0," and "255".
    /// </summary>
    public static void printArray_byte1(byte[] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {

            if (index1 < a.Length - 1)
            {
                sPrint += string.Empty + a[index1] + ",\n";
            }
            else sPrint += string.Empty + a[index1] + "\n";
        }
        sPrint += " }\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }
    /// <summary>
    /// Same layout as printArray_long1. Bools print in their .NET ToString form, True or False.
    /// </summary>
    public static void printArray_bool1(bool[] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {

            if (index1 < a.Length - 1)
            {
                sPrint += string.Empty + a[index1] + ",\n";
            }
            else sPrint += string.Empty + a[index1] + "\n";
        }
        sPrint += " }\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Prints a four-level jagged int array with indented braces for each level. The first two
    /// levels write their opening brace to sPrint before their children. The third level collects
    /// its opening brace and values in str3 and appends them together. A null sub-array at any
    /// level fails that loop's condition at once, so it prints as an empty pair of braces rather
    /// than throwing.
    /// </summary>
    public static void printArray_int4(int[][][][] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {
            // The level-one opening brace is written before its children, and str1 is reused below
            // for the closing brace.
            string str1 = "  {\n";
            sPrint += str1;
            for (int index2 = 0; a[index1] != null && index2 < a[index1].Length; index2++)
            {
                string str2 = "    {\n";
                sPrint += str2;
                for (int index3 = 0; a[index1][index2] != null && index3 < a[index1][index2].Length; index3++)
                {
                    // str3 holds one innermost block. It starts with its opening brace and
                    // receives each value before being appended whole.
                    string str3 = "      {\n";
                    for (int index4 = 0; a[index1][index2][index3] != null && index4 < a[index1][index2][index3].Length; index4++)
                    {
                        if (index4 < a[index1][index2][index3].Length - 1)
                        {
                            str3 += string.Empty + a[index1][index2][index3][index4] + ",\n";
                        }
                        else str3 += string.Empty + a[index1][index2][index3][index4] + "\n";
                    }
                    str3 += "}\n";
                    // Example: with three level-three blocks, the first two are followed by ","
                    // and the last by a bare newline. The same position rule is applied at each
                    // outer level below.
                    if (a[index1][index2] != null && index3 < a[index1][index2].Length - 1)
                    {
                        sPrint += str3 + ",\n";
                    }
                    else sPrint += str3 + "\n";
                }
                str2 = "    }\n";
                if (index2 < a[index1].Length - 1)
                {
                    sPrint += str2 + ",\n";
                }
                else sPrint += str2 + "\n";
            }
            str1 = "  }\n";
            if (index1 < a.Length - 1)
            {
                sPrint += str1 + ",\n";
            }
            else sPrint += str1 + "\n";
        }
        // Length counts only the outermost level, so new int[2][][][] prints Length=2 whatever the
        // inner sizes are.
        sPrint += "}\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Three-level version. Each level-one block opens with "  {" written at once, while each
    /// level-two block is built in str2 with its values and closed with " }" before being appended.
    /// Example: {{{1,2}}} named "m" yields the lines m={, "  {", "    {", "1,", "2", " }", "  }",
    /// "}" in that order, then Length=1. The closing lines of last children are followed by an
    /// empty line.
    /// </summary>
    public static void printArray_int3(int[][][] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {
            string str1 = "  {\n";
            sPrint += str1;
            for (int index2 = 0; a[index1] != null && index2 < a[index1].Length; index2++)
            {
                string str2 = "    {\n";

                for (int index3 = 0; a[index1][index2] != null && index3 < a[index1][index2].Length; index3++)
                {
                    if (index3 < a[index1][index2].Length - 1)
                    {
                        str2 += string.Empty + a[index1][index2][index3] + ",\n";
                    }
                    else str2 += string.Empty + a[index1][index2][index3] + "\n";
                }
                str2 += " }\n";
                if (a[index1] != null && index2 < a[index1].Length - 1)
                {
                    sPrint += str2 + ",\n";
                }
                else sPrint += str2 + "\n";
            }
            str1 = "  }\n";
            if (index1 < a.Length - 1)
                sPrint += str1 + ",\n";
            else
                sPrint += str1 + "\n";
        }
        sPrint += "}\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Two-level version. Each row is built in str1: "  {", then its values one per line, then "}",
    /// followed by "," unless it is the last row. Example: {{1},{2,3}} named "g" gives the rows "
    /// {\n1\n}\n,\n" and "  {\n2,\n3\n}\n\n".
    /// </summary>
    public static void printArray_int2(int[][] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {
            string str1 = "  {\n";
            // A null row skips this loop and prints as "  {" directly followed by "}".
            for (int index2 = 0; a[index1] != null && index2 < a[index1].Length; index2++)
            {
                if (index2 < a[index1].Length - 1)
                {
                    str1 += string.Empty + a[index1][index2] + ",\n";
                }
                else str1 += string.Empty + a[index1][index2] + "\n";
            }
            str1 += "}\n";
            if (index1 < a.Length - 1)
                sPrint += str1 + ",\n";
            else
                sPrint += str1 + "\n";
        }
        sPrint += "}\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Same layout and null handling as printArray_int2, for long rows.
    /// </summary>
    public static void printArray_long2(long[][] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {
            string str1 = "  {\n";
            for (int index2 = 0; a[index1] != null && index2 < a[index1].Length; index2++)
            {
                if (index2 < a[index1].Length - 1)
                {
                    str1 += string.Empty + a[index1][index2] + ",\n";
                }
                else str1 += string.Empty + a[index1][index2] + "\n";
            }
            str1 += "}\n";
            if (index1 < a.Length - 1)
                sPrint += str1 + ",\n";
            else
                sPrint += str1 + "\n";
        }
        sPrint += "}\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Same layout and null handling as printArray_int2, for float rows.
    /// </summary>
    public static void printArray_float2(float[][] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {
            string str1 = "  {\n";
            for (int index2 = 0; a[index1] != null && index2 < a[index1].Length; index2++)
            {
                if (index2 < a[index1].Length - 1)
                {
                    str1 += string.Empty + a[index1][index2] + ",\n";
                }
                else str1 += string.Empty + a[index1][index2] + "\n";
            }
            str1 += "}\n";
            if (index1 < a.Length - 1)
                sPrint += str1 + ",\n";
            else
                sPrint += str1 + "\n";
        }
        sPrint += "}\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Same layout as printArray_int2. Each byte prints as a decimal number.
    /// </summary>
    public static void printArray_byte2(byte[][] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {
            string str1 = "  {\n";
            for (int index2 = 0; a[index1] != null && index2 < a[index1].Length; index2++)
            {
                if (index2 < a[index1].Length - 1)
                {
                    str1 += string.Empty + a[index1][index2] + ",\n";
                }
                else str1 += string.Empty + a[index1][index2] + "\n";
            }
            str1 += "}\n";
            if (index1 < a.Length - 1)
                sPrint += str1 + ",\n";
            else
                sPrint += str1 + "\n";
        }
        sPrint += "}\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Same layout and null handling as printArray_int4, for short values.
    /// </summary>
    public static void printArray_short4(short[][][][] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {
            string str1 = "  {\n";
            sPrint += str1;
            for (int index2 = 0; a[index1] != null && index2 < a[index1].Length; index2++)
            {
                string str2 = "    {\n";
                sPrint += str2;
                for (int index3 = 0; a[index1][index2] != null && index3 < a[index1][index2].Length; index3++)
                {
                    string str3 = "      {\n";
                    for (int index4 = 0; a[index1][index2][index3] != null && index4 < a[index1][index2][index3].Length; index4++)
                    {
                        if (index4 < a[index1][index2][index3].Length - 1)
                        {
                            str3 += string.Empty + a[index1][index2][index3][index4] + ",\n";
                        }
                        else str3 += string.Empty + a[index1][index2][index3][index4] + "\n";
                    }
                    str3 += "}\n";
                    if (a[index1][index2] != null && index3 < a[index1][index2].Length - 1)
                    {
                        sPrint += str3 + ",\n";
                    }
                    else sPrint += str3 + "\n";
                }
                str2 = "    }\n";
                if (index2 < a[index1].Length - 1)
                {
                    sPrint += str2 + ",\n";
                }
                else sPrint += str2 + "\n";
            }
            str1 = "  }\n";
            if (index1 < a.Length - 1)
            {
                sPrint += str1 + ",\n";
            }
            else sPrint += str1 + "\n";
        }
        sPrint += "}\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Same layout as printArray_int3, for short values. A null level-two array prints as "    {"
    /// directly followed by " }".
    /// </summary>
    public static void printArray_short3(short[][][] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {
            string str1 = "  {\n";
            sPrint += str1;
            for (int index2 = 0; a[index1] != null && index2 < a[index1].Length; index2++)
            {
                string str2 = "    {\n";

                for (int index3 = 0; a[index1][index2] != null && index3 < a[index1][index2].Length; index3++)
                {
                    if (index3 < a[index1][index2].Length - 1)
                    {
                        str2 += string.Empty + a[index1][index2][index3] + ",\n";
                    }
                    else str2 += string.Empty + a[index1][index2][index3] + "\n";
                }
                str2 += " }\n";
                if (a[index1] != null && index2 < a[index1].Length - 1)
                {
                    sPrint += str2 + ",\n";
                }
                else sPrint += str2 + "\n";
            }
            str1 = "  }\n";
            if (index1 < a.Length - 1)
                sPrint += str1 + ",\n";
            else
                sPrint += str1 + "\n";
        }
        sPrint += "}\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Same layout and null handling as printArray_int3, for floats.
    /// </summary>
    public static void printArray_float3(float[][][] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {
            string str1 = "  {\n";
            sPrint += str1;
            for (int index2 = 0; a[index1] != null && index2 < a[index1].Length; index2++)
            {
                string str2 = "    {\n";

                for (int index3 = 0; a[index1][index2] != null && index3 < a[index1][index2].Length; index3++)
                {
                    if (index3 < a[index1][index2].Length - 1)
                    {
                        str2 += string.Empty + a[index1][index2][index3] + ",\n";
                    }
                    else str2 += string.Empty + a[index1][index2][index3] + "\n";
                }
                str2 += " }\n";
                if (a[index1] != null && index2 < a[index1].Length - 1)
                {
                    sPrint += str2 + ",\n";
                }
                else sPrint += str2 + "\n";
            }
            str1 = "  }\n";
            if (index1 < a.Length - 1)
                sPrint += str1 + ",\n";
            else
                sPrint += str1 + "\n";
        }
        sPrint += "}\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Same layout and null handling as printArray_int3, with each byte as a decimal number.
    /// </summary>
    public static void printArray_byte3(byte[][][] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {
            string str1 = "  {\n";
            sPrint += str1;
            for (int index2 = 0; a[index1] != null && index2 < a[index1].Length; index2++)
            {
                string str2 = "    {\n";
                for (int index3 = 0; a[index1][index2] != null && index3 < a[index1][index2].Length; index3++)
                {
                    if (index3 < a[index1][index2].Length - 1)
                    {
                        str2 += string.Empty + a[index1][index2][index3] + ",\n";
                    }
                    else str2 += string.Empty + a[index1][index2][index3] + "\n";
                }
                str2 += " }\n";
                if (a[index1] != null && index2 < a[index1].Length - 1)
                {
                    sPrint += str2 + ",\n";
                }
                else sPrint += str2 + "\n";
            }
            str1 = "  }\n";
            if (index1 < a.Length - 1)
                sPrint += str1 + ",\n";
            else
                sPrint += str1 + "\n";
        }
        sPrint += "}\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Same layout as printArray_int3. Strings are inserted as they are, so a null element adds
    /// nothing, and text containing newlines or commas is neither quoted nor escaped.
    /// </summary>
    public static void printArray_string3(string[][][] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {
            string str1 = "  {\n";
            sPrint += str1;
            for (int index2 = 0; a[index1] != null && index2 < a[index1].Length; index2++)
            {
                string str2 = "    {\n";
                for (int index3 = 0; a[index1][index2] != null && index3 < a[index1][index2].Length; index3++)
                {
                    if (index3 < a[index1][index2].Length - 1)
                    {
                        str2 += string.Empty + a[index1][index2][index3] + ",\n";
                    }
                    else str2 += string.Empty + a[index1][index2][index3] + "\n";
                }
                str2 += " }\n";
                if (a[index1] != null && index2 < a[index1].Length - 1)
                {
                    sPrint += str2 + ",\n";
                }
                else sPrint += str2 + "\n";
            }
            str1 = "  }\n";
            if (index1 < a.Length - 1)
                sPrint += str1 + ",\n";
            else
                sPrint += str1 + "\n";
        }
        sPrint += "}\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Same layout and null handling as printArray_int2, for short rows.
    /// </summary>
    public static void printArray_short2(short[][] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {
            string str1 = "  {\n";
            for (int index2 = 0; a[index1] != null && index2 < a[index1].Length; index2++)
            {
                if (index2 < a[index1].Length - 1)
                {
                    str1 += string.Empty + a[index1][index2] + ",\n";
                }
                else str1 += string.Empty + a[index1][index2] + "\n";
            }
            str1 += "}\n";
            if (index1 < a.Length - 1)
                sPrint += str1 + ",\n";
            else
                sPrint += str1 + "\n";
        }
        sPrint += "}\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Same layout and null handling as printArray_long1, for short arrays.
    /// </summary>
    public static void printArray_short1(short[] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {

            if (index1 < a.Length - 1)
            {
                sPrint += string.Empty + a[index1] + ",\n";
            }
            else sPrint += string.Empty + a[index1] + "\n";
        }
        sPrint += " }\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Same layout as printArray_long1. A null element prints as an empty line because string
    /// concatenation treats null as empty.
    /// </summary>
    public static void printArray_string1(string[] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {

            if (index1 < a.Length - 1)
            {
                sPrint += string.Empty + a[index1] + ",\n";
            }
            else sPrint += string.Empty + a[index1] + "\n";
        }
        sPrint += " }\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }

    /// <summary>
    /// Unlike the other two-level printers, elements inside a row are separated by ";" instead of
    /// ",", and each row opens with an unindented "{". Example: {{"a","b"}} named "s" gives
    /// "s={\n{\na;\nb\n}\n\n}\nLength=1".
    /// </summary>
    public static void printArray_string2(string[][] a, string name)
    {
        if (!isPrint)
            return;
        if (a == null)
        {
            Debug.Log(name + " is null!");
            return;
        }
        string sPrint = string.Empty;
        sPrint += name + "={\n";
        for (int index1 = 0; index1 < a.Length; index1++)
        {
            string str1 = "{\n";
            for (int index2 = 0; a[index1] != null && index2 < a[index1].Length; index2++)
            {
                if (index2 < a[index1].Length - 1)
                {
                    str1 += string.Empty + a[index1][index2] + ";\n";
                }
                else str1 += string.Empty + a[index1][index2] + "\n";
            }
            str1 += "}\n";
            if (index1 < a.Length - 1)
                sPrint += str1 + ",\n";
            else
                sPrint += str1 + "\n";
        }
        sPrint += "}\n";
        sPrint += "Length=" + a.Length;
        Debug.Log(sPrint);
    }



    /// <summary>
    /// Passes the text to Debug.Log unchanged. The message is dropped entirely while isPrint is
    /// false.
    /// </summary>
    public static void printString(string str)
    {
        if (!isPrint)
            return;
        Debug.Log(str);
    }


    /// <summary>
    /// Errors are suppressed too while isPrint is false, so error-level messages routed through
    /// here never reach the console when logging is off.
    /// </summary>
    public static void printError(string str)
    {
        if (!isPrint)
            return;
        Debug.LogError(str);
    }

    /// <summary>
    /// Logs at warning level, behind the same isPrint check.
    /// </summary>
    public static void printWarning(string str)
    {
        if (!isPrint)
            return;
        Debug.LogWarning(str);
    }

    /// <summary>
    /// Hands the exception object itself to Debug.LogException, so the console entry keeps its
    /// stack trace rather than only its message.
    /// </summary>
    public static void printException(System.Exception e)
    {
        if (!isPrint)
            return;
        Debug.LogException(e);
    }
    /// <summary>
    /// Logs name=x,y. Example: Vector2(1.5, 2) named "p" gives "p=1.5,2".
    /// </summary>
    public static void printVector2(Vector2 vc2, string name)
    {
        if (!isPrint)
            return;
        Debug.Log(name + "=" + vc2.x + "," + vc2.y);
    }

    /// <summary>
    /// Uses string.Format for the same name=x,y,z form. The if block has the same effect as the
    /// early return used elsewhere.
    /// </summary>
    public static void printVector3(Vector3 vc3, string name)
    {

        if (isPrint)
        {
            Debug.Log(string.Format("{0}={1},{2},{3}", name, vc3.x, vc3.y, vc3.z));
        }
    }

    /// <summary>
    /// Logs all four components as name=x,y,z,w.
    /// </summary>
    public static void printVector4(Vector4 vc4, string name)
    {
        if (isPrint)
        {
            Debug.Log(name + "=" + vc4.x + "," + vc4.y + "," + vc4.z + "," + vc4.w);
        }
    }

    /// <summary>
    /// The Rect is taken by ref but only read, so callers must pass a variable with ref. Output is
    /// name=&lt;x, y, width, height&gt;, for example "r=&lt;0, 0, 100, 50&gt;".
    /// </summary>
    public static void print(ref Rect rc, string name)
    {
        if (isPrint)
            Debug.Log(name + "=<" + rc.x + ", " + rc.y + ", " + rc.width + ", " + rc.height + ">");
    }

}
