/*
 * Holds one sound's id, file and bundle location, and its loaded AudioClip.
 */
using UnityEngine;

//声音数据结构
public class Sound{
    
    public string num;//声音的编号唯一
    public string fileName;//声音的文件名
    public string resPath;
    public string bundleName;//声音存储在包体中的名字，就等于，存储的目录
    public AudioClip ac;//声音的数据
}
