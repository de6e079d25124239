/*
 * Provides generic helpers that treat arrays as immutable: adding copies the input into a new
 * array one slot longer, and removing copies everything except one slot into a new array one slot
 * shorter. RemoveFromArr finds the item with IndexByValue and then hands its position to
 * RemoveFromArrByIndex. Every add or remove returns a new array and leaves the input array
 * unchanged, so callers must keep the return value. The remaining methods join arrays into
 * strings, make shallow copies and append to lists, and no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using XLua;

[LuaCallCSharp(GenFlag.No)] //不加这个无法添加到solt中
/// <summary>
/// 数组的操作
/// </summary>
public static class ext<T>
{

    /// <summary>
    /// 数组扩容
    /// </summary>
    /// <param name="inArray">入参数组</param>
    /// <returns>扩容之后的数组</returns>
    public static T[] AddOrMake(T[] inArray, T item)
    {
        // A null array counts as empty, so the result is a one-element array holding item; for
        // example, null plus 5 gives [5].
        if (inArray == null)
            return new T[] { item };
        // Example: appending c to [a,b] gives ind=2 and a new length of 3, copies a and b into
        // slots 0 and 1, and puts c into slot 2.
        int ind = inArray.Length;
        T[] outArray = new T[ind + 1];
        Array.Copy(inArray, 0, outArray, 0, ind);
        outArray[ind] = item;
        return outArray;
    }
    /// <summary>
    /// 二维数组
    /// </summary>
    public static T[][] AddOrMake(T[][] inArray, T[] item, byte addPosition = 1)
    {
        if (inArray == null)
            return new T[][] { item };
        int ind = inArray.Length;
        T[][] outArray = new T[ind + 1][];
        // Any addPosition other than 1, including 0, prepends instead. Inner arrays are not
        // copied, so the result shares its rows with inArray.
        if (addPosition == 1) //在末尾添加
        {
            Array.Copy(inArray, 0, outArray, 0, ind);
            outArray[ind] = item;
        }
        else //在首位添加
        {
            // Copying to destination offset 1 shifts every row up one place and leaves slot 0 free
            // for item.
            Array.Copy(inArray, 0, outArray, 1, ind);
            outArray[0] = item;
        }
        return outArray;
    }
    /// <summary>
    /// 三维数组
    /// </summary>
    /// <param name="inArray">输入的三位数组</param>
    /// <returns>返回新的三维数组</returns>
    public static T[][][] AddOrMake(T[][][] inArray, T[][] item, byte addPosition = 1)
    {
        if (inArray == null)
            return new T[][][] { item };
        int ind = inArray.Length;
        T[][][] outArray = new T[ind + 1][][];
        // Follows the same rule as the two-dimensional overload: 1 appends and any other value
        // prepends.
        if (addPosition == 1) //在末尾添加
        {
            Array.Copy(inArray, 0, outArray, 0, ind);
            outArray[ind] = item;
        }
        else //在首位添加
        {
            Array.Copy(inArray, 0, outArray, 1, ind);
            outArray[0] = item;
        }
        return outArray;
    }
    /// <summary>
    /// 从数组中 移除对应索引的元素
    /// </summary>
    /// <param name="inArr">数组</param>
    /// <param name="index">移除的索引</param>
    /// <returns>返回移除后的数组</returns>
    public static T[] RemoveFromArrByIndex(T[] inArr, int index)
    {
        // A one-element array gives null rather than an empty array, whatever index is, so callers
        // must treat null as empty.
        if (inArr == null || inArr.Length == 1)
            return null;

        T[] nArr = new T[inArr.Length - 1];
        if (index == 0) //剔除的第一个
        {
            Array.Copy(inArr, 1, nArr, 0, inArr.Length - 1);
        }
        else if (index == inArr.Length - 1) //剔除的最后一个
        {
            Array.Copy(inArr, 0, nArr, 0, inArr.Length - 1);
        }
        else //剔除的是中间
        {
            // Example: removing index 1 from [a,b,c,d] copies a to slot 0, then copies 4-1-1=2
            // elements (c and d) from index 2 into slot 1, giving [a,c,d].
            Array.Copy(inArr, 0, nArr, 0, index);
            Array.Copy(inArr, index + 1, nArr, index, inArr.Length - index - 1);
        }
        return nArr;
    }
    public static T[][] RemoveFromArrByIndex(T[][] inArr, int index)
    {
        // Uses the same null, single-element and three-case copy rules as the one-dimensional
        // overload.
        if (inArr == null || inArr.Length == 1)
            return null;

        T[][] nArr = new T[inArr.Length - 1][];
        if (index == 0) //剔除的第一个
        {
            Array.Copy(inArr, 1, nArr, 0, inArr.Length - 1);
        }
        else if (index == inArr.Length - 1) //剔除的最后一个
        {
            Array.Copy(inArr, 0, nArr, 0, inArr.Length - 1);
        }
        else //剔除的是中间
        {
            Array.Copy(inArr, 0, nArr, 0, index);
            Array.Copy(inArr, index + 1, nArr, index, inArr.Length - index - 1);
        }
        return nArr;
    }
    public static T[][][] RemoveFromArrByIndex(T[][][] inArr, int index)
    {
        if (inArr == null || inArr.Length == 1)
            return null;

        T[][][] nArr = new T[inArr.Length - 1][][];
        if (index == 0) //剔除的第一个
        {
            Array.Copy(inArr, 1, nArr, 0, inArr.Length - 1);
        }
        else if (index == inArr.Length - 1) //剔除的最后一个
        {
            Array.Copy(inArr, 0, nArr, 0, inArr.Length - 1);
        }
        else //剔除的是中间
        {
            Array.Copy(inArr, 0, nArr, 0, index);
            Array.Copy(inArr, index + 1, nArr, index, inArr.Length - index - 1);
        }
        return nArr;
    }

    /// <summary>
    /// 移除数组中的内容
    /// </summary>
    public static T[] RemoveFromArr(T[] inArr, T item)
    {
        // When T is a value type, this comparison is always false, so the warning path is reached
        // only for a null reference.
        if (item == null)
        {
            CPrint.printWarning("移除失败，要移除的为空");
            return inArr;
        }

        // Only the first matching element is removed. If that element is the only one, the result
        // is null, as RemoveFromArrByIndex defines.
        int index = IndexByValue(inArr, item);
        if (index >= 0)
        {
            inArr = RemoveFromArrByIndex(inArr, index);
        }
        else
        {
            CPrint.printWarning("移除失败，未找到移除的");
        }
        return inArr;
    }
    #region 常规
    /// <summary>
    /// 数组转字符串
    /// </summary>
    public static string Arr2Str(T[] inArray, char sep)
    {
        if (inArray == null || inArray.Length <= 0)
            return string.Empty;
        // Example: [1,2,3] joined with ',' gives "1,2,3", and a null or empty array gives an empty
        // string.
        string outStr = inArray[0].ToString();
        for (int i = 1, max = inArray.Length; i < max; i++)
        {
            outStr += sep;
            outStr += (inArray[i]);
        }
        return outStr;
    }
    public static string Arr2Str(T[][] inArray, char sep)
    {
        if (inArray == null || inArray.Length <= 0)
            return string.Empty;
        // A null row becomes an empty string through the one-dimensional overload.
        string outStr = Arr2Str(inArray[0], sep);
        for (int i = 1, max = inArray.Length; i < max; i++)
        {
            // Inner arrays are joined with sep and rows with "\r\n".
            outStr = outStr + "\r\n" + Arr2Str(inArray[i], sep);
        }
        return outStr;
    }

    public static int IndexByValue(T[] arr, T val)
    {
        if (arr == null)
            return -1;
        // Array.IndexOf compares with default equality and returns -1 when the value is absent,
        // which matches the null-array result.
        return Array.IndexOf(arr, val);
    }
    /// <summary>
    /// 二维数组中 指定的索引 寻找是否有对应的值
    /// </summary>
    /// <param name="subIndex">arr中的索引</param>
    public static int IndexByValue(T[][] arr, int subIndex, T val)
    {
        if (arr == null)
            return -1;
        for (int i = 0, max = arr.Length; i < max; i++)
        {
            if (arr[i].Length <= subIndex)
                continue;
            // Rows shorter than subIndex+1 are skipped, and the first matching row's index is
            // returned.
            if (EqualityComparer<T>.Default.Equals(val, arr[i][subIndex]))
            {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// 数组赋值
    /// </summary>
    public static T[] ArrayAssignment(T[] inArray)
    {
        if (inArray == null)
            return null;
        // This is a shallow copy: for a reference-type T, both arrays point to the same element
        // objects.
        T[] outArray = new T[inArray.Length];
        Array.Copy(inArray, 0, outArray, 0, inArray.Length);
        return outArray;
    }
    /// <summary>
    /// 数组转集合
    /// </summary>
    public static void ArrToList(T[] arr, ref List<T> list)
    {
        if (arr == null)
            return;
        // Because list is passed by ref, a new list created here reaches the caller. An existing
        // list keeps its items, and arr's items are appended after them.
        if (list == null)
        {
            list = new List<T>();
        }
        for (int i = 0; i < arr.Length; i++)
        {
            list.Add(arr[i]);
        }
    }
    #endregion
}
