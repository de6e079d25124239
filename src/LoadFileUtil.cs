/*
 * Returns a file from the Builds/Txt folder under Application.dataPath as a UTF-8 string, but only
 * while API.isHaveDownloadBundle is false. A missing file is logged and returns null.
 */
using System.IO;
using UnityEngine;
[XLua.LuaCallCSharp]
public class LoadFileUtil : MonoBehaviour
{
	private const string TAG = "LoadFileUtil ";

    static public string LoadTxtData(string txtFileName)
    {
        bool isEncrypt = false;
        if (API.isHaveDownloadBundle)
        {
            isEncrypt = true;
        }
		if(isEncrypt == false)
        {
            string filePath = Application.dataPath + "/Builds/Txt/" + txtFileName;
            if (System.IO.File.Exists(filePath) == false)
            {
                Debug.LogError("文件" + filePath + "不存在");
                return null;
            }
            //先把数据从资源中读取出来
            byte[] dataArr_byte = System.IO.File.ReadAllBytes(filePath);
            //用utf-8解码成字符串，字符串已按utf-8格式获取
            return System.Text.Encoding.UTF8.GetString(dataArr_byte);
        }
        return null;
    }
}
