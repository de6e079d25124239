using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using System.Linq;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using Random = System.Random;
using System.Globalization;
using Ionic.Zip;
using Ionic.Crc;

/// <summary>
/// 工具集合类
/// </summary>
/// 
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class CTools
{ 
    private const string TAG = "CTools ";
    public static Random ran = new Random((int)CTools.GetTime_Local());

    public const long MillionSecondsOneDay = 86400000;
    
    static byte binkey = 7;

    #region===================扩展（系统自带的路径即将废除）===================
    static string sdRootPath;
    public static UnityEngine.ConfigurableJoint GetConfigJoint(GameObject obj)
    {
        return obj.GetComponent<ConfigurableJoint>();
    }
    public static void SetZMotion(UnityEngine.ConfigurableJoint n, ConfigurableJointMotion cjm)
    {
        n.zMotion = cjm;
    }
    #endregion

    #region===================类型转换扩展===================
    /// <summary>
    /// 计算一个字符串的长度
    /// </summary>
    /// <param name="strName"></param>
    /// <returns></returns>
    public static int getLength(string str)
    {
        if (str == null)
        {
            return 0;
        }
        return str.Length;
    }

    /// <summary>
    /// 截取一个字符串
    /// </summary>
    /// <param name="str"></param>
    /// <param name="start"></param>
    /// <param name="length"></param>
    /// <returns></returns>
    public static string substring(string str, int startIndex, int length)
    {
        return str.Substring(startIndex, length);
    }
    /// <summary>
    /// 将字符串转为字节数组.
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static byte[] string2bytes(string str)
    {
        byte[] bytes = new byte[str.Length * sizeof(char)];
        System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
        return bytes;
    }

    /// <summary>
    /// 将字节数组转为字符串.
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static string bytes2string(byte[] bytes)
    {
        char[] chars = new char[bytes.Length / sizeof(char)];
        System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
        return new string(chars);
    }

    #region 添加数组数据
    /// <summary>
    /// 添加一个布尔值到布尔值数组里
    /// </summary>
    /// <param name="boolArr"></param>
    /// <param name="addBool"></param>
    /// <returns></returns>
    public static bool[] addToBooleanArr(bool[] boolArr, bool addBool)
    {
        return ext<bool>.AddOrMake(boolArr, addBool);
    }

    /// <summary>
    /// 添加一个标量到字节数组里
    /// </summary>
    /// <param name="byteArr"></param>
    /// <param name="addByte"></param>
    /// <returns></returns>
    public static byte[] addToByteArr(byte[] byteArr, int addByte)
    {
        return ext<byte>.AddOrMake(byteArr, (byte)addByte);
    }

    /// <summary>
    /// 添加一个一维数组到二维数组里
    /// </summary>
    /// <param name="arr"></param>
    /// <param name="addStrArray"></param>
    /// <returns></returns>
    public static byte[][] addToByteArr2(byte[][] arr, byte[] add)
    {
        return ext<byte>.AddOrMake(arr, add);
    }

    /// <summary>
    /// 添加一个标量到整数数组里
    /// </summary>
    /// <param name="intArr"></param>
    /// <param name="addInt"></param>
    /// <returns></returns>
    public static int[] addToIntArr(int[] intArr, int addInt)
    {
        return ext<int>.AddOrMake(intArr, addInt);
    }
    public static int[][] addToIntArr2(int[][] intArr, int[] addIntArray)
    {
        return ext<int>.AddOrMake(intArr, addIntArray);
    }

    public static GameObject[] addToObjArr(GameObject[] objArr, GameObject addObj)
    {
        return ext<GameObject>.AddOrMake(objArr, addObj);
    }
    public static object[][] addToObjectArr2(object[][] objArr, object[] addObj, byte addPosition = 1)
    {
        return ext<object>.AddOrMake(objArr,addObj, addPosition);
    }
    /// <summary>
    /// 添加一个标量到对象数组里
    /// </summary>
    /// <param name="objArr"></param>
    /// <param name="addObj"></param>
    /// <returns></returns>
    public static object[] addToObjectArr(object[] objArr, object addObj)
    {
        return ext<object>.AddOrMake(objArr,addObj);
    }

    /// <summary>
    /// 添加一个标量到短整数数组里
    /// </summary>
    /// <param name="shortArr"></param>
    /// <param name="addShort"></param>
    /// <returns></returns>
    public static short[] addToShortArr(short[] shortArr, short addShort)
    {
        return ext<short>.AddOrMake(shortArr,addShort);
    }

    /// <summary>
    /// 添加一个短整数到短整数数组里
    /// </summary>
    /// <param name="strArr"></param>
    /// <param name="addStr"></param>
    /// <returns></returns>
    public static short[][] addToShortArr2(short[][]shortArr, short[] addShortArray)
    {
        return ext<short>.AddOrMake(shortArr, addShortArray);
    }

    /// <summary>
    /// 添加一个字符串到字符串数组里
    /// </summary>
    /// <param name="strArr"></param>
    /// <param name="addStr"></param>
    /// <returns></returns>
    public static string[] addToStrArr(string[] strArr, string addStr)
    {
        return ext<string>.AddOrMake(strArr, addStr);
    }

    /// <summary>
    /// 添加一个字符串二维数组相加
    /// </summary>
    /// <param name="strArr"></param>
    /// <param name="addStrArray"></param>
    /// <returns></returns>
    public static string[][] addToStrArr2(string[][] strArr, string[] addStrArray, byte addPosition = 1)
    {
        return ext<string>.AddOrMake(strArr, addStrArray, addPosition);
    }

    /// <summary>
    /// 添加一个字符串三维数组相加
    /// </summary>
    /// <param name="strArr"></param>
    /// <param name="addStrArray"></param>
    /// <param name="addPosition"></param>
    /// <returns></returns>
    public static string[][][] addToStrArr3(string[][][] strArr, string[][] addStrArray, byte addPosition = 1)
    {
        return ext<string>.AddOrMake(strArr, addStrArray, addPosition);
    }
    #endregion
    public static float[] addToFloatArr(float[] arr, float add)
    {

        return ext<float>.AddOrMake(arr, add);
    }

    public static float[][] addToFloatArr2(float[][] arr, float[] addArray)
    {
        return ext<float>.AddOrMake(arr, addArray);
    }


    #region 以下静态方法返回二维数组

    public static int[][] getIntLineArrEx2(string str, string startStr, string endStr)
    {
        return getIntLineArrEx2(str, startStr, endStr,
            "\r\n", "\t");
    }
    public static short[][] getShortLineArrEx2(string str, string startStr, string endStr)
    {
        return getShortLineArrEx2(str, startStr, endStr,
            "\r\n", "\t");
    }
    public static int[][] getIntLineArrEx2(string str, string startStr, string endStr,string lineSplit, string rowSplit)
    {
        string[][] valueArr = getStrLineArrEx2(str, startStr, endStr, lineSplit, rowSplit);
        if (valueArr == null)
        {
            return null;
        }
        return strArr2IntArr2(valueArr);
    }
    public static short[][] getShortLineArrEx2(string str, string startStr, string endStr, string lineSplit, string rowSplit)
    {
        string[][] valueArr = getStrLineArrEx2(str, startStr, endStr, lineSplit, rowSplit);
        if (valueArr == null)
        {
            return null;
        }
        return strArr2ShortArr2(valueArr);
    }

	public static string[][] getStrLineArrEx2(string str, string startStr, string endStr, string lineSplit)
	{
		return getStrLineArrEx2(str, startStr, endStr, lineSplit, ",");
	}
    public static string[][] getStrLineArrEx2(string str, string startStr, string endStr)
    {
        return getStrLineArrEx2(str, startStr, endStr,
			"\r\n", "\t");
    }
	public static string[][] getStrLineArrEx2(string str, string startStr, string endStr, string lineSplit, string colSplit)
	{
		string[] valueLineArr = null;
		string[][] valueArr = null;
		if (lineSplit == null || lineSplit.Length <= 0)
		{
            lineSplit = "\r\n";
		}
		if (colSplit == null || colSplit.Length <= 0)
		{
			colSplit = "\t";
		}
		string contentStr = getSubString(str, startStr, endStr);
		if (contentStr == null)
		{
			return null;
		}
		valueLineArr = splitStr(contentStr, lineSplit, false);
		if (valueLineArr != null)
		{
			valueArr = new string[valueLineArr.Length][];
			for (int i = 0; valueLineArr != null && i < valueLineArr.Length; i++)
			{
				valueArr[i] = splitStr(valueLineArr[i], colSplit, false);
			}
		}

		return valueArr;
	}
    /// <summary>
    /// 以下静态方法返回一维数组
    /// </summary>
    /// <param name="str"></param>
    /// <param name="startStr"></param>
    /// <param name="endStr"></param>
    /// <returns></returns>
    public static string[] getStrLineArrEx(string str, string startStr, string endStr)
    {
        return getStrLineArrEx(str, startStr, endStr,
			"\r\n");
    }

    public static string[] getStrLineArrEx(string str, string startStr, string endStr, string lineSplit)
    {
        string[] valueLineArr = null;
        if (lineSplit == null || lineSplit.Length <= 0)
        {
            lineSplit = "\r\n";
        }
        string contentStr = getSubString(str, startStr, endStr);
        if (contentStr == null)
        {
            return null;
        }
        valueLineArr = splitStr(contentStr, lineSplit, false);

        return valueLineArr;
    }
    #endregion

    #endregion===================类型转换扩展=====================

    #region ========================通用操作========================
    #region getSubString 得到某个子字符串

    /**
     * 得到某个子字符串
     */
    public static string getSubString(string source, string startStr, string endStr)
    {
        if ((source == null) || (source.Length <= 0))
        {
            return null;
        }
        string retStr = null;
        int indexStart = -1;
        int startStrLen = 0;
        if (startStr != null)
        {
            indexStart = source.IndexOf(startStr);
            startStrLen = startStr.Length;
        }
        else
        {
            indexStart = 0;
        }

        if (indexStart > -1)
        {
            if (endStr != null)
            {
                int indexEnd = source.IndexOf(endStr, indexStart + startStrLen);
                if (indexEnd > -1)
                {
                    if (startStr != null)
                    {
                        retStr = source.Substring((indexStart + startStrLen), (indexEnd - (indexStart + startStrLen)));
                    }
                    else
                    {
                        retStr = source.Substring(0, indexEnd);
                    }
                    return retStr;
                }
            }
            else
            {
                if (startStr != null)
                {
                    retStr = source.Substring(indexStart + startStrLen);
                }
                else
                {
                    retStr = source;
                }
                return retStr;
            }
        }
        return null;
    }
    #endregion getSubString 得到某个子字符串

    #region getStrProperty 获取字符串属性
    /// <summary>
    /// 获得字符串属性(多行格式)
    /// </summary>
    /// <param name="str"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string getStrProperty(string str, string name)
    {
        if (str == null || name == null || str.Length <= 0 || name.Length <= 0)
        {
            return null;
        }
        string[] strArr = splitStr(str, "\r\n", false); ;
        for (int i = 0; strArr != null && i < strArr.Length; i++)
        {
            if (strArr[i] != null && strArr[i].Length > 0 && strArr[i].StartsWith(name + "="))
            {
                return strArr[i].Substring((name + "=").Length);
            }
        }
        return null;
    }
    public static string[] getStrArrProperty(string  str, string name)
    {
        return splitStr(getStrProperty(str, name), ",");
    }
    /// <summary>
    /// 获得整数属性(多行格式)
    /// </summary>
    /// <param name="str"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static int getIntProperty(string str, string name)
    {
        return str2int(getStrProperty(str, name));
    }

    public static int[] getIntArrProperty(string str, string name)
    {
        return splitStrToIntArr(getStrProperty(str, name), ",");
    }
    /// <summary>
    /// 获得整数属性(多行格式)
    /// </summary>
    /// <param name="str"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static short getShortProperty(string str, string name)
    {
        return str2short(getStrProperty(str, name));
    }

    public static short[] getShortArrProperty(string str, string name)
    {
        return splitStrToShortArr(getStrProperty(str, name), ",");
    }

    /// <summary>
    /// 获得整数属性(多行格式)
    /// </summary>
    /// <param name="str"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static byte getByteProperty(string str, string name)
    {
        return str2byte(getStrProperty(str, name));
    }

    /// <summary>
    /// 获得单精度浮点属性(多行格式)
    /// </summary>
    /// <param name="str"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static float getFloatProperty(string str, string name)
    {
        return str2float(getStrProperty(str, name));
    }

    public static bool getBooleanProperty(string str, string name,bool dfValue = false)
    {
        string valueStr = getStrProperty(str, name);
        if (string.IsNullOrEmpty(valueStr))
        {
            return dfValue;
        }
        return str2boolean(valueStr);
    }


    #endregion getStrProperty 获取字符串属性

    #region 将其他类型的数组转为字符串

    #region 将数组转为字符串
    /// <summary>
    /// 将整形数组转为字符串
    /// </summary>
    /// <param name="arr"></param>
    /// <returns></returns>
    public static string intArr2Str(byte[] arr)
    {
        StringBuilder sb = new StringBuilder(string.Empty);
        for (int i = 0; (arr != null) && (i < arr.Length); i++)
        {
            if (i > 0)
            {
                sb.Append(",");
            }
            sb.Append(arr[i]);
        }
        return sb.ToString();
    }

    /// <summary>
    /// 将整形数组转为字符串
    /// </summary>
    /// <param name="arr"></param>
    /// <returns></returns>
    public static string intArr2Str(short[] arr)
    {
        StringBuilder sb = new StringBuilder(string.Empty);
        for (int i = 0; (arr != null) && (i < arr.Length); i++)
        {
            if (i > 0)
            {
                sb.Append(",");
            }
            sb.Append(arr[i]);
        }
        return sb.ToString();
    }

    /// <summary>
    /// 将整形数组转为字符串
    /// </summary>
    /// <param name="arr"></param>
    /// <returns></returns>
    public static string intArr2Str(int[] arr)
    {
        StringBuilder sb = new StringBuilder(string.Empty);
        for (int i = 0; (arr != null) && (i < arr.Length); i++)
        {
            if (i > 0)
            {
                sb.Append(",");
            }
            sb.Append(arr[i]);
        }
        return sb.ToString();
    }
    public static string intArr2Str2(int[][] arr)
    {
        StringBuilder sb = new StringBuilder(string.Empty);
        for (int i = 0; (arr != null) && (i < arr.Length); i++)
        {
            if (i > 0)
            {
                sb.Append("\r\n");
            }
            sb.Append(intArr2Str(arr[i]));
        }
        return sb.ToString();
    }
    public static string byteArr2Str(byte[] arr, int index, int length)
    {
        StringBuilder sb = new StringBuilder(string.Empty);
        for (int i = index; (arr != null) && (i < index + length); i++)
        {
            if (i > 0)
            {
                sb.Append(",");
            }
            sb.Append(arr[i]);
        }
        return sb.ToString();
    }
    #endregion 将数组转为字符串

    #region 判断一个整型数组是否包含某一个值的操作

    public static bool intArrContain(byte[] sourceArr, int findInt)
    {
        for (int i = 0; sourceArr != null && i < sourceArr.Length; i++)
        {
            if (sourceArr[i] == findInt)
            {
                return true;
            }
        }
        return false;
    }

    public static bool intArrContain(int[] sourceArr, int findInt)
    {
        for (int i = 0; sourceArr != null && i < sourceArr.Length; i++)
        {
            if (sourceArr[i] == findInt)
            {
                return true;
            }
        }
        return false;
    }
    public static bool intArrInter(int[] intArr1, int[] intArr2)
    {
        for (int i = 0; intArr1 != null && i < intArr1.Length; i++)
        {
            for (int j = 0; j < intArr2.Length; j++)
            {
                if (intArr1[i] == intArr2[j])
                {
                    return true;
                }
            }  
        }
        return false;
    }
    public static bool intArrContain(short[] sourceArr, int findInt)
    {
        for (int i = 0; sourceArr != null && i < sourceArr.Length; i++)
        {
            if (sourceArr[i] == findInt)
            {
                return true;
            }
        }
        return false;
    }

    #endregion 判断一个整形数组里是否包含其中一个元素
    #endregion 将其他类型的数组转为字符串

    /// <summary>
    /// 取得SD卡路径
    /// </summary>
    /// <returns></returns>
    public static string getSDRootPath()
    {
        if (!string.IsNullOrEmpty(sdRootPath))
        {
            return sdRootPath;
        }
        string sdCardPath = string.Empty;
        int length = 0;
        sdCardPath = PlatformAPI.GetSDCardRootPath();
        length = sdCardPath.Length;
        sdRootPath = sdCardPath.Substring(0, length) + "/";
        Debug.LogWarning(TAG + "sdRootPath=" + sdRootPath);
        return sdRootPath;
    }

    static string innerRootPath;
    public static string GetInnerPath()
    {
        if (!string.IsNullOrEmpty(innerRootPath))
        {
            return innerRootPath;
        }

        innerRootPath = Application.dataPath;
        Debug.LogWarning(TAG + "innerRootPath=" + innerRootPath);
        return innerRootPath;
    }

    //取得父级路径
    public static string GetParentPath(string path)
    {
        System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(path);
        return info.Parent.FullName;
    }
    //排序
    public static void sort(Sdk.Sortable[] sortArr, int orderType, int byWay = 1)
    {
        if (sortArr == null)
        {
            return;
        }
        if (byWay == 1)
        {
            if (orderType <= 0)
            {
                System.Array.Sort(sortArr, delegate(Sdk.Sortable s1, Sdk.Sortable s2) { return s1.getSortValue().CompareTo(s2.getSortValue()); });
            }
            else
            {
                System.Array.Sort(sortArr, delegate(Sdk.Sortable s1, Sdk.Sortable s2) { return s2.getSortValue().CompareTo(s1.getSortValue()); });
            }
        }
        else if (byWay == 2)
        {
            if (orderType <= 0)
            {
                System.Array.Sort(sortArr, delegate(Sdk.Sortable s1, Sdk.Sortable s2) { return s1.getSortStrValue().CompareTo(s2.getSortStrValue()); });
            }
            else
            {
                System.Array.Sort(sortArr, delegate(Sdk.Sortable s1, Sdk.Sortable s2) { return s2.getSortStrValue().CompareTo(s1.getSortStrValue()); });
            }
        }
        else if (byWay == 3)
        {
            if (orderType <= 0)
            {
                System.Array.Sort(sortArr, delegate(Sdk.Sortable s1, Sdk.Sortable s2) { return s1.getSortFloatValue().CompareTo(s2.getSortFloatValue()); });
            }
            else
            {
                System.Array.Sort(sortArr, delegate(Sdk.Sortable s1, Sdk.Sortable s2) { return s2.getSortFloatValue().CompareTo(s1.getSortFloatValue()); });
            }
        }

    }

    //分解字符串
    public static string[] splitStr(string source, string splitStr, bool zeroToNull = false)
    {
        if ((source == null) || (source.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
            && source.Equals("0"))
        {
            return null;
        }
        int splitIndex = 0;
        string[] valueArr = null;
        while (splitIndex < source.Length)
        {
            int nextSplitIndex = source.IndexOf(splitStr, splitIndex);
            if (nextSplitIndex != -1)
            {
                if ((source.Substring(splitIndex, nextSplitIndex - splitIndex)).Length > 0)
                {
                    if (valueArr == null)
                    {
                        valueArr = new string[1];
                    }
                    else
                    {
                        string[] ts = new string[valueArr.Length + 1];
                        Array.Copy(valueArr, 0, ts, 0, valueArr.Length);
                        valueArr = ts;
                    }
                    valueArr[valueArr.Length - 1] = source.Substring(splitIndex, nextSplitIndex - splitIndex);
                }
                splitIndex = nextSplitIndex + splitStr.Length;
            }
            else
            {
                if ((source.Substring(splitIndex)).Length > 0)
                {
                    if (valueArr == null)
                    {
                        valueArr = new string[1];
                    }
                    else
                    {
                        string[] ts = new string[valueArr.Length + 1];
                        Array.Copy(valueArr, 0, ts, 0, valueArr.Length);
                        valueArr = ts;
                    }
                    valueArr[valueArr.Length - 1] = source.Substring(splitIndex);
                }
                break;

            }
        }

        return valueArr;
    }

    /// <summary>
    /// 从一行一列的字符串解析成二行一列字符串
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static string[][] splitStrToStrArr2(string source)
    {
        return splitStrToStrArr2(source, "\r\n", "\t");
    }

    public static string[][] splitStrToStrArr2(string source, string lineSplitStr, string colSplitStr, bool zeroToNull = false)
    {
        if ((source == null) || (source.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
            && source.Equals("0"))
        {
            return null;
        }
        string[] arr = splitStr(source, lineSplitStr);
        string[][] valueArr = null;
        if (arr != null)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                string[] arr0 = splitStr(arr[i], colSplitStr);
                valueArr = addToStrArr2(valueArr, arr0);
            }
        }
        return valueArr;
    }

    /// <summary>
    /// 解析成字符串列表
    /// </summary>
    /// <param name="strLine"></param>
    /// <param name="splitChar"></param>
    /// <returns></returns>
    public static List<string> SplitToStrArr(string strLine, char[] splitChar)
    {
        if (string.IsNullOrEmpty(strLine))
        {
            return null;
        }
        List<string> list = new List<string>();
        string[] textLine = strLine.Split(splitChar);
        int i = 0;
        while (i < textLine.Length && textLine[i] != null)
        {
            if (textLine[i].Length < 1) { i++; continue; }
            string m_str = textLine[i];
            m_str = m_str.Replace("\\n", "\n");
            list.Add(m_str);
            i++;
        }
        return list;
    }

    public static byte[] splitStrToByteArr(string source, string splitstr, bool zeroToNull = false)
    {
        if ((source == null) || (source.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
            && source.Equals("0"))
        {
            return null;
        }
        string[] ts = splitStr(source, splitstr);
        if (ts == null)
        {
            return null;
        }
        byte[] retr = new byte[ts.Length];
        for (int i = 0; i < ts.Length; i++)
        {
            retr[i] = str2byte(ts[i]);
        }
        return retr;
    }

    public static long[] splitStrToLongArr(string source, string splitstr, bool zeroToNull = false)
    {
        if ((source == null) || (source.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
            && source.Equals("0"))
        {
            return null;
        }
        string[] ts = splitStr(source, splitstr);
        if (ts == null)
        {
            return null;
        }

        long[] retr = new long[ts.Length];
        for (int i = 0; i < ts.Length; i++)
        {
            retr[i] = str2Long(ts[i]);
        }
        return retr;
    }
    /// <summary>
    /// 根据字符串解析成整数数组
    /// </summary>
    /// <param name="source"></param>
    /// <param name="splitstr"></param>
    /// <param name="zeroToNull"></param>
    /// <returns></returns>
    public static int[] splitStrToIntArr(string source, string splitstr, bool zeroToNull = false)
    {
        if ((source == null) || (source.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
            && source.Equals("0"))
        {
            return null;
        }
        string[] ts = splitStr(source, splitstr);
        if (ts == null)
        {
            return null;
        }

        int[] retr = new int[ts.Length];
        for (int i = 0; i < ts.Length; i++)
        {
            retr[i] = str2int(ts[i]);
        }
        return retr;
    }

    /// <summary>
    /// 从一行一列的字符串解析成二行一列整数
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static int[][] splitStrToIntArr2(string source)
    {
        return splitStrToIntArr2(source, "\r\n", "\t");
    }
    public static int[][] splitStrToIntArr2(string source, string lineSplitStr, string colSplitStr, bool zeroToNull = false)
    {
        if ((source == null) || (source.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
            && source.Equals("0"))
        {
            return null;
        }
        string[] arr = splitStr(source, lineSplitStr);
        int[][] valueArr = null;
        if (arr != null)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                int[] arr0 = splitStrToIntArr(arr[i], colSplitStr);
                valueArr = addToIntArr2(valueArr, arr0);
            }
        }
        return valueArr;
    }

    /// <summary>
    /// 从一行一列的字符串解析成二行一列字符串
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static byte[][] splitStrToByteArr2(string source, string lineSplitStr, string colSplitStr, bool zeroToNull = false)
    {
        if ((source == null) || (source.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
            && source.Equals("0"))
        {
            return null;
        }
        string[] arr = splitStr(source, lineSplitStr);
        byte[][] valueArr = null;
        if (arr != null)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                byte[] arr0 = splitStrToByteArr(arr[i], colSplitStr);
                valueArr = addToByteArr2(valueArr, arr0);
            }
        }
        return valueArr;
    }

    public static short[] splitStrToShortArr(string source, string splitStr, bool zeroToNull = false)
    {
        if ((source == null) || (source.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
            && source.Equals("0"))
        {
            return null;
        }

        short[] valueArr = null;
        int[] ts = splitStrToIntArr(source, splitStr);
        if (ts != null)
        {
            valueArr = new short[ts.Length];
            for (int i = 0; i < ts.Length; i++)
            {
                valueArr[i] = (short)ts[i];
            }
        }
        return valueArr;
    }

    /// <summary>
    /// 从一行一列的字符串解析成二行一列短型
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static short[][] splitStrToShortArr2(string source, string lineSplitStr, string colSplitStr, bool zeroToNull = false)
    {
        if ((source == null) || (source.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
            && source.Equals("0"))
        {
            return null;
        }
        string[] arr = splitStr(source, lineSplitStr);
        short[][] valueArr = null;
        if (arr != null)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                short[] arr0 = splitStrToShortArr(arr[i], colSplitStr);
                valueArr = addToShortArr2(valueArr, arr0);
            }
        }
        return valueArr;
    }

    public static float[] splitStrToFloatArr(string source, string splitstr, bool zeroToNull = false)
    {
        if ((source == null) || (source.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
            && source.Equals("0"))
        {
            return null;
        }
        string[] ts = splitStr(source, splitstr);
        if (ts == null)
        {
            return null;
        }

        float[] retr = new float[ts.Length];
        for (int i = 0; i < ts.Length; i++)
        {
            retr[i] = str2float(ts[i]);
        }
        return retr;
    }
    public static float[][] splitStrToFloatArr2(string source, string lineSplitStr, string colSplitStr, bool zeroToNull = false)
    {
        if ((source == null) || (source.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
            && source.Equals("0"))
        {
            return null;
        }
        string[] arr = splitStr(source, lineSplitStr);
        float[][] valueArr = null;
        if (arr != null)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                float[] arr0 = splitStrToFloatArr(arr[i], colSplitStr); ;
                valueArr = addToFloatArr2(valueArr, arr0);
            }
        }
        return valueArr;
    }

    /// <summary>
    /// 将一个字符串转成整数型
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static int str2int(string str)
    {
        if (str == null || str.Length <= 0)
        {
            return 0;
        }

        int num = 0;

        try
        {
            if (str.StartsWith("0x") || str.StartsWith("0X"))
            {
                num = System.Convert.ToInt32(str.Substring(2), 16);
            }
            else if (str.IndexOf('.') != -1)
            {
                num = (int)System.Convert.ToDouble(str, CultureInfo.InvariantCulture);
            }
            else
            {
                num = System.Convert.ToInt32(str);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("转换" + str + "为int失败");
            Debug.LogException(e);
        }

        return num;
    }

    public static int str2intWithException(string str)
    {
        if (str == null || str.Length <= 0)
        {
            return 0;
        }

        int num = 0;

        if (str.StartsWith("0x") || str.StartsWith("0X"))
        {
            num = System.Convert.ToInt32(str.Substring(2), 16);
        }
        else if (str.IndexOf('.') != -1)
        {
            num = (int)System.Convert.ToDouble(str, CultureInfo.InvariantCulture);
        }
        else
        {
            num = System.Convert.ToInt32(str);
        }


        return num;
    }

    /// <summary>
    /// 将一个字符串转成整数数组
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static int[] str2IntArr(string str, bool zeroToNull = true)
    {
        if ((str == null) || (str.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
           && str.Equals("0"))
        {
            return null;
        }

        int[] intArr = null;

        string[] strArr = splitStr(str, ",");

        for (int i = 0; i < strArr.Length; i++)
        {
            intArr = addToIntArr(intArr, str2int(strArr[i]));
        }

        return intArr;
    }

    /// <summary>
    /// 将一个字符串转成整数型
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static short[] str2ShortArr(string str, bool zeroToNull = true)
    {
        if ((str == null) || (str.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
            && str.Equals("0"))
        {
            return null;
        }
        short[] shortArr = null;
        string[] strArr = splitStr(str, ",");
        for (int i = 0; i < strArr.Length; i++)
        {
            shortArr = addToShortArr(shortArr, str2short(strArr[i]));
        }
        return shortArr;
    }
    /// <summary>
    /// 将一个字符串转成整数型
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static byte[] str2ByteArr(string str, bool zeroToNull = true)
    {
        if ((str == null) || (str.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
            && str.Equals("0"))
        {
            return null;
        }
        byte[] byteArr = null;

        string[] strArr = splitStr(str, ",");

        for (int i = 0; i < strArr.Length; i++)
        {
            byteArr = addToByteArr(byteArr, str2byte(strArr[i]));
        }

        return byteArr;
    }

    /// <summary>
    /// 将一个字符串转成短整数型
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static short[] str2ShortArr(string str, string splitstr, bool zeroToNull = true)
    {
        if ((str == null) || (str.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
            && str.Equals("0"))
        {
            return null;
        }
        short[] shortArr = null;
        string[] strArr = splitStr(str, splitstr);
        for (int i = 0; i < strArr.Length; i++)
        {
            shortArr = addToShortArr(shortArr, str2short(strArr[i]));
        }
        return shortArr;
    }
    public static string[] str2StrArr(string str, bool zeroToNull = true)
    {
        if ((str == null) || (str.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
            && str.Equals("0"))
        {
            return null;
        }
        string[] StrArr = null;
        string[] strArr = splitStr(str, ",");
        for (int i = 0; i < strArr.Length; i++)
        {
            StrArr = addToStrArr(StrArr, strArr[i]);
        }
        return StrArr;
    }

    /// <summary>
    /// 将一个字符串转成Short
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static short str2short(string str)
    {
        if (str == null || str.Length <= 0)
        {
            return 0;
        }
        short num = 0;
        try
        {
            if (str.StartsWith("0x") || str.StartsWith("0X"))
            {
                num = System.Convert.ToInt16(str.Substring(2), 16);
            }
            else if (str.IndexOf(".") != -1)
            {
                num = (short)System.Convert.ToDouble(str, CultureInfo.InvariantCulture);
            }
            else
            {
                num = System.Convert.ToInt16(str);
            }
        }
        catch (Exception)
        {
        }
        return num;
    }
    public static bool str2boolean(string str)
    {
        if (str == null || str.Length <= 0)
        {
            return false;
        }
        int v = str2int(str);
        if (v == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 将一个字符串转成byte
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static byte str2byte(string str)
    {
        if (str == null || str.Length <= 0)
        {
            return 0;
        }

        byte num = 0;

        try
        {
            if (str.StartsWith("0x") || str.StartsWith("0X"))
            {
                num = System.Convert.ToByte(str.Substring(2), 16);
            }
            else if (str.IndexOf(".") != -1)
            {
                num = (byte)System.Convert.ToDouble(str, CultureInfo.InvariantCulture);
            }
            else
            {
                num = System.Convert.ToByte(str);
            }
        }
        catch (Exception)
        {
        }

        return num;
    }

    /// <summary>
    /// 将一个字符串转成单精度浮点型
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static float str2float(string str)
    {
        if (str == null || str.Length <= 0)
        {
            return 0.0f;
        }
        float num = 0;
        try
        {
            if (str.StartsWith("0x") || str.StartsWith("0X"))
            {
                num = (float)System.Convert.ToDouble(str.Substring(2));
            }
            else if (str.IndexOf(".") != -1)
            {
                num = (float)System.Convert.ToDouble(str, CultureInfo.InvariantCulture);
            }
            else
            {
                num = (float)System.Convert.ToDouble(str, CultureInfo.InvariantCulture);
            }
        }
        catch (Exception)
        {
        }
        return num;
    }

    /// <summary>
    /// 将一个字符串转成单精度浮点数组
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static float[] str2floatArr(string str, bool zeroToNull = true)
    {
        if ((str == null) || (str.Length <= 0))
        {
            return null;
        }
        if (zeroToNull
            && str.Equals("0"))
        {
            return null;
        }
        float[] floatArr = null;

        string[] strArr = splitStr(str, ",");

        for (int i = 0; i < strArr.Length; i++)
        {
            floatArr = addToFloatArr(floatArr, str2float(strArr[i]));
        }

        return floatArr;
    }

    public static long str2Long(string str)
    {
        if (str == null || str.Length <= 0)
        {
            return 0;
        }

        long longValue = 0;

        try
        {
            if (str.StartsWith("0x") || str.StartsWith("0X"))
            {
                longValue = (long)System.Convert.ToDouble(str.Substring(2));
            }
            else if (str.IndexOf(".") != -1)
            {
                longValue = (long)System.Convert.ToDouble(str, CultureInfo.InvariantCulture);
            }
            else
            {
                longValue = (long)System.Convert.ToDouble(str, CultureInfo.InvariantCulture);
            }
        }
        catch (Exception)
        {
        }
        return longValue;
    }

    /// <summary>
    /// 将一个字符数组转成整数型数组
    /// </summary>
    /// <param name="strArr"></param>
    /// <returns></returns>
    public static int[] strArr2IntArr(string[] strArr)
    {
        if (strArr == null)
        {
            return null;
        }

        int[] intArr = new int[strArr.Length];

        for (int i = 0; i < strArr.Length; i++)
        {
            intArr[i] = str2int(strArr[i]);
        }

        return intArr;
    }
    /// <summary>
    /// 将一个字符数组转成整数型数组
    /// </summary>
    /// <param name="strArr"></param>
    /// <returns></returns>
    public static short[] strArr2ShortArr(string[] strArr)
    {
        if (strArr == null)
        {
            return null;
        }

        short[] arr = new short[strArr.Length];

        for (int i = 0; i < strArr.Length; i++)
        {
            arr[i] = str2short(strArr[i]);
        }

        return arr;
    }
    /// <summary>
    /// 将一个字符数组转成整数型数组
    /// </summary>
    /// <param name="strArr"></param>
    /// <returns></returns>
    public static int[][] strArr2IntArr2(string[][] strArr)
    {
        if (strArr == null)
        {
            return null;
        }

        int[][] arr = new int[strArr.Length][];

        for (int i = 0; i < strArr.Length; i++)
        {
            arr[i] = strArr2IntArr(strArr[i]);
        }
        return arr;
    }
    /// <summary>
    /// 将一个字符数组转成整数型数组
    /// </summary>
    /// <param name="strArr"></param>
    /// <returns></returns>
    public static short[][] strArr2ShortArr2(string[][] strArr)
    {
        if (strArr == null)
        {
            return null;
        }

        short[][] arr = new short[strArr.Length][];

        for (int i = 0; i < strArr.Length; i++)
        {
            arr[i] = strArr2ShortArr(strArr[i]);
        }

        return arr;
    }
    /// <summary>
    /// 将字符数组转为字符.
    /// </summary>
    /// <param name="arr"></param>
    /// <returns></returns>
    public static string strArr2Str(string[] arr)
    {
        return ext<string>.Arr2Str(arr, ',');
    }

    public static string strArr2Str2(string[][] arr)
    {
        return ext<string>.Arr2Str(arr, ',');
    }

    public static string IntTo0xStr(int number)
    {
        return "0x" + number.ToString("X");
    }
    #endregion ========================通用操作========================

    #region===================删除数组里某个下标的内容返回一个新的删除之后的数组===================
    public static int[] removeOneFromIntArr(int[] intArr, int index)
    {
        return ext<int>.RemoveFromArrByIndex(intArr, index);
    }
    public static float[] removeOneFromFloatArr(float[] floatArr, int index)
    {
        return ext<float>.RemoveFromArrByIndex(floatArr, index);
    }

    public static GameObject[] removeOneFromObjArr(GameObject[] objArr, int index)
    {
        return ext<GameObject>.RemoveFromArrByIndex(objArr, index);
    }
    public static int[] removeNumberFromIntArr(int[] intArr, int number)
    {
        int[] resultArr = intArr;
        for (int i = 0; (intArr != null) && (i < intArr.Length); i++)
        {
            if (intArr[i] == number)
            {
                resultArr = removeOneFromIntArr(intArr, i);
                break;
            }
        }
        return resultArr;
    }


    public static string[] removeOneFromStrArr(string[] strArr, int index)
    {
        return ext<string>.RemoveFromArrByIndex(strArr, index);
    }

    public static string[][] removeOneFromStrArr2(string[][] strArr, int index)
    {
        return ext<string>.RemoveFromArrByIndex(strArr, index);
    }

    public static string[][][] removeOneFromStrArr3(string[][][] strArr, int index)
    {
        return ext<string>.RemoveFromArrByIndex(strArr, index);
    }
    public static object[][] removeOneFromObjectArr2(object[][] objArr, int index)
    {
        return ext<object>.RemoveFromArrByIndex(objArr, index);
    }
    #endregion===================删除数组里某个下标的内容返回一个新的删除之后的数组===================

    #region============================文件IO操作============================
    #region==========================基本操作==========================

    /// <summary>
    /// 读取一个二进制文件
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static byte[] getBytesFromFile(string path)
    {
        return System.IO.File.Exists(path) ? System.IO.File.ReadAllBytes(path) : null;
    }
    /// <summary>
    /// 创建文件并写入字节
    /// </summary>
    /// <param name="path"></param>
    /// <param name="bytes"></param>
    public static void writeBytesToFile(string path, byte[] bytes)
    {
        if (bytes == null)
        {
            return;
        }
        System.IO.FileInfo file = new System.IO.FileInfo(path);

        System.IO.FileStream wf = null;
        if (file.Exists == false)
        {
            wf = file.Create();
        }
        else
        {
            wf = file.Open(System.IO.FileMode.Create,
                System.IO.FileAccess.Write, System.IO.FileShare.None);
        }
        wf.Write(bytes, 0, bytes.Length);
        wf.Close();
        wf.Dispose();
    }



    public static string readUTFFile(string path)
    {
        if (path == null || path.Length <= 0)
        {
            return null;
        }
        string retStr = null;
        byte [] btyes = getBytesFromFile(path);
        if (btyes == null)
        {
            if (path.ToLowerInvariant().EndsWith(".bin"))
            {
                int lastPitPos = path.LastIndexOfAny(new char[] { '.' });
                if (lastPitPos > 0)
                {
                    path = path.Substring(0, lastPitPos) + ".txt";
                }
                btyes = getBytesFromFile(path);
            }
            else if (path.ToLowerInvariant().EndsWith(".txt"))
            {
                int lastPitPos = path.LastIndexOfAny(new char[] { '.' });
                if (lastPitPos > 0)
                {
                    path = path.Substring(0, lastPitPos) + ".bin";
                }
                btyes = getBytesFromFile(path);
            }
            else
            {
                return null;
            }
        }
        if (btyes == null)
        {
            return null;
        }

        if (path.ToLowerInvariant().EndsWith(".bin"))
        {
            for (int i = 0; i < btyes.Length; i++)
            {
                btyes[i] = (byte)((uint)btyes[i] - (uint)binkey);
            }
        }
        retStr = System.Text.Encoding.UTF8.GetString(btyes);
        return retStr;
    }

    #endregion==========================基本操作==========================
    public static string ByteArrToStr(byte[] btArr)
    {
        Debug.LogError(btArr.Length);
        return System.Text.Encoding.Default.GetString(btArr);
    }


    public static sbyte[] ByteArrToSByteArr(byte[] btArr)
    {
        sbyte[] sbyteArray = Array.ConvertAll<byte, sbyte>(btArr, (b => (sbyte)b));
        return sbyteArray;
    }


    #region============================数学============================
    /*!
  *	\fn	float clamp ( float v, float lower, float upper)
  *	\brief  clamps a value between a lower and an upper bound
  * \param v: value
  * \param lower lower bound of the value
  * \param upper upper bound of the value
  * \return the clamped value
  */

    public static float clamp(float v, float lower, float upper)
    {
        return v > upper ? upper : v < lower ? lower : v;
    }

    public static Vector3 xz(Vector3 v)
    {
        return new Vector3(v.x, 0, v.z);
    }

    /*!
*	\fn	Vector3 lerp (Vector3 from,Vector3 to,float fac)
*	\brief 3d版归0到1插值
* \param from 起始点
* \param to 结束点
* \return 插值点
*/

    public static Vector3 lerp(Vector3 from, Vector3 to, float fac)
    {
        return from + (to - from) * fac;
    }

    public static Vector3 getPerpendicular(Vector3 v, Vector3 n)
    {
        return v - Vector3.Project(v, n);
    }

    #endregion============================数学============================

    #region ===============字符串==========================
    /*!
    *	\fn	int split_string (string s, List<string> ls,Char[] seps,Char comment)
    *	\brief split a string and push it's splits to an string list,remove space split 
     * and comment string
    * \param s the source string
    * \param ls the string output list
    * \param seps separaters
    * \param comment comment string which will be removed although it is not empty string
    * \return list count
    */
    public static int split_string(string s, List<string> ls, Char[] seps, Char comment)
    {
        ls.Clear();
        string[] splits = s.Split(seps, StringSplitOptions.RemoveEmptyEntries);
        foreach (string ws in splits)
        {
            if (ws.Length <= 0)
            {
                continue;
            }
            if (comment == ws[0])
            {
                continue;
            }
            string s2 = ws.Trim();
            if (s2.Length > 0 && comment != s2[0])
            {
                ls.Add(s2);
            }
        }
        return ls.Count;
    }

    /*!
     *	\fn	int split_string (string s, List<string> ls, Char[] seps)
     *	\brief split a string and push it's splits to an string list,remove space split 
      * 
     * \param s the source string
     * \param ls the string output list
     * \param seps separaters
     * \return list count
     */
    public static int split_string(string s, List<string> ls, params Char[] seps)
    {
        ls.Clear();
        string[] splits = s.Split(seps, StringSplitOptions.RemoveEmptyEntries);
        foreach (string ws in splits)
        {
            if (ws.Length <= 0)
            {
                continue;
            }
            string s2 = ws.Trim();
            if (s2.Length > 0)
            {
                ls.Add(s2);
            }
        }
        return ls.Count;
    }
    #endregion ===============字符串==========================

    #endregion============================相关函数功能============================

    #region GameObject相关
    /// <summary>
    /// 获得gameobject的完整路径
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="root"></param>
    /// <returns></returns>
    public static string getGameObjectPath(GameObject obj, GameObject root)
    {
        Transform tr = obj.transform;
        Transform pt = (null == root) ? null : root.transform;
        string path = "/" + obj.name;
        while (null != tr.parent && tr.parent != pt)
        {
            tr = tr.parent;
            path = "/" + tr.name + path;
        }
        return path;
    }

    /// <summary>
    /// 获得gameobject的全局scale
    /// </summary>
    /// <param name="t"></param>
    /// <returns></returns>
    public static Vector3 getTotalScale(Transform t)
    {
        if (null == t)
        {
            return Vector3.one;
        }
        Vector3 scale = t.localScale;

        while (null != t.parent)
        {
            t = t.parent;
            scale = Vector3.Scale(scale, t.localScale);
        }

        return scale;
    }

    /// <summary>
    /// 设置GameObject和子GameObject的layer值
    /// </summary>
    /// <param name="go"></param>
    /// <param name="newLayer"></param>
    public static void setLayerRecursively(GameObject go, int newLayer)
    {
        if (!go)
            return;
        Queue<Transform> queue = new Queue<Transform>();
        queue.Enqueue(go.transform);
        do
        {
            Transform t = queue.Dequeue();
            t.gameObject.layer = newLayer;
            foreach (Transform trans in t)
            {
                queue.Enqueue(trans);
            }
        } while (queue.Count > 0);
    }
    #region 查找gameobject相关

    /// <summary>
    /// 全局查找某个子物体
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static GameObject findObjInChildAll(GameObject parent, string name)
    {
        if (!parent)
            return null;
        Queue<Transform> queue = new Queue<Transform>();
        foreach (Transform trans in parent.transform)
        {
            queue.Enqueue(trans);
        }
        while (queue.Count > 0)
        {
            Transform t = queue.Dequeue();
            if (t.name.Equals(name, StringComparison.OrdinalIgnoreCase))
            {
                return t.gameObject;
            }
            foreach (Transform trans in t)
            {
                queue.Enqueue(trans);
            }
        }
        return null;
    }

    public static GameObject findObjInChildrenNameContains(GameObject go, string str)
    {
        if (!go)
            return null;
        Queue<Transform> queue = new Queue<Transform>();
        queue.Enqueue(go.transform);
        do
        {
            Transform t = queue.Dequeue();
            if (t.name.Contains(str))
            {
                return t.gameObject;
            }
            foreach (Transform trans in t)
            {
                queue.Enqueue(trans);
            }
        } while (queue.Count > 0);
        return null;
    }

    /// <summary>
    /// 查找某个子物体
    /// </summary>
    /// <param name="go"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static GameObject findObjInChild(GameObject go, string name)
    {
        if (null == go)
        {
            return null;
        }
        Transform tm = go.transform.FindChild(name);

        return (null == tm) ? null : tm.gameObject;
    }

    /// <summary>
    /// 取得child列表
    /// </summary>
    /// <param name="root"></param>
    /// <returns></returns>
    public static List<Transform> getChildList(Transform root)
    {
        List<Transform> arrList = new List<Transform>();
        if (null != root)
        {
            int childCount = root.childCount;
            for (int j = 0; j < childCount; j++)
            {
                arrList.Add(root.GetChild(j));
            }
        }
        return arrList;
    }

    /// <summary>
    /// 立即销毁所有子物体
    /// </summary>
    /// <param name="root"></param>
    public static void clearChildList(GameObject root)
    {
        List<Transform> childList = CTools.getChildList(root.transform);
        int count = childList.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject.DestroyImmediate(childList[i].gameObject);
        }
    }

    /// <summary>
    /// 返回一个节点是否在某个父节点下
    /// </summary>
    /// <param name="node"></param>
    /// <param name="parentName"></param>
    /// <returns></returns>
    public static bool hasParent(Transform node, String parentName)
    {
        Transform ro = node;
        while (ro.parent)
        {
            if (ro.parent.name.Equals(parentName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            ro = ro.parent;
        }
        return false;
    }
    public static bool ObjIsNull(UnityEngine.Object o)
    {
        return o == null;
    }

    #endregion 查找gameobject相关

    #region 制作gameobject相关
    /// <summary>
    /// 生成一个新的gameobject
    /// </summary>
    /// <param name="pfbPath"></param>
    /// <returns></returns>
    public static GameObject makeInstance(string pfbPath)
    {
        GameObject instance = CTools.Load(pfbPath) as GameObject;
        if (!instance)
        {
            return null;
        }
        instance = GameObject.Instantiate(instance) as GameObject;
        return instance;
    }

    /// <summary>
    /// 制作gameobject实例
    /// </summary>
    /// <param name="pfbPath"></param>
    /// <param name="parent"></param>
    /// <param name="pos"></param>
    /// <param name="rot"></param>
    /// <param name="scl"></param>
    /// <returns></returns>
    public static GameObject makeInstance(string pfbPath, Transform parent,
        Vector3 pos, Quaternion rot, Vector3 scl)
    {
        GameObject instance = CTools.Load(pfbPath) as GameObject;
        if (!instance)
        {
            return null;
        }
        instance = GameObject.Instantiate(instance) as GameObject;
        instance.transform.parent = parent;
        instance.transform.localPosition = pos;
        instance.transform.localRotation = rot;
        instance.transform.localScale = scl;
        return instance;
    }

    /// <summary>
    /// 制作gameobject实例
    /// </summary>
    /// <param name="pfbPath"></param>
    /// <param name="parent"></param>
    /// <param name="pos"></param>
    /// <param name="isSetRotation0"></param>
    /// <param name="isSetScale1"></param>
    /// <returns></returns>
    public static GameObject makeInstance(string pfbPath, Transform parent, Vector3 pos, bool isSetRotation0 = true, bool isSetScale1 = true)
    {
        GameObject instance = CTools.Load(pfbPath) as GameObject;
        if (!instance)
        {
            return null;
        }
        instance = GameObject.Instantiate(instance) as GameObject;
        instance.transform.parent = parent;
        instance.transform.localPosition = pos;
        if (isSetRotation0)
        {
            instance.transform.localRotation = Quaternion.identity;
        }
        if (isSetScale1)
        {
            instance.transform.localScale = Vector3.one;
        }
        return instance;
    }
    /// <summary>
    /// 制作gameObject实例
    /// </summary>
    /// <param name="go"></param>
    /// <param name="parent"></param>
    /// <param name="pos"></param>
    /// <param name="scl"></param>
    /// <returns></returns>
    public static GameObject Instantiate(GameObject go, Transform parent,
        Vector3 pos, Vector3 scl)
    {
        if (!go)
        {
            return null;
        }
        GameObject tempGO = GameObject.Instantiate(go) as GameObject;
        tempGO.transform.parent = parent;
        tempGO.transform.localPosition = pos;
        tempGO.transform.localScale = scl;
        return tempGO;
    }

    public static Transform Attach(Transform tm, Transform parent = null, float px = 0, float py = 0, float pz = 0, float rx = 0, float ry = 0, float rz = 0, float sx = 1, float sy = 1, float sz = 1)
    {
        tm.parent = parent;
        tm.localScale = new Vector3(sx, sy, sz);
        tm.localRotation = Quaternion.Euler(rx, ry, rz);
        tm.localPosition = new Vector3(px, py, pz);
        return tm;
    }
    #endregion 制作gameobject相关
    #endregion

    #region 其他通用方法
    private static int maxId = 1;

    /// <summary>
    /// 取得一个自增的id
    /// </summary>
    /// <returns></returns>
    public static int getMaxId()
    {
        return maxId++;
    }

    public static long[] addToLongArr(long[] arr, long add)
    {
        return ext<long>.AddOrMake(arr, add);
    }

    public static long[][] addToLongArr2(long[][] longArr, long[] addLongArray)
    {
        return ext<long>.AddOrMake(longArr, addLongArray);
    }

    /// <summary>
    /// 添加一个字符串到字符串数组的最前面
    /// </summary>
    /// <param name="strArr"></param>
    /// <param name="addStr"></param>
    /// <returns></returns>
    public static string[] addToStrFrontArr(string[] strArr, string addStr)
    {
        if (strArr == null)
        {
            strArr = new string[1];
            strArr[0] = addStr;
            return strArr;
        }
        string[] tempArr = new string[strArr.Length + 1];
        System.Array.Copy(strArr, 0, tempArr, 1, strArr.Length);
        tempArr[0] = addStr;
        return tempArr;
    }

    /// <summary>
    /// 从字符串数组里删除第一个相等的字符串
    /// </summary>
    /// <param name="stringArr"></param>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string[] removeStringFromStringArr(string[] stringArr, string str)
    {
        if (stringArr == null)
        {
            return null;
        }
        for (int i = 0; i < stringArr.Length; i++)
        {
            if (stringArr[i].Equals(str))
            {
                return removeOneFromStrArr(stringArr, i);
            }
        }
        return stringArr;
    }

    /// <summary>
    /// 字符串是否为空或为"null"
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static bool isNull(string str)
    {
        return str == null || str.Length <= 0
            || (str.Length == 4 && str.Equals("null", StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// 判断字符串是否全为0-9数字
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static bool checkAllNumber(string str)
    {
        if (isNull(str))
        {
            return false;
        }
        for (int i = 0; i < str.Length; i++)
        {
            char c = str[i];
            if (c < '0' || c > '9')
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 判断字符串里是否含有汉字
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static bool checkIsHaveChinese(string str)
    {
        if (isNull(str))
        {
            return false;
        }
        for (int i = 0; i < str.Length; i++)
        {
            char c = str[i];
            if (c > 0xff)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断是否为正确的手机号码
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static bool isRightPhoneNumber(string value)
    {
        string pattern = "^[1]+[3,5,7,8]+\\d{9}";
        return Regex.IsMatch(value, pattern);
    }

    /// <summary>
    /// 将流读成字节数组
    /// </summary>
    /// <param name="stream"></param>
    /// <returns></returns>
    public static byte[] StreamToBytes(Stream stream)
    {
        byte[] bytes = new byte[stream.Length];
        stream.Read(bytes, 0, bytes.Length);
        stream.Seek(0, SeekOrigin.Begin);
        return bytes;
    }

    /// <summary>
    /// 将字节数组转成流
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static Stream BytesToStream(byte[] bytes)
    {
        Stream stream = new MemoryStream(bytes);
        return stream;
    }
    #endregion

    #region 文件操作
    /// <summary>
    /// 将一个文件里的内容全部读出来
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    public static byte[] readFileToBytes(string filePath)
    {
        return System.IO.File.ReadAllBytes(filePath);
    }


    /// <summary>
    /// 删除文件或目录
    /// </summary>
    /// <param name="filePath"></param>
    public static void deleteFile(string filePath)
    {
        if (CPrint.isPrint)
        {
            Debug.LogWarning("删除的文件或目录名=" + filePath + ",是否目录=" + System.IO.Directory.Exists(filePath)
                 + ",是否是文件=" + System.IO.File.Exists(filePath));
        }
        try
        {
            if (System.IO.Directory.Exists(filePath))
            {
                System.IO.Directory.Delete(filePath, true);
            }
            else if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
            else
            {
                string file = replaceFileNameSuffix(filePath);
                if (System.IO.File.Exists(file))
                {
                    System.IO.File.Delete(file);
                }
            }

        }
        catch (Exception e)
        {
            Debug.LogError("删除" + filePath + "异常");
            Debug.LogError(e.StackTrace);
        }
    }

    public static bool DeleteDirectory(string target_dir,
        bool isDelSelf, bool isDelSonFile, bool isDelSonDir)
    {
        if (CPrint.isPrint)
        {
            Debug.LogWarning("CTools 删除目录=" + target_dir + ",isDelSelf=" + isDelSelf + ",isDelSonFile=" + isDelSonFile + ",isDelSonDir=" + isDelSonDir);
        }
        if (!System.IO.Directory.Exists(target_dir))
        {
            return false;
        }
        try
        {
            // 类似 rd /s/q 命令
            if (isDelSonFile)
            {
                string[] files = System.IO.Directory.GetFiles(target_dir);
                if (files != null)
                {
                    for (int i = 0; i < files.Length; i++)
                    {
                        System.IO.File.SetAttributes(files[i], System.IO.FileAttributes.Normal);
                        System.IO.File.Delete(files[i]);
                    }
                }
            }
            if (isDelSonDir)
            {
                string[] dirs = System.IO.Directory.GetDirectories(target_dir);
                if (dirs != null)
                {
                    for (int i = 0; i < dirs.Length; i++)
                    {
                        DeleteDirectory(dirs[i], true, true, true);
                    }
                }
            }
            if (isDelSelf)
            {
                System.IO.Directory.Delete(target_dir, true);
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
    /// <summary>
    /// 查找文件
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    public static bool findFile(string filePath)
    {
        if (System.IO.File.Exists(filePath))
        {
            return true;
        }
        string file = replaceFileNameSuffix(filePath);
        if (System.IO.File.Exists(file))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 替换掉后缀
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    public static string replaceFileNameSuffix(string filePath)
    {
        StringBuilder sb = new StringBuilder();
        string file = null;
        if (filePath.EndsWith(".txt"))
        {
            file = sb.Append(filePath.Substring(0, filePath.Length - 4))
                .Append(".bin").ToString(0, sb.Length);
        }
        else if (filePath.EndsWith(".bin"))
        {
            file = sb.Append(filePath.Substring(0,
                filePath.Length - 4)).Append(".txt").ToString(0, sb.Length);
        }
        else if (filePath.EndsWith(".png"))
        {
            file = sb.Append(filePath.Substring(0, filePath.Length - 4)).Append(".gf").ToString(0, sb.Length);
        }
        else if (filePath.EndsWith(".gf"))
        {
            file = sb.Append(filePath.Substring(0, filePath.Length - 3)).Append(".png").ToString(0, sb.Length);
        }
        else if (filePath.EndsWith(".jpg"))
        {
            file = sb.Append(filePath.Substring(0, filePath.Length - 4)).Append(".jp").ToString(0, sb.Length);
        }
        else if (filePath.EndsWith(".jp"))
        {
            file = sb.Append(filePath.Substring(0, filePath.Length - 3)).Append(".jpg").ToString(0, sb.Length);
        }
        else if (filePath.EndsWith(".gif"))
        {
            file = sb.Append(filePath.Substring(0, filePath.Length - 4)).Append(".fig").ToString(0, sb.Length);
        }
        else if (filePath.EndsWith(".fig"))
        {
            file = sb.Append(filePath.Substring(0, filePath.Length - 4)).Append(".gif").ToString(0, sb.Length);
        }
        else if (filePath.EndsWith(".mp3"))
        {
            file = sb.Append(filePath.Substring(0, filePath.Length - 4)).Append(".m3").ToString(0, sb.Length);
        }
        else if (filePath.EndsWith(".m3"))
        {
            file = sb.Append(filePath.Substring(0, filePath.Length - 3)).Append(".mp3").ToString(0, sb.Length);
        }
        else if (filePath.EndsWith(".mp4"))
        {
            file = sb.Append(filePath.Substring(0, filePath.Length - 4)).Append(".m4").ToString(0, sb.Length);
        }
        else if (filePath.EndsWith(".m4"))
        {
            file = sb.Append(filePath.Substring(0, filePath.Length - 3)).Append(".mp4").ToString(0, sb.Length);
        }
        return file;
    }

    #endregion 文件操作

    #region 写入文件

    /// <summary>
    /// 确保文件夹存在，此函数无任何返回值
    /// 
    /// @param path 要写入的文件名
    /// </summary>
    public static void EnsureFolders(string path)
    {
        try
        {
            if (System.IO.Directory.Exists(path))
            {
                return;
            }
            if (CPrint.isPrint)
            {
                Debug.Log(TAG + "将创建目录 " + path);
            }
            path = path.Replace('\\', '/');
            string[] folders = path.Split(new char[] { '/' });
            for (int i = 0; i < folders.Length - 1; i++)
            {
                string fd = folders[i];
                if (i > 0)
                {
                    for (int j = i - 1; j >= 0; j--)
                    {
                        fd = folders[j] + '/' + fd;
                    }
                }
                if (fd == string.Empty)
                {
                    continue;
                }
                if (!System.IO.Directory.Exists(fd))
                {
                    System.IO.Directory.CreateDirectory(fd);
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// 将字节写入文件
    /// 
    /// param key保存的文件全名
    /// </summary>
    public static void writeFileFromBytes(byte[] bytes,
        string filePath)
    {
        if (bytes == null || bytes.Length <= 0)
        {
            return;
        }
        EnsureFolders(filePath);
        System.IO.File.WriteAllBytes(filePath, bytes);
    }
    /// <summary>
    /// 从一个字符串将写一个文件里
    /// </summary>
    /// <param name="str"></param>
    /// <param name="filePath"></param>
    public static void writeFileFromString(string str, string filePath)
    {
        if (str == null || str.Length <= 0)
        {
            return;
        }
        EnsureFolders(filePath);
        System.IO.File.WriteAllText(filePath, str);
    }

    /// <summary>
    /// 从一个文件向另外一个文件倒一份
    /// </summary>
    /// <param name="str"></param>
    /// <param name="filePath"></param>
    public static void writeFileFromOtherFile(string srcFilePath, string outFilePath)
    {
        EnsureFolders(outFilePath);
        System.IO.File.Copy(srcFilePath, outFilePath,true);
    }
    #endregion

    #region===================系统时间和日期相关===================
    #region===================获得系统时间===================
    #region====================取得时间戳====================
    /// <summary>
    /// 获得本地时间
    /// </summary>
    /// <returns></returns>
    public static long GetTime_Local()
    {
        return System.DateTime.Now.Ticks / 10000;
    }

    public static string NowFormatStr()
    {
        return System.DateTime.Now.ToString("yyyy年MM月dd日HH:mm:ss:ffff");
    }


    /// <summary>
    /// 取得当前UTC时间戳
    /// </summary>
    /// <returns></returns>
    public static long getUTCTime()
    {
        return System.DateTime.UtcNow.Ticks / 10000;
    }
    #endregion====================取得时间戳====================
    #endregion===================获得系统时间===================

    #region===================时间计算和格式转换===================
    #region ==============计算出两个时间相差的TimeSpan值(有误差问题)==============
    //// 计算出两个时间相差的TimeSpan值
    public static TimeSpan GetTimeSpan(System.DateTime start, System.DateTime end)
    {
        TimeSpan tsStart = new TimeSpan(start.Ticks);
        TimeSpan tsEnd = new TimeSpan(end.Ticks);

        TimeSpan ts = tsEnd.Subtract(tsStart);

        return ts;
    }
    #endregion ==============计算出两个时间相差的TimeSpan值(有误差问题)==============

    #region ==============以天，小时，分钟，秒的形式计算出两个相差时间==============
    /// <summary>
    /// 传入两个时间计算出其相差时间
    /// </summary>
    /// <param name="ts">计算出来的插值</param>
    /// <param name="showType"></param>
    /// <returns>以天，小时，分钟，秒的形式</returns>
    public static string GetTimeSpanStr(TimeSpan ts, int showType)
    {
        string showStr = string.Empty;
        int days = ts.Days;
        int hours = ts.Hours;
        int minutes = ts.Minutes;
        int seconds = ts.Seconds;
        if (showType == 0)
        {
            if (days > 0)
            {
                showStr = string.Format("{0:D2}天{1:D2}:{2:D2}:{3:D2}", days, hours, minutes, seconds);
            }
            else if (hours > 0)
            {
                showStr = string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutes, seconds);
            }
            else if (minutes > 0)
            {
                showStr = string.Format("{0:D2}:{1:D2}", minutes, seconds);
            }
            else if (seconds > 0)
            {
                showStr = string.Format("{0:D2}:{1:D2}", minutes, seconds);
            }
            else if (ts.Ticks > 0)
            {
                showStr = string.Format("{0:D2}:{1:D2}", minutes, 1);
            }
        }
        else if (showType == 1)
        {
            if (days > 0)
            {
                showStr = string.Format("{0:D2}天{1:D2}时{2:D2}分{3:D2}秒", days, hours, minutes, seconds);
            }
            else if (hours > 0)
            {
                showStr = string.Format("{0:D2}时{1:D2}分{2:D2}秒", hours, minutes, seconds);
            }
            else if (minutes > 0)
            {
                showStr = string.Format("{0:D2}分{1:D2}秒", minutes, seconds);
            }
            else if (seconds > 0)
            {
                showStr = string.Format("{0:D2}秒", seconds);
            }
            else if (ts.Ticks > 0)
            {
                showStr = string.Format("{0:D2}秒", 1);
            }
        }
        else if (showType == -1)
        {
            showStr = string.Format("{0:D2}天{1:D2}时{2:D2}分{3:D2}秒", days, hours, minutes, seconds);
        }
        else if (showType == -2)
        {
            showStr = string.Format("{0:D2}:{1:D2}:{2:D2}", hours + days * 24, minutes, seconds);
        }
        return showStr;
    }

    public static long getTimeFromString(string time)
    {
        int[] arr = splitStrToIntArr(time, ":");
        long sec = 0;
        if (arr != null && arr.Length == 3)
        {
            sec = arr[0] * 3600 + arr[1] * 60 + arr[2];
        }
        return sec;
    }
    #endregion ==============以天，小时，分钟，秒的形式计算出两个相差时间==============

    #region ==============计算出两个时间的相差==============
    /// <summary>
    /// 计算出两个时间的相差
    /// </summary>
    /// <param name="start"></param>
    /// <param name="end"></param>
    /// <returns></returns>
    public static string GetTimeStrFormat(DateTime start, DateTime end)
    {
        TimeSpan span = end - start;
        if (span.TotalDays > 60)
        {
            return start.ToShortDateString();
        }
        else
        {
            if (span.TotalDays > 30)
            {
                return "1个月前";
            }
            else
            {
                if (span.TotalDays > 14)
                {
                    return "2周前";
                }
                else
                {
                    if (span.TotalDays > 7)
                    {
                        return "1周前";
                    }
                    else
                    {
                        if (span.TotalDays > 1)
                        {
                            return ((int)Math.Floor(span.TotalDays)) + "天前";
                        }
                        else
                        {
                            if (span.TotalHours > 1)
                            {
                                return ((int)Math.Floor(span.TotalHours)) + "小时前";
                            }
                            else
                            {
                                if (span.TotalMinutes > 1)
                                {
                                    return ((int)Math.Floor(span.TotalMinutes)) + "分钟前";
                                }
                                else if (span.TotalSeconds >= 1)
                                {
                                    return "刚刚";
                                }
                                return "刚刚";
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion ==============计算出两个时间的相差==============

    #region ==============创建一个"某时间多少小时"的字符串==============
    /// <summary>
    /// 创建一个"某时间多少小时"的字符串
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string getTimeStr2(long time, bool isTwoDay = false)
    {
        if (time <= 0)
        {
            return string.Empty;
        }
        int day = (int)(time / 1000 / 60 / 60) / 24;
        if (isTwoDay && day > 1)
        {
            return "1天前";
        }
        if (day > 0)
        {
            return day + "天前";
        }
        int hour = (int)(time / 1000 / 60 / 60);
        if (hour > 0)
        {
            return hour + "小时前";
        }
        int min = (int)(time / 1000 / 60);
        if (min > 0)
        {
            return min + "分钟前";
        }
        int sec = (int)(time / 1000);
        if (sec > 0)
        {
            return sec + "秒前";
        }
        return string.Empty;
    }
    
    /// <summary>
    /// 创建一个"某时间多少小时"的字符串
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string getTimeStr9(long time)
    {
        if (time <= 0)
        {
            return string.Empty;
        }
        int day = (int)(time / 1000 / 60 / 60) / 24;
        if (day > 0)
        {
            return day + "天后";
        }
        int hour = (int)(time / 1000 / 60 / 60);
        if (hour > 0)
        {
            return hour + "小时后";
        }
        int min = (int)(time / 1000 / 60);
        if (min > 0)
        {
            return min + "分钟后";
        }
        int sec = (int)(time / 1000);
        if (sec > 0)
        {
            return sec + "秒后";
        }
        return string.Empty;
    }
    #endregion ==============创建一个"某时间多少小时"的字符串==============

    #region ==============创建一个显示格式为85天21小时40小时==============
    /// <summary>
    /// 创建一个显示格式为85天21小时40小时
    /// </summary>
    /// <param name="time"></param>
    /// <param name="showType">显示方法</param>
    /// <returns></returns>
    public static string getTimeStr3(long time)
    {
        return getTimeStr3(time, 3);
    }

    /// <summary>
    /// 创建一个显示格式为85天21小时40小时
    /// </summary>
    /// <param name="time"></param>
    /// <param name="showType">显示方法</param>
    /// <returns></returns>
    public static string getTimeStr3(long time, int showType)
    {
        if (time <= 0)
        {
            return string.Empty;
        }

        string show = string.Empty;	//需要显示类型

        //秒数
        int sec = (int)((time / 1000) % 60);
        int min = (int)((time / 1000 / 60) % 60);
        int hour = (int)((time / 1000 / 60 / 60) % 24);
        int day = (int)(time / 1000 / 60 / 60 / 24);

        if (day > 0)
        {
            show = day + "天";
        }
        if (showType <= 0)
        {
            return show;
        }
        if (hour > 0)
        {
            show = show + hour + "时";
            if (showType == 4 && day > 0)
            {
                return show;
            }
        }
        if (showType <= 1)
        {
            return show;
        }
        if (min > 0)
        {
            show = show + min + "分";
        }
        if (showType <= 2 || showType == 4)
        {
            return show;
        }
        if (sec > 0)
        {
            show = show + sec + "秒";
        }
        else if (show.Equals(string.Empty))
        {
            show = "1秒";
        }

        return show;
    }
    #endregion ==============创建一个显示格式为85天21小时40小时==============

    #region ==============创建一个显示格式00:00:00==============
    /// <summary>
    /// 创建一个显示格式00:00:00
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string getTimeStr4(long time)
    {
        if (time <= 0)
        {
            return string.Empty;
        }

        string show = string.Empty;	//需要显示类型

        //秒数
        int sec = (int)((time / 1000) % 60);
        int min = (int)((time / 1000 / 60) % 60);
        int hour = (int)((time / 1000 / 60 / 60) % 24);
        int day = (int)(time / 1000 / 60 / 60 / 24);
        show = string.Format("{0:D2}:{1:D2}:{2:D2}", hour + day * 24, min, sec);
        return show;
    }
    #endregion ==============创建一个显示格式00:00:00==============

    #region ==============创建一个显示格式00:00==============
    /// <summary>
    /// 创建一个显示格式00:00
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string getTimeStr7(long time)
    {
        if (time <= 0)
        {
            return string.Empty;
        }

        string show = string.Empty;	//需要显示类型

        int min = (int)((time / 1000 / 60) % 60);
        int hour = (int)((time / 1000 / 60 / 60) % 24);
        show = string.Format("{0:D2}:{1:D2}", hour, min);
        return show;
    }
    #endregion ==============创建一个显示格式00:00==============

    #region ==============创建一个显示格式00:00格式,分钟和秒数小于10的前面自动补0==============
    /// <summary>
    /// 创建一个显示格式00:00格式,分钟和秒数小于10的前面自动补0
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string getTimeStr6(long time)
    {
        if (time <= 0)
        {
            return string.Empty;
        }

        string show = string.Empty;	//需要显示类型

        //秒数
        int sec = (int)((time / 1000) % 60);
        int min = (int)((time / 1000 / 60) % 60);

        show = string.Format("{0:D2}:{1:D2}", min, sec);
        return show;
    }
    #endregion ==============创建一个显示格式00:00格式,分钟和秒数小于10的前面自动补0==============

    #region ==============根据总秒数得到显示格式00:00:00==============
    /// <summary>
    /// 根据总秒数得到显示格式
    /// </summary>
    /// <param name="seconds">总秒数</param>
    /// <returns></returns>
    public static string formatTime(int seconds)
    {
        if (seconds <= 0)
        {
            return "00:00:00";
        }
        int second = seconds % 60;
        int minute = (seconds / 60) % 60;
        int hour = (seconds / 60) / 60;
        int day = hour / 24;
        if (day > 0)
        {
            if ((hour % 24) > 0)
            {
                day++;
            }
            return day + "天";
        }

        return String.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
    }
    #endregion ==============根据总秒数得到显示格式00:00:00==============

    /// <summary>
    /// java时间转为UNITY时间并格式化
    /// </summary>
    /// <param name="time"></param>
    /// <param name="formatStr"></param>
    /// <returns></returns>
    public static string JaveTimeToFormat(long time, string formatStr)
    {
        long realTime = JavaTimeToUnityTime(time);
        DateTime dt = new DateTime(realTime * 10000);
        return dt.ToString(formatStr);
    }

    /// <summary>
    /// UNITY时间格式化
    /// </summary>
    /// <param name="time"></param>
    /// <param name="formatStr"></param>
    /// <returns></returns>
    public static string UnityTimeToFormat(long time, string formatStr)
    {
        DateTime dt = new DateTime(time * 10000);
        return dt.ToString(formatStr);
    }

    /// <summary>
    /// 获得当前时间
    /// </summary>
    /// <param name="time"></param>
    /// <param name="formatStr"></param>
    /// <returns></returns>
    public static string getCurrentDateTimeStr()
    {
        return UnityTimeToFormat(DateTime.Now.Ticks / 10000, "yyyy-MM-dd HH:mm:ss.fff");
    }

    /// <summary>
    /// 获得一个时间点
    /// </summary>
    /// <param name="time"></param>
    /// <param name="formatStr"></param>
    /// <returns></returns>
    public static DateTime getDateTimeByLongTime(long time)
    {
        DateTime dt = new DateTime(time * 10000);
        return dt;
    }
    /// <summary>
    /// 返回时间戳
    /// </summary>
    /// <param name="iTime"></param>
    /// <returns></returns>
    public static DateTime GetNoralTime(long iTime)
    {
        //1970年这个月，时间是8：00开始
        DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        TimeSpan toNow = new TimeSpan(iTime * 10000000);
        DateTime resultTime = start.Add(toNow);
        return resultTime;
    }
    /// <summary>
    /// java时间转U3D
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static long JavaTimeToUnityTime(long time)
    {
        DateTime dt = new DateTime(1970, 1, 1);
        dt = dt.AddMilliseconds(time + 28800000); //默認時區：東八區

        long st = dt.Ticks / 10000;
        return st;
    }
    /// <summary>
    /// UnityTime 转JavaTime
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static long UnityTimeToJavaTime(long time)
    {
        DateTime dt = new DateTime(1970, 1, 1);
        dt = dt.AddMilliseconds(28800000);
        time -= dt.Ticks / 10000; //默認時區：東八區
        return time;
    }
    /// <summary>
    /// UnityDateTime转JavaTime
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static long UnityTimeToJavaTime_DT(DateTime dt)
    {
        return UnityTimeToJavaTime(dt.Ticks / 10000);
    }
    /// <summary>
    /// UTCTime转换java时间戳
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static long UnityUTCTimeToJavaTime(long time)
    {
        DateTime dt = new DateTime(1970, 1, 1);
        time -= dt.Ticks / 10000;

        return time;
    }
    /// <summary>
    /// 转换Unity时间戳为java的时间戳
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    public static long UnityUTCTimeToJavaTime_DT(DateTime dt)
    {
        return UnityUTCTimeToJavaTime(dt.Ticks / 10000);
    }
    /// <summary>
    /// 将本地的时间字符串转为DateTime
    /// </summary>
    /// <param name="dateStr"></param>
    /// <returns></returns>
    public static DateTime getDateTimeByStr(string dateStr)
    {
        DateTime dt = DateTime.Parse(dateStr);
        return dt;
    }

    /// <summary>
    /// 将一个时间点转成一个本地时间的秒数
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static long ConvertDateTime2Long(DateTime time)
    {
        DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        long t = (long)(time - start).TotalSeconds;
        return t;
    }

    /// <summary>
    /// 读取c#时间转换
    /// </summary>
    /// <param name="d"></param>
    /// <returns></returns>
    public static DateTime ConvertIntDateTime(long d)
    {
        DateTime time = System.DateTime.MinValue;
        time = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddSeconds(d);
        return time;
    }

    /// <summary>
    /// 得到今天的某个时间点
    /// </summary>
    /// <param name="curDT"></param>
    /// <param name="hour"></param>
    /// <param name="minute"></param>
    /// <param name="second"></param>
    /// <returns></returns>
    public static long GetTime_TodaySomeTime(DateTime curDT, int hour = 0, int minute = 0, int second = 0)
    {
        return new DateTime(curDT.Year, curDT.Month, curDT.Day, hour, minute, second).Ticks / 10000;
    }

    /// <summary>
    /// 得到周几的24点时间点
    /// </summary>
    /// <param name="curDT"></param>
    /// <param name="num_DayOfWeek"></param>
    /// <returns></returns>
    public static long GetTime_DayOfNextWeek24Point(DateTime curDT, int num_DayOfWeek)
    {
        DateTime startDatatime = new DateTime(curDT.Year, curDT.Month, curDT.Day, 0, 0, 0);
        int todayWeek = (int)(curDT.DayOfWeek) + 1;
        int passDay = 0;
        if (todayWeek <= num_DayOfWeek)
        {
            passDay = num_DayOfWeek - todayWeek;
        }
        else
        {
            passDay = 7 + num_DayOfWeek - todayWeek;
        }
        return startDatatime.Ticks / 10000 + passDay * 3600000 * 24;
    }
    /// <summary>
    /// 根据系统时间获取是周几
    /// </summary>
    /// <param name="curDT"></param>
    /// <returns></returns>
    public static int GetDayOfWeek(DateTime curDT)
    {
        int todayWeek = (int)(curDT.DayOfWeek) + 1;
        return todayWeek;
    }

    /// <summary>
    /// 得到周几的零点时间
    /// </summary>
    /// <param name="curDT"></param>
    /// <param name="num_DayOfWeek"></param>
    /// <returns></returns>
    public static long GetTime_DayOfNextWeekZeroPoint(DateTime curDT, int num_DayOfWeek)
    {
        DateTime startDatatime = new DateTime(curDT.Year, curDT.Month, curDT.Day, 0, 0, 0);
        int todayWeek = (int)(curDT.DayOfWeek) + 1;
        int passDay = 0;
        if (todayWeek < num_DayOfWeek)
        {
            passDay = num_DayOfWeek - todayWeek;
        }
        else
        {
            passDay = 7 + num_DayOfWeek - todayWeek;
        }
        return startDatatime.Ticks / 10000 + passDay * 3600000 * 24;
    }

    #region===================根据数值查找数组里的下标===================

    public static int getIndexByByte(byte[] numArr, int num)
    {
        return ext<byte>.IndexByValue(numArr,(byte)num);
    }
    public static int getIndexByByte2(byte[][] numArr, int arrayIndex, int num)
    {
        return ext<byte>.IndexByValue(numArr, arrayIndex, (byte)num);
    }
    public static int getIndexByInt(int[] numArr, int num)
    {
        return ext<int>.IndexByValue(numArr, num);
    }
    public static int getIndexByInt2(int[][] numArr, int arrayIndex, int num)
    {
        return ext<int>.IndexByValue(numArr, arrayIndex, num);
    }
    public static int getIndexByShort(short[] numArr, int num)
    {
        return ext<short>.IndexByValue(numArr,(short)num);
    }
    public static int getIndexByShort2(short[][] numArr, int arrayIndex, int num)
    {
        return ext<short>.IndexByValue(numArr,arrayIndex,(short)num);
    }

    public static int getIndexByString(string[] numArr, string str)
    {
        return ext<string>.IndexByValue(numArr, str);
    }
    public static int getIndexByString2(string[][] source, int arrayIndex, string str)
    {
        return ext<string>.IndexByValue(source, arrayIndex, str);
    }

    public static bool intArrContain(string[] arr,string findString)
    {
        return ext<string>.IndexByValue(arr, findString) >= 0;
    }
    #endregion===================根据数值查找数组里的下标===================

    #endregion===================系统时间和日期相关===================

    #region===================大小计算===================
    /// <summary>
    /// 根据传入字节数，返回格式化后的大小
    /// </summary>
    /// <param name="size"></param>
    /// <returns></returns>
    public static string getSizeStr(long size)
    {
        float unitK = 0;//单位k
        float unitM = 0;//单位M
        string showStr = string.Empty;
        if (size >= 1024 * 1024)
        {
            unitM = size * 1.0f / (1024 * 1024);
            showStr = string.Format("{0:0.0#}", unitM) + "M";
        }
        else if (size >= 1024)
        {                                             // >1K小于1M
            unitK = size * 1.0f / 1024;
            showStr = string.Format("{0:0.#}", unitK) + "K";
        }
        else
        {
            showStr = size + "字节";
        }
        return showStr;
    }
    #endregion===================大小计算===================


    #region===================数组排序===================
    /// <summary>
    /// 对一个整数数组排序
    /// </summary>
    /// <param name="arr"></param>
    /// <param name="orderName"></param>
    public static int[] sortInt(int[] arr, int orderType)
    {
	    if(arr == null)
		    return null;
	    if(orderType == 0)	//升序
		    System.Array.Sort(arr);
	    else	//降序
		    System.Array.Sort(arr,delegate(int a,int b){return b-a;});
	    return arr;
    }
    #endregion===================数组排序===================
    /// <summary>
    /// 根据传入的str2[][]返回一个int2[][]
    /// </summary>
    /// <param name="arr_str"></param>
    /// <returns></returns>
    public static int[][] str2ToNum2(string[][] arr_str)
    {
        int[][] arr_num = null;

        if (arr_str != null)
        {
            for (int i = 0; i < arr_str.Length; i++)
            {
                int[] addArr = null;
                for (int j = 0; j < arr_str[i].Length; j++)
                {
                    int t_num = CTools.str2int(arr_str[i][j]);
                    addArr = CTools.addToIntArr(addArr, t_num);
                }
                arr_num = CTools.addToIntArr2(arr_num, addArr);
            }
        }
        return arr_num;

    }
    /// <summary>
    /// 转换数值的显示规范 (1,000,000 => 100万)
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string TranslateValueToStr(long value)
    {
        string str = string.Empty;
        long isEight = value / 100000;
        if (isEight <= 0)
        {
            str = value.ToString();
        }
        else
        {
            long bValue = isEight / 10000;
            if (bValue > 0)
            {
                str = value / 100000000 + "亿";
            }
            else
            {
                isEight = value / 10000;
                str = isEight + "万";
            }
        }
        return str;
    }


    public static string TranslateValueToStr02(long value)
    {
        string str = string.Empty;
        long isEight = value / 100000;
        if (isEight <= 0)
        {
            str = value.ToString();
        }
        else
        {
            isEight = value / 10000;
            str = isEight + "W";
        }
        return str;
    }


    public static string TranslateValueToStr03(long value)
    {
        string str = string.Empty;
        long isEight = value / 10000;
        if (isEight <= 0)
        {
            str = value.ToString();
        }
        else
        {
            isEight = value / 10000;
            str = isEight + "w";
        }
        return str;
    }

    public static string TranslateValueToStr04(long value)
    {
        string str = string.Empty;
        long isEight = value / 10000;
        if (isEight <= 0)
        {
            str = "0w";
        }
        else
        {
            isEight = value / 10000;
            str = isEight + "w";
        }
        return str;
    }

    public static string TranslateValueToStr05(long value)
    {
        string str = string.Empty;
        long isEight = value / 100000;
        if (isEight <= 0)
        {
            str = value.ToString();
        }
        else
        {
            isEight = value / 10000;
            str = isEight + "万";
        }
        return str;
    }

    public static string TranslateValueToStr06(long value)
    {
        string str = string.Empty;
        long isEight = value / 100000;
        if (isEight <= 0)
        {
            str = value.ToString();
        }
        else
        {
            isEight = value / 10000;
            str = isEight + "W";
        }
        return str;
    }

    public static string TranslateValueToCoinStr(long value)
    {
        string str = "0";
        if (value!=0)
        {
            str = string.Format("{0:N0}", value);
        }
        return str.Replace('.',',');
    }

    public static int GetNumberLength(long intNum)
    { 
        string s = intNum.ToString();
        return s.Length;
    }

    /// <summary>
    /// 不足长度，向前补位
    /// </summary>
    /// <returns></returns>
    public static string addPrefix(int value, string pre, int length)
    {
        string str = string.Empty;
        int cur_length = (value + string.Empty).Length;
        for (int i = 0; i < length - cur_length; i++)
        {
            str = str + pre;
        }
        str += value;
        return str;
    }

    /// <summary>
    /// 求当前月中有几周 :再加上上一个月最后日期到此月的第一天的天数，除以7。。。应该大于7
    /// 如果大于7，那么除以7余几判断
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    public static int GetWeekCountByDays(DateTime date)
    {
        int count = 0;  //周数
        int year = date.Year;  //获取年份

        int month = date.Month; //获取月份
        int days = DateTime.DaysInMonth(year, month); //获得此月总天数
        DateTime firstDateTime = new DateTime(year, month, 1);
        DayOfWeek dayOfWeek = firstDateTime.DayOfWeek;
        if (dayOfWeek != DayOfWeek.Sunday)
        {
            days += (int)dayOfWeek;
        }
        count = days % 7 == 0 ? days / 7 : days / 7 + 1;
        return count;
    }

    #region===================判断字符串===================
    /// <summary>
    /// 判断某字符串是否全为数字
    /// </summary>
    /// <param name="str">要判断的字符串</param>
    /// <returns></returns>
    public static bool IsNum(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return false;
        }
        char[] chArr = str.ToCharArray();
        for (int i = 0; i < chArr.Length; i++)
        {
            char c = chArr[i];
            if (!Char.IsNumber(c))
            {
                return false;
            }
        }        
        return true;
    }
    #endregion===================判断字符串===================

    #endregion

    #region  全局GamebObject节点名称
    /// <summary>
    /// 取得全局节点名
    /// </summary>
    /// <param name="tm"></param>
    /// <returns></returns>
    public static string getFullpathScene(Transform tm)
    {
        List<string> list = new List<string>();
        list.Add(tm.name);
        while (null != tm.parent)
        {
            tm = tm.parent;
            list.Add(tm.name);
        }
        list.Reverse();
        string fullStr = string.Empty;
        foreach (var item in list)
        {
            fullStr = fullStr + "/" + item;
        }
        return fullStr;
    }
    #endregion

    #region================资源路径================

    public static string ExtractResourcePath(string assetDatabasePath)
    {
        int i = assetDatabasePath.IndexOf("/Resources/", StringComparison.OrdinalIgnoreCase);
        if (i >= 0)
        {
            int j = assetDatabasePath.LastIndexOf('.');
            if (j >= 0)
            {
                return assetDatabasePath.Substring(i + 11, j - i - 11);
            }
        }
        return null;
    }

    /// <summary>
    /// LoadFromUnityRes :-)
    /// </summary>
    public static UnityEngine.Object Load(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            if (CPrint.isPrint) { Debug.LogError(TAG + "Load() path = null"); }
            return null;
        }
        UnityEngine.Object ret;
        if (BundleResManage.IsByBundleLoad(path))
        {
            // bundle加载
            BundleResManage.LoadDependencies(path);
            ret = BundleResManage.Load(path);
            BundleResManage.PrintBundles();
        }
        else
        {
            //非Bundle加载
            ret = Resources.Load(path);
        }
        return ret;
    }
    #endregion================资源路径================

    #region 统一

    /// <summary>
    /// 删除一个gameobject的所有子物体
    /// </summary>
    /// <param name="value"></param>
    /// <param name="name"></param>
    public static void DestroyChild(Transform transform)
    {
        List<GameObject> objs = new List<GameObject>();
        for (int i = 0; i < transform.childCount; i++)
        {
            var obj = transform.GetChild(i);
            obj.gameObject.SetActive(false);
            objs.Add(obj.gameObject);
        }
        if (objs.Count > 0)
        {
            for (int i = 0; i < objs.Count; i++)
            {
                UnityEngine.Object.DestroyImmediate(objs[i]);
            }
        }
    }

    /// <summary>
    /// 返回一个范围内的整数(左闭右开)
    /// 
    /// param  from min  (min>=0)
    /// param  to max
    /// </summary>
    public static int GetRandomValue(int from, int to)
    {
        if (ran == null)
        {
            ran = new Random();
        }
        return ran.Next(from, to);
    }

    public static Color GetColor(float r, float g, float b, float a)
    {
        Color c;
        c.r = r;
        c.g = g;
        c.b = b;
        c.a = a;
        return c;
    }
    /// <summary>
    /// 根据ff/00/00/00的形式转出颜色
    /// </summary>
    /// <param name="colorStr"></param>
    /// <returns></returns>
    public static Color GetColor(string colorStr)
    {
        if (string.IsNullOrEmpty(colorStr))
        {
            return Color.white;
        }
        if (colorStr.StartsWith("0x", StringComparison.OrdinalIgnoreCase))//美术为了导表方便加了0x前缀，但控件不支持0x前缀
        {
            return NGUIText.ParseColor(colorStr, 2);
        }
        else
        {
            return NGUIText.ParseColor(colorStr, 0);
        }
    }

    public static Vector3 GetVector3(float x, float y, float z)
    {
        Vector3 v3;
        v3.x = x;
        v3.y = y;
        v3.z = z;
        return v3;
    }

    public static Quaternion GetQuaternion(float x, float y, float z, float w)
    {
        Quaternion q;
        q.x = x;
        q.y = y;
        q.z = z;
        q.w = w;
        return q;
    }

    /// <summary>
    /// 传入0.10412和2  返回10.41%
    /// </summary>
    /// <param name="num"></param>
    /// <param name="amount"></param>
    /// <returns></returns>
    public static string GetDecimal(float num, int amount)
    {
        int n = 10;
        int newnum = (int)(num * n);
        float newf = newnum / (float)n;
        if (0.0f < newf && newf < 0.1f)
        {
            newf = 0.1f;
        }
        return string.Format("{0}%", newf);
    }

    public static void writeLog(string dirPath, string logFileName, string content,bool forceWrite = false)
    {
        try
        {
            if (!forceWrite && !CGameSet.isWriteGameLog)
            {
                return;
            }
            if (string.IsNullOrEmpty(dirPath) || string.IsNullOrEmpty(logFileName)
                || string.IsNullOrEmpty(content))
            {
                return;
            }
            if (CPrint.isPrint)
            {
                UnityEngine.Debug.LogWarning(content);
            }
            string logMsg = "\r\n" + CTools.UnityTimeToFormat(CTools.GetTime_Local(), "yyyy-MM-dd HH:mm:ss.fff") + "\t" +
                                content + "\r\n" +
                                "userId=" + GlobalData.userId + ",Ver=" + PlatformAPI.GetVer_Name() + "\r\n";
            bool isWrite = true;
            if (isWrite)
            {
                string path = dirPath + "/logs/";
                if (!System.IO.Directory.Exists(path))
                {
                    CTools.EnsureFolders(path);
                }
                System.IO.File.AppendAllText(path + logFileName, logMsg);
            }
        }
        catch (System.Exception)
        {
        }
    }
    /// <summary>
    /// 字符串数组是否包含另一个字符串
    /// </summary>
    /// <param name="findStr"></param>
    /// <param name="mustEquals"></param>
    /// <returns></returns>
    public static bool strArrContain(string[] sourceArr, string findStr, bool mustEquals)
    {
        if (sourceArr == null || sourceArr.Length == 0)
        {
            return false;
        }
        if (findStr == null)
        {
            return false;
        }
        for (int i = 0; i < sourceArr.Length; i++)
        {
            if (mustEquals)
            {
                if (sourceArr[i].Equals(findStr))
                {
                    return true;
                }
            }
            else if (sourceArr[i].IndexOf(findStr)!=-1)
            {
                return true;
            }
        }
        return false;
    }

    #endregion

    #region MD5加密
    /// <summary>
    /// 字符串转成MD5
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string StrToMD5(string str)
    {
        System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

        byte[] data = System.Text.Encoding.ASCII.GetBytes(str);
        byte[] md5Data = md5.ComputeHash(data);
        string result = string.Empty;
        for (int i = 0; i < md5Data.Length; i++)
        {
            result += md5Data[i].ToString("x2");
        }
        Debug.Log(TAG + "md5:" + result);
        return result;
    }

    /// <summary>
    /// 对某个文件内容MD5
    /// </summary>
    /// <param name="filePath">文件物理路径</param>
    /// <returns>MD5 字符串</returns>
    public static string GetMD5FromFilePath(string filePath)
    {
        try
        {
            var file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(file);
            file.Close();
            var sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("x2"));
            }
            return sb.ToString();
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.StackTrace);
            return string.Empty;
        }
    }
    #endregion

    #region Base64加密
    /// <summary>
    /// Base64解密
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string Base64ToStr(string str)
    {
        byte[] orininalByte = System.Convert.FromBase64String(str);
        str = System.Text.Encoding.UTF8.GetString(orininalByte);
        return str;
    }

    /// <summary>
    /// Base64加密64
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string StrToBase64(string str)
    {
        System.Text.Encoding encode = System.Text.Encoding.UTF8;
        byte[] bytestr = encode.GetBytes(str);
        str = System.Convert.ToBase64String(bytestr, 0, bytestr.Length);
        return str;
    }
    #endregion

    #region Url转义

    public static string UrlEncode(string str)
    {
        StringBuilder strBuilder = new StringBuilder();
        byte[] arrB = UTF8Encoding.UTF8.GetBytes(str);
        for (int i = 0; i < arrB.Length; i++)
        {
            strBuilder.Append("%" + arrB[i].ToString("x2"));
        }
        return strBuilder.ToString();
    }
    #endregion

    #region 获取颜色
    /// <summary>
    /// 获取颜色
    /// </summary>
    /// <returns></returns>
    public static Color GetColorValue(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return Color.white;
        }
        string textColor = GetColorStr(text);

        if (!string.IsNullOrEmpty(textColor))
            return new Color((float)Convert.ToInt32(string.Format("0x{0}", textColor.Substring(1, 2)), 16),
            (float)Convert.ToInt32(string.Format("0x{0}", textColor.Substring(3, 2)), 16),
            (float)Convert.ToInt32(string.Format("0x{0}", textColor.Substring(5, 2)), 16), 255) / 255;
        return Color.white;
    }
    #endregion
    #region 取颜色值

    /// <summary>
    /// 取颜色值
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static string GetColorStr(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        char[] array = text.ToCharArray();
        int indexBegin = -1;
        int indexEnd = -1;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].ToString().Equals("[") && i + 7 < array.Length && array[i + 7].ToString().Equals("]"))
            {
                indexBegin = i;
                indexEnd = i + 7;
                break;
            }
        }
        if (indexBegin >= 0 && indexEnd > 0)
        {
            return text.Substring(indexBegin, 8);
        }
        return string.Empty;
    }
    #endregion

    #region 去掉bbcode
    public static string clearBBCode(string str)
    {
        if (str == null)
        {
            return null;
        }
        StringBuilder sb = new StringBuilder();
        int tarPos = 0;
        string oneBBCodeFront = "[";
        string oneBBCodeLater = "]";
        while (true)
        {
            int leftPos = str.IndexOf(oneBBCodeFront, tarPos);
            if (leftPos != -1)
            {
                sb.Append(str.Substring(tarPos, leftPos - tarPos));
                int rightPos = str.IndexOf(oneBBCodeLater, leftPos + 1);
                if (rightPos != -1)
                {
                    tarPos = rightPos + 1;
                }
                else
                {
                    sb.Append(str.Substring(leftPos));
                    break;
                }
            }
            else
            {
                sb.Append(str.Substring(tarPos));
                break;
            }
            if (tarPos >= str.Length)
            {
                break;
            }
        }
        return sb.ToString();
    }
    #endregion

    #region 设置控件和属性一致
    public static void SetUIFieldValue(GameObject go, object obj)
    {
        if (go == null)
        {
            CPrint.printWarning("CTools SetUIFieldValue() go=null");
            return;
        }
        Component[] comps;
        comps = go.GetComponentsInChildren<Component>(true);
        FieldInfo[] fieldInfos = obj.GetType().GetFields();
        for (int i = 0; i < fieldInfos.Length; i++)
        {
            if (fieldInfos[i].FieldType.Name.Substring(0, 2) != "UI")
            {
                continue;
            }
            for (int j = 0; j < comps.Length; j++)
            {
                if (fieldInfos[i].Name == comps[j].name && fieldInfos[i].FieldType == comps[j].GetType())
                {
                    fieldInfos[i].SetValue(obj, comps[j]);
                    break;
                }
            }
        }
    }
    #endregion

    #region 去掉多余的0x00
    public static string getStringWithoutZero(string source)
    {
        StringBuilder retSb = new StringBuilder();
        for (int i = 0; i < source.Length; i++)
        {
            if (source[i] != 0x00)
            {
                retSb.Append(source[i]);
            }
            else
            {
                break;
            }
        }
        return retSb.ToString();
    }
    #endregion

    #region 退出游戏
    public static void Exit()
    {
        Application.Quit();
    }
    #endregion

    //JPEG(jpg) 文件的前两个字节JPG的前两位：FF D8 JPG的后两位：FF D9 	255216
    //GIF(gif) 文件的前两个字节 47 49 	7173
    //PNG(png) 文件的前两个字节 89 50 	13780
    //SWF(swf) 文件的前三个字节 46 57 53 	6787
    //RAR(rar) 文件的前三个字节 52 61 72 	8297
    //ZIP(zip) 文件的前两个字节 50 4B 	8075
    //7z(7z) 文件的前两个字节 	55122

    // 文件头类型枚举
    public enum FileExtension
    {
        JPG = 255216,
        GIF = 7173,
        PNG = 13780,
        SWF = 6787,
        RAR = 8297,
        ZIP = 8075,
        _7Z = 55122,
        VALIDFILE = 9999999
    }

    /// <summary>
    /// 判断一个文件是什么类型
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    public static FileExtension CheckFileExtension(string filePath)
    {
        FileStream fileStrean = new FileStream(filePath, FileMode.Open, FileAccess.Read);
        BinaryReader binaryReader = new BinaryReader(fileStrean);

        string fileclass = "";
        try
        {
            byte buffer;
            buffer = binaryReader.ReadByte();

            fileclass = buffer.ToString();
            buffer = binaryReader.ReadByte();
            fileclass += buffer.ToString();
            FileExtension info;
            try
            {
                info = (FileExtension)Enum.Parse(typeof(FileExtension), fileclass);
                if (!Enum.IsDefined(typeof(FileExtension), info))
                {
                    info = FileExtension.VALIDFILE;
                }
            }
            catch
            {
                info = FileExtension.VALIDFILE;
            }
            return info;
        }
        catch (Exception ex)
        {
            throw (ex);
        }
        finally
        {
            if (fileStrean != null)
            {
                fileStrean.Close();
                binaryReader.Close();
            }
        }
    }

    public static bool CheckIsTextFile(string filePath)
    {
        FileStream fileStrean = new FileStream(filePath, FileMode.Open, FileAccess.Read);
        //读取二进制方法，这里用ReadByte()
        //这个for 循环从头开始读取，读到文件的字节为00的时候结束读取，表明这是一个二进制文件
        bool isText = true;
        try
        {
            for (int i = 0, len = (int)fileStrean.Length; i < len && isText; i++)
            {
                byte chuByte = (byte)fileStrean.ReadByte();
                if (chuByte == 0x00)
                {
                    isText = false;
                    break;
                }
            }
            return isText;

        }
        catch (Exception ex)
        {
            throw (ex);
        }
        finally
        {
            if (fileStrean != null)
            {
                fileStrean.Close();
            }
        }
    }
    /// <summary>
    /// 格式化字符串，将\n替换为换行符
    /// </summary>
    /// <param name="format"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public static string FormatStr(string format, params object[] args)
    {
        return string.Format(format, args).Replace("\\n", "\n");
    }
    /// <summary>
    /// 替换字符串
    /// </summary>
    /// <returns></returns>
    public static string ReplaceStr(string sourStr, string oldChar, string newChar)
    {
        return sourStr.Replace(oldChar, newChar);
    }

    /// <summary>
    /// 格式化数组的超长string，将\n替换为换行符
    /// </summary>
    /// <param name="format"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public static string FormatStrArr(string format, object[] args)
    {
        return string.Format(format, args).Replace("\\n", "\n");
    }
    public static void ResUnload(bool isGc)
    {
        if (CPrint.isPrint)
        {
            Debug.LogWarning("CTools ResUnload()");
        }
        Resources.UnloadUnusedAssets();
        if (isGc)
        {
            SystemGC();
        }
    }
    /// <summary>
    /// 垃圾回收
    /// </summary>
    public static void SystemGC()
    {
        GC.Collect();
        if (CPrint.isPrint)
        {
            Debug.LogWarning("CTools System.GC.Collect()");
        }
    }
    public static string DateTimeToFormat(DateTime dt, string formatStr)
    {
        return dt.ToString(formatStr);
    }
    public static DateTime UnityTimeToDateTime(long time)
    {
        DateTime dt = new DateTime(time * 10000);
        return dt;
    }

    /// <summary>
    /// 找出父节点的所有子节点
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    public static GameObject[] getAllChildrens(GameObject parent)
    {
        if (parent == null || parent.transform.childCount == 0)
        {
            return null;
        }
        List<GameObject> list = new List<GameObject>();
        Queue<Transform> queue = new Queue<Transform>();
        foreach (Transform trans in parent.transform)
        {
            queue.Enqueue(trans);
        }
        do
        {
            Transform t = queue.Dequeue();
            list.Add(t.gameObject);

            foreach (Transform trans in t)
            {
                queue.Enqueue(trans);
            }
        } while (queue.Count > 0);
        return list.ToArray();
    }


    public static GameObject[] getAllNode(GameObject root)
    {
        if (!root)
            return null;
        List<GameObject> li = new List<GameObject>();
        Queue<Transform> queue = new Queue<Transform>();
        queue.Enqueue(root.transform);
        do
        {
            Transform t = queue.Dequeue();
            li.Add(t.gameObject);
            foreach (Transform trans in t)
            {
                queue.Enqueue(trans);
            }
        } while (queue.Count > 0);
        return li.ToArray();
    }

    /// <summary>
    /// 找出父节点的所有子节点
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    public static GameObject[] getChildrens(GameObject parent)
    {
        List<GameObject> list = new List<GameObject>();
        foreach (Transform trans in parent.transform)
        {
            list.Add(trans.gameObject);
        }
        return list.ToArray();
    }

    #region== 多字符分割 ==
    /// <summary>
    /// s需要分割的字符串，charsStr包含需要分割的字符
    /// </summary>
    /// <param name="s"></param>
    /// <param name="charsStr"></param>
    /// <returns></returns>
    public static string[] splitString(string s, string charsStr)
    {
        Char[] seps = charsStr.ToCharArray();
        List<string> ls = new List<string>();
        string[] splits = s.Split(seps, StringSplitOptions.RemoveEmptyEntries);
        foreach (string ws in splits)
        {
            if (ws.Length <= 0)
            {
                continue;
            }
            string s2 = ws.Trim();
            if (s2.Length > 0)
            {
                ls.Add(s2);
            }
        }
        return ls.ToArray();
    }
    #endregion

    #region== 字符串转颜色 ==
    public static Color ParseColor(string text, int offset = 0)
    {
        int r = (CTools.HexToDecimal(text[offset]) << 4) | CTools.HexToDecimal(text[offset + 1]);
        int g = (CTools.HexToDecimal(text[offset + 2]) << 4) | CTools.HexToDecimal(text[offset + 3]);
        int b = (CTools.HexToDecimal(text[offset + 4]) << 4) | CTools.HexToDecimal(text[offset + 5]);
        float f = 1 / 255f;
        return new Color(f * r, f * g, f * b, 1f);
    }
    #endregion

    #region ==颜色转字符串==
    public static Color GetColorByInt(int color)
    {
        var r = (color >> 16) & 0xff;
        var g = (color >> 8) & 0xff;
        var b = color & 0xff;

        return new Color(r / 255f, g / 255f, b / 255f, 1f);
    }
    public static string ColorToStr(Color color, int limit)
    {
        StringBuilder sb = new StringBuilder();

        int r = (int)(color.r * 255);
        int g = (int)(color.g * 255);
        int b = (int)(color.b * 255);

        string sr = r.ToString("x8");
        string sg = g.ToString("x8");
        string sb1 = b.ToString("x8");
        if (sr.Length > limit) { sr = sr.Substring(sr.Length - limit, limit); }
        if (sg.Length > limit) { sg = sg.Substring(sg.Length - limit, limit); }
        if (sb1.Length > limit) { sb1 = sb1.Substring(sb1.Length - limit, limit); }

        sb.Append(sr);
        sb.Append(sg);
        sb.Append(sb1);
        return sb.ToString();
    }
    #endregion

    #region 16进制转10进制
    public static int HexToDecimal(char ch)
    {
        switch (ch)
        {
            case '0': return 0x0;
            case '1': return 0x1;
            case '2': return 0x2;
            case '3': return 0x3;
            case '4': return 0x4;
            case '5': return 0x5;
            case '6': return 0x6;
            case '7': return 0x7;
            case '8': return 0x8;
            case '9': return 0x9;
            case 'a':
            case 'A': return 0xA;
            case 'b':
            case 'B': return 0xB;
            case 'c':
            case 'C': return 0xC;
            case 'd':
            case 'D': return 0xD;
            case 'e':
            case 'E': return 0xE;
            case 'f':
            case 'F': return 0xF;
        }

        return 0xF;
    }
    #endregion

    #region UI相关
    //*************************UI相关************************************************
    public static bool DrawHeader(string text, bool forceOn = true)
    {
        UnityEngine.GUILayout.Space(3f);
        UnityEngine.GUI.backgroundColor = new Color(0.8f, 0.8f, 0.8f);
        UnityEngine.GUILayout.BeginHorizontal();
        UnityEngine.GUILayout.Space(3f);
        UnityEngine.GUI.changed = false;
        text = "<b><size=11>" + text + "</size></b>";
        text = "▲ " + text;
        UnityEngine.GUILayout.Space(2f);
        UnityEngine.GUILayout.EndHorizontal();
        UnityEngine.GUI.backgroundColor = Color.white;
        UnityEngine.GUILayout.Space(3f);
        return true;
    }


    public static T FindInParents<T>(GameObject go) where T : Component
    {
        #region
        if (go == null)
            return default(T);

        T comp = go.GetComponent<T>();

        if (comp == null)
        {
            Transform t = go.transform.parent;

            while (t != null && comp == null)
            {
                comp = t.gameObject.GetComponent<T>();
                t = t.parent;
            }
        }
        #endregion

        return comp;
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        #region
        if (trans == null)
            return default(T);

        T comp = trans.GetComponent<T>();

        if (comp == null)
        {
            Transform t = trans.transform.parent;

            while (t != null && comp == null)
            {
                comp = t.gameObject.GetComponent<T>();
                t = t.parent;
            }
        }
        #endregion

        return comp;
    }

    #endregion

    #region AB相关
    public static void BeginContents()
    {
    }

    public static void EndContents()
    {
    }

    public static object Load(AssetBundle ab, string path)
    {
        object obj = ab.LoadAsset(path);
        if (obj != null)
        {
            return obj;
        }

        Debug.LogError(TAG + path + "文件不存在");

        return null;

    }

    public static string ReadTxtFileFromBundle(AssetBundle ab, string path)
    {
        if (ab == null)
        {
            return null;
        }
        TextAsset ta = ab.LoadAsset(path) as TextAsset;
        if (ta != null)
        {
            return ta.text;
        }
        Debug.LogError(path + "在bundle中不存在");
        return null;
    }
    #endregion

    #region 文本
    /// <summary>
    /// 是否含有汉字
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static bool IsHaveChinese(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return false;
        }

        char[] chs = str.ToCharArray();

        foreach (char ch in chs)
        {
            if (ch > 0xff)
            {
                return true;
            }
        }

        return false;
    }

    public static bool IsHaveSpecial(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return false;
        }

        char[] chs = str.ToCharArray();

        foreach (char ch in chs)
        {
            if (ch >= '0' && ch <= '9')
            {
            }
            else if (ch >= 'A' && ch <= 'Z')
            {
            }
            else if (ch >= 'a' && ch <= 'z')
            {
            }
            else if (ch >= 0x4e00 && ch <= 0x9fa5)
            {
            }
            else
            {
                return true;
            }
        }

        return false;

    }

    /// <summary>
    /// 判断字符串的前两位字符是不是汉字
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static bool IsChinese_Front2(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return false;
        }
        char[] chs = str.ToCharArray();
        return chs.Length >= 2 && chs[0] > 0xff && chs[1] > 0xff;
    }

    /// <summary>
    /// 是字母和数字组合的以外字符串会返回false
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static bool IsLettersAndNumbers(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return false;
        }

        bool hasLetter = false;
        bool hasNum = false;
        char[] chs = str.ToCharArray();

        foreach (char ch in chs)
        {
            if (ch >= '0' && ch <= '9')
            {
                hasNum = true;
            }
            else if (ch >= 'A' && ch <= 'Z')
            {
                hasLetter = true;
            }
            else if (ch >= 'a' && ch <= 'z')
            {
                hasLetter = true;
            }
        }

        if (hasLetter && hasNum)
        {
            return true;
        }
        return false;

    }

    #endregion

    #region IO相关
    public static void dos2array(DataOutputStream dos)
    {
        byte[] bytes = dos.toByteArray();
        for (int i = 0; i < bytes.Length; i++)
        {
            Debug.LogWarning(bytes[i]);
        }
    }

    public static void printBytes(byte[] bytes)
    {
        for (int i = 0; i < bytes.Length; i++)
        {
            Debug.LogWarning(bytes[i]);
        }
    }

    public static void CreateFile(string path)
    {
        File.Create(path).Dispose();
    }

    public static bool FileIsExists(string filePath)
    {
        return File.Exists(filePath);
    }

    public static FileInfo GetFileInfo(string filePath)
    {
        FileInfo file = new FileInfo(filePath);
        if (!file.Exists)
        {
            return null;
        }
        return file;
    }

    /// <summary>
    /// 读取txt文件的内容
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    public static string ReadTxtFile(string filePath)
    {
        if (FileIsExists(filePath))
        {
            return File.ReadAllText(filePath);
        }
        return string.Empty;
    }


    /// <summary>
    /// 从一个字符串将写一个文件里
    /// </summary>
    /// <param name="str"></param>
    /// <param name="filePath"></param>
    public static void WriteFileFromString(string str, string filePath)
    {
        if (str == null || str.Length <= 0)
        {
            return;
        }
        EnsureFolders(filePath);
        System.IO.File.WriteAllText(filePath, str);
    }

    /// <summary>
    ///  记log 文件
    /// </summary>
    /// <param name="content"></param>
    public static void AddTextToTxt(string dirName, string fileName, string content)
    {
        try
        {
            lock (lockFile)
            {
                FileInfo info = new FileInfo(dirName);
                if (!info.Exists)
                {
                    Directory.CreateDirectory(info.FullName);
                }
                info = new FileInfo(dirName + "/" + fileName);
                StreamWriter sw;
                if (!info.Exists)
                {
                    sw = info.CreateText();
                }
                else
                {
                    sw = info.AppendText();
                }
                sw.Write(content);
                sw.Close();
                sw.Dispose();
            }
        }
        catch (Exception)
        {
        }
    }

    private static object lockFile = new object();

    #endregion

    #region ==========获取与解压缩安装文件相关==========

    /// <summary>
    /// 解压
    /// 根据参数指定的查询条件，找到安装包中的某个文件并解压到指定的目标路径
    /// 如果目标路径没有其他参数指定的不存在的目录,就是一路径+文件名
    /// </summary>
    /// <param name="pathInZip">查询条件，表示zip文件中被查询文件的完整路径，以“/”开头</param>
    /// <param name="pathTarget">被解压出来的指定文件的存放路径</param>
    /// <returns></returns>
    public static bool UnzipFile(string pathInZip, string pathTarget)
    {
        string zipPath = GetInnerPath(); //安装包本身 
        if (!File.Exists(zipPath))
        {
            return false;
        }
        using (ZipFile zip = ZipFile.Read(zipPath))
        {
            if (zip.ContainsEntry(pathInZip))
            {
                int pos = pathTarget.LastIndexOf('/');	//最后一个/的位置

                string targetDir = pathTarget.Substring(0, pos + 1);
                EnsureFolders(targetDir);
                string targetFileName = pathTarget.Substring(pos + 1);
                ZipEntry zipAction = zip[pathInZip];
                zipAction.FileName = targetFileName;
                zipAction.Extract(targetDir, ExtractExistingFileAction.OverwriteSilently);
            }
            if (File.Exists(pathTarget))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    ///  检查压缩包里的文件
    /// </summary>
    /// <param name="pathInZip"></param>
    /// <returns></returns>
    public static bool CheckZipFile(string pathInZip)
    {
        string zipPath = GetInnerPath(); //安装包本身 
        if (!File.Exists(zipPath))
        {
            return false;
        }
        using (ZipFile zip = ZipFile.Read(zipPath))
        {
            return zip.ContainsEntry(pathInZip);

        }
    }

    /// <summary>
    /// 获取文件的CRC
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static int GetFileCRC(string path)
    {
        if (!File.Exists(path))
            return 0;
        int nCrc = 0;
        using (FileStream input = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            CRC32 crc = new CRC32();
            nCrc = crc.GetCrc32(input);
            input.Close();
        }
        return nCrc;
    }


    /// <summary>
    /// 16进制字符串转整数
    /// </summary>
    /// <param name="str16"></param>
    /// <returns></returns>
    public static int Str16ToInt(string str16)
    {
        return int.Parse(str16, NumberStyles.AllowHexSpecifier);
    }

    /// <summary>
    /// 获取文件的CRC16进制的字符串
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string GetFileCrcString(string path)
    {
        string strCrc = string.Format("{0:X}", CTools.GetFileCRC(path));

        Debug.Log("文件" + path + "的CRC32=" + strCrc);

        return strCrc;
    }
    #endregion

    #region 销毁
    public static void DestroyImmediateChild(Transform transform)
    {
        List<GameObject> objs = new List<GameObject>();
        for (int i = 0; i < transform.childCount; i++)
        {
            var obj = transform.GetChild(i);
            obj.gameObject.SetActive(false);
            objs.Add(obj.gameObject);
        }
        if (objs.Count > 0)
        {
            for (int i = 0; i < objs.Count; i++)
            {

                UnityEngine.Object.DestroyImmediate(objs[i]);
            }
        }
    }

    public static void DestroyChildExName(Transform transform, string name)
    {
        List<GameObject> objs = new List<GameObject>();
        for (int i = 0; i < transform.childCount; i++)
        {
            var obj = transform.GetChild(i);
            if (!obj.name.Equals(name))
            {

                obj.gameObject.SetActive(false);
                objs.Add(obj.gameObject);
            }
        }
        if (objs.Count > 0)
        {
            for (int i = 0; i < objs.Count; i++)
            {
                UnityEngine.Object.Destroy(objs[i]);
            }
        }
    }

    public static void DestroyChildByName(Transform transform, string name)
    {
        List<GameObject> objs = new List<GameObject>();
        for (int i = 0; i < transform.childCount; i++)
        {
            var obj = transform.GetChild(i);
            if (obj.name.StartsWith(name))
            {
                obj.gameObject.SetActive(false);
                objs.Add(obj.gameObject);
            }
        }
        if (objs.Count > 0)
        {
            for (int i = 0; i < objs.Count; i++)
            {
                UnityEngine.Object.Destroy(objs[i]);
            }
        }
    }

    /// <summary>
    /// 销毁所有子物体
    /// </summary>
    /// <param name="root"></param>
    public static void ClearChildList(GameObject root)
    {
        List<Transform> childList = CTools.getChildList(root.transform);
        int count = childList.Count;
        for (int i = 0; i < count; i++)
        {
            UnityEngine.Object.Destroy(childList[i].gameObject);
        }
    }
    #endregion

    #region ========================BUNDLE资源文献卸载========================
    public static int GROUP_FOREVER = 0;
    public static bool isAllowUnLoadBundle = false;
    public static AssetBundleManifest manifest = null;
    public static AssetBundle assetbundle = null;

    public static void InitManifest()
    {
        if (assetbundle != null)
        {
            assetbundle.Unload(true);
            assetbundle = null;
            manifest = null;
        }

        API.isSkipSDCardRes = false;
        byte[] bytes = null;
        bytes = API.loadResBytes("AssetBundles", "");
        if (bytes != null)
        {
            API.Encrypt(ref bytes);
            assetbundle = AssetBundle.LoadFromMemory(bytes);
            manifest = assetbundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
        }
    }

    public static void LoadDependencies(string fname, int group)
    {
        if (manifest == null)
        {
            return;
        }
        string f_name = fname.Replace("\\", "/");

        int ilast = f_name.LastIndexOf("/") + 1;
        f_name = f_name.Substring(ilast, f_name.Length - ilast);

        // Get dependecies from the AssetBundleManifest object..
        string[] dependencies = manifest.GetAllDependencies(f_name);
        if (dependencies.Length == 0)
        {
            return;
        }
        for (int i = 0; i < dependencies.Length; i++)
        {
            dependencies[i] = RemapVariantName(dependencies[i]);
        }
        // 加载所有依赖
        for (int i = 0; i < dependencies.Length; i++)
        {
            LoadBundleSync(dependencies[i], group);
        }
    }

    static string[] m_Variants = new string[] { };

    private static string RemapVariantName(string assetBundleName)
    {
        string[] bundlesWithVariant = manifest.GetAllAssetBundlesWithVariant();

        // If the asset bundle doesn't have variant, simply return.
        if (System.Array.IndexOf(bundlesWithVariant, assetBundleName) < 0)
            return assetBundleName;

        string[] split = assetBundleName.Split('.');

        int bestFit = int.MaxValue;
        int bestFitIndex = -1;
        // Loop all the assetBundles with variant to find the best fit variant assetBundle.
        for (int i = 0; i < bundlesWithVariant.Length; i++)
        {
            string[] curSplit = bundlesWithVariant[i].Split('.');
            if (curSplit[0] != split[0])
                continue;

            int found = System.Array.IndexOf(m_Variants, curSplit[1]);

            if (found != -1 && found < bestFit)
            {
                bestFit = found;
                bestFitIndex = i;
            }
        }

        if (bestFitIndex != -1)
            return bundlesWithVariant[bestFitIndex];
        else
            return assetBundleName;
    }


    public static void PrintBundleListInMemory()
    {
        long total = 0;
        int num = 1;
        System.Collections.ICollection keys = API.BundleTable.Keys;
        Debug.LogWarning("===============保存在内存中AB清单(" + keys.Count + ")===============");
        foreach (string k in keys)
        {
            BundleObj bobj = API.BundleTable[k] as BundleObj;
            total += bobj.size;
            int iSize = bobj.size;
            string strSize = GetStringSize(iSize);
            Debug.LogWarning(num + ": " + k + " 分组号 " + bobj.group + " ,占用内存 " + strSize);
            num++;
        }
        Debug.LogWarning("AssetBundle占用总内存 " + GetStringSize(total));
        Debug.LogWarning("================================================");
    }

    public static string GetStringSize(long size)
    {
        string result = string.Empty;
        if (size >= 1024 * 1024)
        {
            result = size + "字节 " + (size >> 20) + "MB";
        }
        else if (size >= 1024)
        {
            result = size + "字节 " + (size >> 10) + "KB";
        }
        else
        {
            result = size + "字节";
        }
        return result;
    }


    /// <summary>
    /// 同步加载AssetBundle资源，group默认为GROUP_FOREVER
    /// </summary>
    /// <param name="_fileName">文件名</param>
    /// <returns></returns>
    public static AssetBundle LoadBundleSync(string fname)
    {
        return LoadBundleSync(fname, GROUP_FOREVER);
    }

    /// <summary>
    /// 同步加载AssetBundle资源
    /// </summary>
    /// <param name="_fileName">文件名</param>
    /// <param name="group">组</param>
    /// <returns></returns>
    public static AssetBundle LoadBundleSync(string fname, int group)
    {
        return LoadBundleSync(fname, group, string.Empty);
    }

    /// <summary>
    /// 载入某个资源文ab
    /// 
    /// FLOW --> LoadDependencies 依赖载入 --> loadResBytes()相关文件 --> 根据情况移除LoadStack队列
    /// </summary>
    /// <param name="fname"></param>
    /// <param name="group"></param>
    /// <param name="addSubDirectory"></param>
    /// <returns></returns>
    public static AssetBundle LoadBundleSync(string fname, int group, string addSubDirectory)
    {
        fname = fname.ToLowerInvariant();
        if (!fname.EndsWith(API.assetbundle_extension))
        {
            fname += API.assetbundle_extension;
        }
        if (API.BundleTable.ContainsKey(fname))//已经载入,
        {
            BundleObj obj = API.BundleTable[fname] as BundleObj;
            return obj.ab;
        }
        else
        {
            if (!API.isInLoadStack(fname))
            {
                API.pushLoadStack(fname);
                LoadDependencies(fname, group);
                {

                    string bundleAPath = string.Empty;
                    byte[] bytes = API.loadResBytes(fname, addSubDirectory);
                    if (bytes != null)
                    {
                        API.Encrypt(ref bytes);
                        if (CPrint.isPrint)
                        {
                            Debug.LogWarning("CTools 载入bundle资源 " + fname + " 分组=" + group);
                        }
                        AssetBundle ab = null;
                        ab = AssetBundle.LoadFromMemory(bytes);
                        BundleObj obj = new BundleObj();
                        obj.ab = ab;
                        obj.size = bytes.Length;
                        obj.group = group;
                        API.BundleTable[fname] = obj;
                        API.popLoadStack(fname);
                        return ab;
                    }
                    else
                    {
                        API.popLoadStack(fname);
                        return null;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// 通过AB文件 卸载某个资源
    /// </summary>
    /// <param name="fname"></param>
    /// <param name="unloadAllLoaded"></param>
    public static void UnLoadBundleByName(string fname, bool unloadAllLoaded, bool forceUnload)
    {
        if (!isAllowUnLoadBundle && !forceUnload)
        {
            return;
        }
        fname = fname.ToLowerInvariant();
        if (!fname.EndsWith(API.assetbundle_extension))
        {
            fname += API.assetbundle_extension;
        }
        if (API.BundleTable.ContainsKey(fname))//已经载入,
        {
            BundleObj obj = API.BundleTable[fname] as BundleObj;
            obj.ab.Unload(unloadAllLoaded);
            API.BundleTable.Remove(fname);
        }
    }

    /// <summary>
    /// 通过AssetBundle文件来卸载内存中该文件
    /// </summary>
    /// <param name="ab"></param>
    /// <param name="unloadAllLoaded"></param>
    public static void UnLoadBundleByFile(AssetBundle ab, bool unloadAllLoaded, bool forceUnload)
    {
        if (!isAllowUnLoadBundle && !forceUnload)
        {
            return;
        }
        foreach (string fileNamePath in API.BundleTable.Keys)
        {
            BundleObj obj = API.BundleTable[fileNamePath] as BundleObj;
            if (obj.ab == ab)//已经载入,
            {
                if (CPrint.isPrint)
                {
                    Debug.LogWarning("CTools 卸载某bundle资源 " + ab.name);
                }
                ab.Unload(unloadAllLoaded);
                API.BundleTable.Remove(fileNamePath);
                return;
            }
        }
    }

    /// <summary>
    /// 卸载全部AssetBundle
    /// </summary>
    /// <param name="unloadAllLoaded"></param>
    public static void UnLoadAllBundle(bool unloadAllLoaded, bool forceUnload)
    {
        if (!isAllowUnLoadBundle && !forceUnload)
        {
            return;
        }
        foreach (BundleObj bundle in API.BundleTable.Values)
        {
            if (bundle.ab != null)
            {
                bundle.ab.Unload(unloadAllLoaded);
            }
        }
        API.BundleTable.Clear();

    }

    /// <summary>
    /// 卸载某组AssetBundle
    /// </summary>
    /// <param name="group"></param>
    /// <param name="unloadAllLoadedObjects"></param>
    public static void UnLoadBundleByGroup(int group, bool unloadAllLoadedObjects, bool forceUnload)
    {
        if (!isAllowUnLoadBundle && !forceUnload)
        {
            return;
        }
        System.Collections.ArrayList removeKeys = new System.Collections.ArrayList();
        foreach (string fileNamePath in API.BundleTable.Keys)
        {
            BundleObj obj = API.BundleTable[fileNamePath] as BundleObj;
            if (obj.group == group)
            {
                {
                    Debug.LogWarning("CTools 卸载" + fileNamePath + " 分组" + group);
                }
                obj.ab.Unload(unloadAllLoadedObjects);
                removeKeys.Add(fileNamePath);
            }
        }
        if (removeKeys.Count > 0)
        {
            for (int i = 0; i < removeKeys.Count; i++)
            {
                API.BundleTable.Remove(removeKeys[i]);
            }
        }
    }

    #endregion

    public static Vector3 getUIPosByWorldPos(Camera camera, Vector3 pos)
    {
        Vector3 screenPos = camera.WorldToScreenPoint(pos);
        screenPos.x = screenPos.x / GameConfig.scaleWidth;
        screenPos.y = screenPos.y / GameConfig.scaleHeight;
        screenPos.y *= GameConfig.scaleHeight / GameConfig.scaleWidth;
        return screenPos;
    }
    public static Vector3 getUIPosByWorldPos2(Camera camera, Vector3 pos)
    {
        Vector3 screenPos = camera.WorldToScreenPoint(pos);

        screenPos.x = screenPos.x * GameConfig.gameScreenWidth / GameConfig.w_Screen - 640f;
        screenPos.y = screenPos.y * GameConfig.gameScreenHeight / GameConfig.h_Screen - 360f;
        screenPos.z = 0;

        return screenPos;
    }


    /// <summary>
    /// 计算一个3d坐标点是否处于2d摄相机视野中
    /// </summary>
    /// <param name="camera"></param>
    /// <param name="position"></param>
    /// <returns></returns>
    public static bool isInCameraView(Camera camera, Vector3 position)
    {
        Vector3 viewPos = camera.WorldToViewportPoint(position);
        return (viewPos.x > 0 && viewPos.x < 1) && (viewPos.y > 0 && viewPos.y < 1);
    }


    /// <summary>
    /// 获取节点的路径
    /// </summary>
    /// <param name="node"></param>
    /// <param name="root"></param>
    /// <returns></returns>
    public static string getNodePath(GameObject node, GameObject root)
    {
        System.Collections.ArrayList nodes = new System.Collections.ArrayList();
        nodes.Add(node.name);
        while (true)
        {
            if (node.transform.parent == null)
            {
                break;
            }
            if (node.transform.parent == root.transform)
            {
                nodes.Add(root.name);
                break;
            }
            nodes.Add(node.transform.parent.gameObject.name);
            node = node.transform.parent.gameObject;
        }
        nodes.Reverse();
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < nodes.Count; i++)
        {
            if (i > 0)
            {
                builder.Append("->");
            }
            builder.Append(nodes[i]);
        }
        return builder.ToString();
    }

    /// <summary>
    /// 获取当前月的天数
    /// </summary>
    /// <param name="dtNow"></param>
    /// <returns></returns>
    public static int GetDayCountOfCurMonth(DateTime dtNow)
    {
        int dayCount = 0;
        dayCount = DateTime.DaysInMonth(dtNow.Year, dtNow.Month);

        return dayCount;
    }

    #region========================字符串相关API========================
    /// <summary>
    /// 创建一个正则验证对象
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static Regex CreateRegex(string str)
    {
        Regex re = new Regex(str);
        return re;
    }

    /// <summary>
    /// 正则匹配数字
    /// </summary>
    /// <param name="regex"></param>
    /// <param name="str"></param>
    /// <returns></returns>
    public static bool RegexIsMatch(Regex regex, string str)
    {
        return regex.IsMatch(str);
    }
    public static bool RegexIsMatch2(string restr, string str)
    {
        return Regex.IsMatch(str, restr);
    }

    /// <summary>
    /// 正则替换
    /// </summary>
    /// <param name="regex"></param>
    /// <param name="str"></param>
    /// <param name="replaceStr"></param>
    /// <returns></returns>
    public static string RegexReplace(Regex regex, string str, string replaceStr)
    {
        return regex.Replace(str, replaceStr);
    }

    public static string[] RegexReplaceMult(Regex[] regexs, string str, string replaceStr)
    {
        bool isTag = false;
        {
            string newStr = null;
            for (int i = 0; i < regexs.Length; i++)
            {
                newStr = regexs[i].Replace(str, replaceStr);
                if (newStr != str)
                {
                    isTag = true;
                }
                str = newStr;
            }
        }
        if (isTag)
        {
            return new string[] { str, "1" };
        }
        return new string[] { str, null };
    }

    #region 判断身份证格式

    /// <summary>
    /// 身份证验证(15位或18位)
    /// </summary>
    /// <param name="IdNumber"></param>
    /// <returns></returns>
    public static bool CheckIDCard(string idNumber)
    {
        if (idNumber.Length == 18)
        {
            return CheckIDCard18(idNumber);
        }
        if (idNumber.Length == 15)
        {
            return IsIDCard15(idNumber);
        }
        return false;
    }
    public static bool IsIDCard15(string Id)
    {
        // 数据验证
        long n = 0;
        if (long.TryParse(Id, out n) == false || n < Math.Pow(10, 14))
            return false;// 数字验证      

        string address = "11x22x35x44x53x12x23x36x45x54x13x31x37x46x61x14x32x41x50x62x15x33x42x51x63x21x34x43x52x64x65x71x81x82x91";
        if (address.IndexOf(Id.Remove(2)) == -1)
            return false;// 省份验证

        string birth = Id.Substring(6, 6).Insert(4, "-").Insert(2, "-");

        DateTime time = new DateTime();
        if (DateTime.TryParseExact(birth, "yy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out time) == false)
            return false;// 生日验证

        return true;
    }
    public static bool CheckIDCard18(string idNumber)
    {
        // 数据验证
        long n = 0;
        if (long.TryParse(idNumber.Remove(17), out n) == false || n < Math.Pow(10, 16) || long.TryParse(idNumber.Replace('x', '0').Replace('X', '0'), out n) == false)
            return false;// 数字验证     

        string address = "11x22x35x44x53x12x23x36x45x54x13x31x37x46x61x14x32x41x50x62x15x33x42x51x63x21x34x43x52x64x65x71x81x82x91";
        if (address.IndexOf(idNumber.Remove(2)) == -1)
            return false;// 省份验证

        string birth = idNumber.Substring(6, 8).Insert(6, "-").Insert(4, "-");
        DateTime time = new DateTime();

        if (DateTime.TryParse(birth, out time) == false)
            return false;// 生日验证

        string[] arrVarifyCode = ("1,0,x,9,8,7,6,5,4,3,2").Split(',');
        string[] Wi = ("7,9,10,5,8,4,2,1,6,3,7,9,10,5,8,4,2").Split(',');
        char[] Ai = idNumber.Remove(17).ToCharArray();
        int sum = 0;
        for (int i = 0; i < 17; i++)
        {
            sum += int.Parse(Wi[i]) * int.Parse(Ai[i].ToString());
        }
        int y = -1;
        Math.DivRem(sum, 11, out y);
        if (arrVarifyCode[y] != idNumber.Substring(17, 1).ToLower())
        {
            return false;// 校验码验证
        }
        return true;//符合GB11643-1999标准
    }
    /// <summary>
    /// 隐藏身份证
    /// </summary>
    /// <param name="cardNo"></param>
    /// <returns></returns>
    public static string ReplaceWord(string cardNo)
    {
        if (!string.IsNullOrEmpty(cardNo))
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < cardNo.Length; i++)
            {
                char sbStr = cardNo[i];
                if (i > 5 && i < cardNo.Length - 1)
                {
                    sbStr = '*';
                    sb.Append(sbStr);
                }
                else
                {
                    sb.Append(cardNo[i]);
                }
            }
            return sb.ToString();
        }
        return cardNo;
    }

    #endregion
    /// <summary>
    /// 计算带有汉字的字符串长度
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static int StrLenChiniese(string str)
    {
        int tmpsize = 0;
        if (string.IsNullOrEmpty(str))
        {
            return tmpsize;
        }
        char[] _char = str.ToCharArray();
        for (int i = 0; i < _char.Length; i++)
        {
            if (Regex.IsMatch(_char[i].ToString(), "^[\\u4e00-\\u9fa5]{0,}$"))
            {
                tmpsize += 2;
            }
            else
            {
                tmpsize += 1;
            }
        }
        return tmpsize;
    }

    /// <summary>
    /// 计算字符串长度
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static int StrLen(string str)
    {
        return str.Length;
    }

    /// <summary>
    /// 截取字符串
    /// </summary>
    /// <param name="str"></param>
    /// <param name="startIndex"></param>
    /// <param name="len"></param>
    /// <returns></returns>
    public static string StrSubstring(string str, int startIndex, int len)
    {
        return str.Substring(startIndex, len);
    }

    /// <summary>
    /// 截取字符串
    /// </summary>
    /// <param name="str"></param>
    /// <param name="startIndex"></param>
    /// <returns></returns>
    public static string StrSubstring2(string str, int startIndex)
    {
        return str.Substring(startIndex);
    }

    /// <summary>
    /// 搜索字符串的位置
    /// </summary>
    /// <param name="srcStr">默认从字符串开始位置搜索</param>
    /// <param name="tagStr"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public static int StrIndexOf(string srcStr, string tagStr, int index = 0)
    {
        return srcStr.IndexOf(tagStr, index);
    }

    /// <summary>
    /// 倒着搜索字符串的位置
    /// </summary>
    /// <param name="str"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static int StrLastIndexOf(string str, string value)
    {
        return str.LastIndexOf(value);
    }

    /// <summary>
    /// 判断字符串是否包含字符串
    /// </summary>
    /// <param name="str"></param>
    /// <param name="charStr"></param>
    /// <returns></returns>
    public static bool StrContains(string str, string charStr)
    {
        return str.Contains(charStr);
    }

    /// <summary>
    /// 判断字符串开始的位置
    /// </summary>
    /// <param name="srcStr"></param>
    /// <param name="matchStr"></param>
    /// <returns></returns>
    public static bool StrStartsWith(string srcStr, string matchStr)
    {
        return srcStr.StartsWith(matchStr);
    }

    /// <summary>
    /// 判断字符串结束的位置
    /// </summary>
    /// <param name="srcStr"></param>
    /// <param name="matchStr"></param>
    /// <returns></returns>
    public static bool StrEndsWith(string srcStr, string matchStr)
    {
        return srcStr.EndsWith(matchStr);
    }

    /// <summary>
    /// 替换字符串
    /// </summary>
    /// <param name="str"></param>
    /// <param name="oldChar"></param>
    /// <param name="newChar"></param>
    /// <returns></returns>
    public static string StrReplace(string str, string oldChar, string newChar)
    {
        return str.Replace(oldChar, newChar);
    }

    /// <summary>
    /// 字符串是否相等
    /// </summary>
    /// <param name="srcStr"></param>
    /// <param name="equalStr"></param>
    /// <returns></returns>
    public static bool StrEquals(string srcStr, string equalStr)
    {
        return srcStr.Equals(equalStr);
    }
    /// <summary>
    /// 逐个字符分割一个字符串
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string[] DivideStrToArr(string str)
    {
        char[] arr = str.ToCharArray();
        string[] result = new string[arr.Length];
        for (int i = 0; i < arr.Length; i++)
        {
            result[i] = arr[i].ToString();
        }
        return result;
    }
    /// <summary>
    /// 判断是否为中文字
    /// </summary>
    /// <param name="strName"></param>
    /// <returns></returns>
    public static bool isChinese(string strName)
    {
        foreach (char ch in strName.ToCharArray())
        {
            if (!Regex.IsMatch(ch.ToString(), "^[\\u4e00-\\u9fa5]{0,}$"))
            {
                return false;
            }
        }
        return true;
    }


    public static string[][] GetDStr(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return null;
        }
        const string strColor = "<color=";
        const string endColoe = "</color>";
        const string maohao = "/";
        string[][] arr = null;
        string laststr = str;
        string colorStr = string.Empty;
        string endStr = string.Empty;
        int times = 0;
        while (true)
        {
            if (laststr.Length <= 0)
            {
                break;
            }
            times++;
            if (times > 20)
            {
                break;
            }
            int str_idx = laststr.IndexOf(strColor);
            int end_idx = laststr.IndexOf(endColoe);
            int idx = laststr.IndexOf(maohao);
            int opType = 0;//0：空;1：颜色;2：</color>;
            int type1Idx = idx;
            if (str_idx >= 0
                && ((idx < 0) || (str_idx < idx))
                && ((end_idx < 0) || (str_idx < end_idx)))
            {
                type1Idx = str_idx;
                opType = 1;
            }
            else if (end_idx >= 0
                && ((idx < 0) || (end_idx < idx)))
            {
                type1Idx = end_idx;
                opType = 2;
            }
            if (type1Idx < 0)
            {
                arr = AddStrToArr2(arr, new string[] { "1", laststr.Substring(0, laststr.Length), colorStr });
                break;
            }
            else if (type1Idx == 0)
            {
                if (opType == 0)
                {
                    //如果idx = 0,这时以  为分隔 情况1：有四个字节，代表是个颜色，取出字符串，截去前面的字符（indexOf(>) )
                    //情况2： 剩下的（字符串长度-4）都不是颜色，不做处理，返回
                    if (laststr.Length >= type1Idx + 4)
                    {
                        //情况1
                        arr = AddStrToArr2(arr, new string[] { "2", laststr.Substring(type1Idx + 1, 3) });
                        int subInt = 4;
                        laststr = laststr.Substring(subInt, laststr.Length - subInt);

                    }
                    else
                    {
                        //情况2
                        arr = AddStrToArr2(arr, new string[] { "1", laststr.Substring(type1Idx, laststr.Length - type1Idx) });
                        laststr = string.Empty;
                    }
                }
                else if (opType == 1)
                {
                    colorStr = laststr.Substring(type1Idx + 8, 6);
                    if (!colorStr.Equals(string.Empty) && endStr.Equals(string.Empty))
                    {
                        endStr = colorStr;
                    }
                    int subInt = type1Idx + 15;
                    //因为此时idx=0，此时：这中情况1：剩下的字符串里有四个字节是个颜色，分割出来，截前面的字符串
                    //情况2：没有剩下的不正确的“颜色”，分割剩下的字符串，不做处理返回
                    {
                        //去颜色头且只针对颜色尾，再分割成一个单独的内容
                        str_idx = laststr.IndexOf(strColor, type1Idx + 8);
                        if (str_idx >= 0
                            && ((idx < 0) || (str_idx < idx))
                            && ((end_idx < 0) || (str_idx < end_idx)))
                        {
                            arr = AddStrToArr2(arr, new string[] { "1", laststr.Substring(subInt, str_idx - subInt), colorStr });
                            laststr = laststr.Substring(str_idx, laststr.Length - str_idx);
                            colorStr = endStr;
                        }
                        else if (end_idx >= 0
                            && ((idx < 0) || (end_idx < idx)))
                        {
                            //去</color>
                            arr = AddStrToArr2(arr, new string[] { "1", laststr.Substring(subInt, end_idx - subInt), colorStr });
                            laststr = laststr.Substring(end_idx + 8, laststr.Length - end_idx - 8);
                            colorStr = endStr;
                        }
                        else if (idx >= 0)
                        {
                            arr = AddStrToArr2(arr, new string[] { "1", laststr.Substring(subInt, idx - subInt), colorStr });
                            laststr = laststr.Substring(idx, laststr.Length - idx);
                        }
                        else
                        {
                            arr = AddStrToArr2(arr, new string[] { "1", laststr.Substring(subInt, laststr.Length - subInt), colorStr });
                            laststr = endStr;
                        }
                    }

                }
                else if (opType == 2)
                {
                    laststr = laststr.Substring(end_idx + 8, laststr.Length - end_idx - 8);
                    colorStr = endStr;
                }

            }
            else
            {
                arr = AddStrToArr2(arr, new string[] { "1", laststr.Substring(0, type1Idx), colorStr });
                int subInt = type1Idx;
                laststr = laststr.Substring(subInt, laststr.Length - subInt);
            }
        }
        return arr;
    }

    public static string[][] AddStrToArr2(string[][] strArr, string[] arr)
    {
        if (strArr == null)
        {
            strArr = new string[1][];
            strArr[0] = arr;
            return strArr;
        }
        string[][] tempArr = new string[strArr.Length + 1][];
        System.Array.Copy(strArr, 0, tempArr, 0, strArr.Length);
        tempArr[tempArr.Length - 1] = arr;
        return tempArr;
    }

    #endregion


    #region========================资源加载========================

    public static object[] GetSpritesByBd(AssetBundle bd, string name)
    {
        return bd.LoadAssetWithSubAssets(name, typeof(Sprite));
    }

    public static Sprite GetSpriteFromSubAssets(AssetBundle bd, string name, string subName)
    {
        object[] sps = GetSpritesByBd(bd, name);
        for (int i = 0; sps != null && i < sps.Length; i++)
        {
            Sprite sp = sps[i] as Sprite;
            if (sp.name.IndexOf(subName) >= 0)
            {
                return sp;
            }
        }
        return null;
    }

    #endregion


    /// <summary>
    /// 根据种子创建随机数生成器
    /// </summary>
    /// <returns></returns>
    public static Random GetMyRandom(int seed)
    {
        Random r = new Random(seed);
        return r;
    }

    public static float GetFloatRandomValue(float start, float end)
    {
        float f = (float)(start + (ran.NextDouble() * (end - start)));
        return f;
    }

    public static float GetMyFloatRandomValue(Random myRan, float start, float end)
    {
        float f = (float)(start + (myRan.NextDouble() * (end - start)));
        return f;
    }

    public static int GetMyRandomValue(Random myRan, int start, int end)
    {
        int rtInt = myRan.Next(start, end + 1);
        return rtInt;
    }

    public static byte[] StructToBytes(object structObj, int size)
    {
        byte[] rawdatas = new byte[size];
        IntPtr buffer = Marshal.AllocHGlobal(size);
        Marshal.StructureToPtr(structObj, buffer, false);
        Marshal.Copy(buffer, rawdatas, 0, size);
        Marshal.FreeHGlobal(buffer);
        return rawdatas;
    }
    public static object ByteToStruct(byte[] bytes, Type type)
    {
        int size = Marshal.SizeOf(type);
        if (size > bytes.Length)
        {
            return null;
        }
        IntPtr buffer = Marshal.AllocHGlobal(size);
        Marshal.Copy(bytes, 0, buffer, size);
        object obj = Marshal.PtrToStructure(buffer, type);
        Marshal.FreeHGlobal(buffer);
        return obj;
    }

    //旧的UI的获取精灵
    public static Sprite getSubSpriteByPath(string mainSpritePath, string spriteName)
    {
        UnityEngine.Object[] spriteObj = Resources.LoadAll(mainSpritePath);
        for (int i = 0; spriteObj != null && i < spriteObj.Length; i++)
        {
            if (spriteObj[i].GetType().FullName.IndexOf("Sprite") != -1)
            {
                string name = ((Sprite)spriteObj[i]).name;
                if (name.StartsWith(spriteName))
                {
                    return (Sprite)spriteObj[i];
                }
            }
        }
        return null;
    }
    public static Sprite getSubSpriteBySprites(UnityEngine.Object[] sprites, string spriteName)
    {
        for (int i = 0; sprites != null && i < sprites.Length; i++)
        {
            if (sprites[i].GetType().FullName.IndexOf("Sprite") != -1)
            {
                string name = ((Sprite)sprites[i]).name;
                if (name.StartsWith(spriteName))
                {
                    return (Sprite)sprites[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 该方法获取到的图片，数组里自己定义为长度1
    /// </summary>
    /// <param name="mainSpritePath"></param>
    /// <returns></returns>
    public static Sprite getSingleSpriteByPath(string mainSpritePath)
    {
        UnityEngine.Object[] spriteObj = Resources.LoadAll(mainSpritePath);
        if (spriteObj != null)
        {
            if (spriteObj.Length > 1)
            {
                return (Sprite)spriteObj[1];
            }
            else
            {

                Debug.LogError(mainSpritePath + "不是Sprite");
            }
        }
        else
        {
            Debug.LogError(mainSpritePath + "不存在");
        }
        return null;
    }


    /// <summary>
    /// 得到URI
    /// </summary>
    /// <param name="uriStr"></param>
    /// <returns></returns>
    public static Uri GetUri(string uriStr)
    {
        if (uriStr.StartsWith("http://") == false
            && uriStr.StartsWith("https://") == false)
        {
            uriStr = "http://" + uriStr;
        }
        try
        {
            Uri uri = new Uri(uriStr);
            return uri;
        }
        catch (Exception e)
        {
            Debug.LogWarning(e);
            if ( CPrint.isPrint )
            {
            	Debug.Log("CTools uriStr=" + uriStr);
            }
            
        }
        return null;
    }

    /// <summary>
    /// 取得地址的主机名
    /// </summary>
    /// <param name="uriStr"></param>
    /// <returns></returns>
    public static string GetHost(string uriStr)
    {
        Uri uri = CTools.GetUri(uriStr);
        if (uri != null)
        {
            return uri.Host;
        }
        return string.Empty;
    }


    public static bool isUseHttps = true;

    public static string HttpToHttps(string url)
    {
        if (!isUseHttps)
        {
            return url;
        }
        return url;
    }

    /// <summary>
    /// 主机字节序转网络字节序
    /// </summary>
    /// <returns></returns>
    public static int HostToNetworkOrder(int value)
    {
        return System.Net.IPAddress.HostToNetworkOrder(value);
    }


    #region 着色器处理
    /// <summary>
    /// 一次性找到Shader,有AssetBundle时从AssetBundle里找Shader.
    /// </summary>
    /// <param name="shaderName"></param>
    /// <returns></returns>
    public static Shader FindShader(string shaderName, AssetBundle ab_Shader)
    {
        string shaderNameSrc = shaderName;
        Shader findShader = null;
        if (ab_Shader == null)
        {
            Debug.LogError("CTools ab_Shader=null");
            findShader = Shader.Find(shaderName);
        }
        else
        {

            int idx = shaderName.LastIndexOf("/");
            if (idx > -1)
            {
                shaderName = shaderName.Substring(idx + 1);
            }
            Debug.LogError("CTools shaderName=" + shaderName);
            findShader = ab_Shader.LoadAsset(shaderName) as Shader;

        }

        if (null == findShader)
        {
            Debug.LogError("CTools 未找到shader, shaderName=" + shaderName + "，原名=" + shaderNameSrc);
        }
        return findShader;
    }
    #endregion == 着色器处理 end ==


    #region===============刚体===============
    public static void SetRigidbodyCons(Rigidbody rb)
    {
        rb.constraints = RigidbodyConstraints.FreezeAll;

        rb.constraints = RigidbodyConstraints.None;
    }

    public static void SetCollisionDetectionMode(Rigidbody rb, int t)
    {
        if (t == 0)
            rb.collisionDetectionMode = CollisionDetectionMode.Discrete;
        else if (t == 1)
            rb.collisionDetectionMode = CollisionDetectionMode.Continuous;
        else if (t == 2)
            rb.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
    }

    public static bool CheckCollisionDetectionModeIsAtDiscrete(Rigidbody rb)
    {
        return rb.collisionDetectionMode == CollisionDetectionMode.Discrete;
    }
    #endregion ==============刚体 end =============

    #region === 射线 ===

    public static RaycastHit Raycast(Ray ray, RaycastHit hit)
    {
        if (Physics.Raycast(ray, out hit))
        {
            return hit;
        }
        return hit;
    }
    #endregion === 射线 end ===

    #region == 力学 ==
    public static void AddForce(Rigidbody rb, float x, float y, float z)
    {
        rb.AddForce(x, y, z, ForceMode.Acceleration);
    }

    public static void AddForceAtPosition(Rigidbody rb, Vector3 forgeVec, Vector3 pos)
    {
        rb.AddForceAtPosition(forgeVec, pos);
    }
    #endregion == 力学 end ==

    #region === ui ===
    public static void AddUIInputOnSubmit(UIInput input, EventDelegate.Callback OnSubmit)
    {
        if (input != null)
        {
            EventDelegate.Add(input.onSubmit, OnSubmit);
        }
    }

    public static void AddUIInputOnChange(UIInput input, EventDelegate.Callback OnChange)
    {
        if (input != null)
        {
            EventDelegate.Add(input.onChange, OnChange);
        }
    }

    public static void SetUIWidgetPivot(UIWidget widget, int pivot)
    {
        if (pivot == 0)
        {
            widget.pivot = UIWidget.Pivot.Left;
        }
        else
        {
            widget.pivot = UIWidget.Pivot.Right;
        }
    }

    public static string Round(float num, int count)
    {
        return System.Math.Round(num, count).ToString();
    }

    public static GameObject LoadGameObject(string path, string bdName)
    {
        if (!isNull(bdName))
        {
            AssetBundle ab = LoadBundleSync(bdName);
            if (ab != null)
                return (GameObject)ab.LoadAsset("Assets/" + path + ".prefab");
        }
        return null;
    }

    public static object LoadObject(string path, string bdName)
    {
        if (!isNull(bdName))
        {
            AssetBundle ab = LoadBundleSync(bdName);
            if (ab != null)
                return ab.LoadAsset("Assets/" + path);
        }
        return null;
    }

    public static bool IsInEditorMode()
    {
        return false;
    }
    #endregion === ui end ===

    /// <summary>
    /// 获取物体的屏幕绝对坐标
    /// </summary>
    /// <param name="tm"></param>
    /// <returns></returns>
    public static Vector3 GetWidgetScreenPos(Transform ctrl)
    {
        Vector3 pos = ctrl.localPosition;
        while (null != ctrl.parent)
        {
            ctrl = ctrl.parent;
            if (null != ctrl.GetComponent<UICamera>() || (null != ctrl.GetComponent<UIAnchor>())) break;
            pos += ctrl.localPosition;
        }


        return pos;
    }

    public static Texture2D RotateTexture(Texture2D texture, float eulerAngles)
    {
        int w = texture.width;
        int h = texture.height;
        Texture2D newTexture = new Texture2D(h, w);

        for (int i = 0; i < w; i++)
        {
            for (int j = 0; j < h; j++)
            {
                Color pix = texture.GetPixel(i, j);
                newTexture.SetPixel(j, w - 1 - i, pix);
            }
        }
        newTexture.Apply();

        return newTexture;
    }
    public static void DeleteDirectoryByDir(string filePath)
    {
        if (Directory.Exists(filePath))
        {
            Directory.Delete(filePath, true);
        }
    }

    public static void ClearCache()
    {
        AssetFileManager.LoadBundleVersions_ClearCache();
    }
    /// <summary>
    /// 计算label的实际行宽和行高
    /// </summary>
    /// <param name="label"></param>
    /// <returns></returns>
    public static Vector2 GetUILabelWH(UILabel label)
    {
        if (label == null)
        {
            return new Vector2(0, 0);
        }
        Vector2 labelOriginalSize = label.printedSize;
        float width = labelOriginalSize.x * label.transform.localScale.x;
        float height = labelOriginalSize.y * label.transform.localScale.y;
        return new Vector2(width, height);
    }

    /// <summary>
    /// 设置label的文本，超出限制在后面加"..."
    /// </summary>
    /// <param name="label"></param>
    /// <param name="limitW"></param>
    public static void SetLabText_LimitW(UILabel lab, float limitW)
    {
        //主要是为了末尾的小点点留算宽度
        float limitWidth = limitW - 15;
        string tempText = lab.text;
        int cutCount = 0;

        float width = GetUILabelWH(lab).x;
        if (width <= limitW)
        {
            return;
        }
        do
        {
            width = GetUILabelWH(lab).x;
            if (width <= limitWidth)
            {
                break;
            }
            cutCount++;
            tempText = tempText.Remove(tempText.Length - 1);
            lab.text = tempText;

        } while (true);
        if (cutCount > 0)
        {
            try
            {
                int pointCount = 0;
                char[] c = tempText.ToCharArray();
                if (c != null)
                {
                    for (int i = c.Length - 1; i >= 0; i--)
                    {
                        if (c[i] == '.')
                        {
                            pointCount++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                if (pointCount <= 0)
                {
                    tempText += "...";
                }
                else if (pointCount <= 1)
                {
                    tempText += "..";
                }
                else if (pointCount <= 2)
                {
                    tempText += ".";
                }
            }
            catch (Exception e)
            {
                Debug.LogError("CTools  e:" + e);
                tempText += "...";
            }
        }
        lab.text = tempText;
    }

    #region == 解决做包时ios保存AB的过度占内存问题 ==
    /// <summary>
    /// 是否编辑器运行模式且执行的平台是IOS
    /// </summary>
    /// <returns></returns>
    public static bool CheckIsEditorIos()
    {
#if UNITY_EDITOR
        return API.isInGameWorld && Application.platform == RuntimePlatform.IPhonePlayer;
#else
        return false;
#endif
    }
    #endregion


}
