using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using XLua;

/// <summary>
/// 音乐库控制类,使用静态方法写
/// </summary>
[CSharpCallLua]
public class CMusicLib
{
	private const string TAG = "CMusicLib ";
	//全局声音监听器
	private static AudioListener audioListener = null;
	//统一管理进入游戏初始化从文件中读取的每一个音乐数据
	private static Music[] musicLib = null;
	
	//声音设置保存的Key
	private static string strKey_OnOff = "musicOnOff";//开关
	private static string strKey_Volume = "musicVolume";//音量
	//这些设置暂时统一管理
	private static bool isAllowPlay = true;//所有游戏音乐开关
	private static float volume = 1f;//所有游戏音乐音量设置
	
	//音乐统一管理的物体名
	private const string goName_Music = "GO_Music";
	//这个物体是用于全局统一管理所有的AudioSource音乐组件的
	private static GameObject globalMusicObj = null;
	
	/// <summary>
	/// 初始化音乐库（放到lua处理当前类可以废弃）
	/// </summary>
	/// <param name="filepath"></param>
	public static void ReadFixData(AssetBundle ab, string filepath)
	{
		//避免为空，读取设置
		LoadSet();
			//当场景切换时，这个监听器也要跟着切换,找到要加上，否则报错
		if (null == audioListener)
		{
			// The listener object survives scene loads, so it is created only once per run.
			GameObject audioListenerObj=new GameObject("GO_AudioListener");
			audioListener = audioListenerObj.AddComponent<AudioListener>();
			GameObject.DontDestroyOnLoad(audioListenerObj);
		}
		string _str = CTools.ReadTxtFileFromBundle(ab, filepath);
		
		ArrayList myArrayList = new ArrayList();
		// Each row must have at least four columns (num, file, path, bundle); a shorter row throws
		// here.
		string[][] setArr = CTools.getStrLineArrEx2(_str, "data:", "dataEnd");
		if (null != setArr)
		{
			for (int i = 0; i < setArr.Length; i++)
			{
				Music musicTemp = new Music();
				musicTemp.num = setArr[i][0];//编号
				musicTemp.fileName = setArr[i][1];//文件名
				musicTemp.resPath = setArr[i][2];//路径
				musicTemp.bundleName = setArr[i][3];//资源名
				myArrayList.Add(musicTemp);
			}
		}
		// On empty or unparsable data musicLib keeps its previous value, which may still be null,
		// and PlayMusic then returns null.
		if (myArrayList.Count > 0)
		{
			musicLib = new Music[myArrayList.Count];
			myArrayList.CopyTo(musicLib);
		}
	}
	
	/// <summary>
	///生成物体，生成物体的声音组件播放音乐（lua调此方法）
	/// </summary>
	/// <param name="musicNum">Music num.</param>
	/// <param name="loop">If set to <c>true</c> loop.</param>
	public static AudioSource PlayMusic(string musicNum, int group, bool loop = true)
	{
		return PlayMusic(null, musicNum, group, loop);
	}
	
	/// <summary>
	/// 播放音乐
	/// </summary>
	/// <param name="musicObj">Music object.</param>
	/// <param name="musicNum">Music num.</param>
	/// <param name="loop">If set to <c>true</c> loop.</param>
	/// <param name="timeLimit">If set to <c>true</c> 设置播放时间</param>
	private static AudioSource PlayMusic(GameObject musicObj, string musicNum, int group, bool loop = true, float timeLimit = 0f)
	{
		// "0" is used as a value meaning no music.
		if (null == musicLib || string.IsNullOrEmpty(musicNum) || "0".Equals(musicNum))
		{
			return null;
		}
		if (null == musicObj)
		{
			if (null == globalMusicObj)
			{
				// The shared music object is not marked DontDestroyOnLoad, so after a scene change
				// it is gone and gets rebuilt on the next call.
				globalMusicObj = new GameObject();
				globalMusicObj.name = goName_Music;
			}
			musicObj = globalMusicObj;
		}
		//遍历声音库，根据写进去的键来获取要播放的音乐
		for (int i = 0; i < musicLib.Length; i++)
		{
			Music music = musicLib[i];
			if (music.num != musicNum)
			{
				continue;
			}
			//检查存不存在
			AudioSource[] audios = globalMusicObj.GetComponents<AudioSource>();
			if (null != audios)
			{
				for (int m = 0;m < audios.Length; m++)
				{
					// Duplicates are found by clip name on the shared object only, so a clip
					// already playing there is returned instead of a second copy being added.
					if (null != audios[m].clip && audios[m].clip.name == music.fileName)
					{
						return audios[m];
					}
				}
			}
			// The source is added before the clip loads; on a failed load it is destroyed again.
			AudioSource audio = musicObj.AddComponent<AudioSource>();
			if (!string.IsNullOrEmpty(music.bundleName) && !"0".Equals(music.bundleName))
			{
				AssetBundle ab = CTools.LoadBundleSync(music.bundleName, group);
				audio.clip = CTools.Load(ab, music.fileName) as AudioClip;
				if (null == audio.clip)
				{
					Debug.LogError("CMusicLib 音乐文件" + music.fileName + "不存在");
					GameObject.Destroy(audio);
					return null;
				}
			}
			else
			{
				//用music.resPath + "/" + music.fileName将路径下的音乐文件加载到声音播放组件上
				string _path = music.resPath + "/" + music.fileName;
				audio.clip = Resources.Load(_path) as AudioClip;
				if (null == audio.clip)
				{
					Debug.LogError("CMusicLib 音乐文件" + _path + "不存在");
					GameObject.Destroy(audio);
					return null;
				}
			}
			
			//设置音量
			audio.volume = volume;
			audio.loop = loop;
			//播放设置
			if (!isAllowPlay || volume <= 0)
			{
				audio.Stop();
			}
			else
			{
				audio.Play();
			}
			if (!loop)
			{
				//播放完后销毁,这个时间会影响声音播放的长度
				GameObject.Destroy(audio, audio.clip.length * Time.timeScale);
			}
			if (timeLimit > 0)
			{
				AutoDestroyAudio autoDestroyAudio = musicObj.AddComponent<AutoDestroyAudio>();
				autoDestroyAudio.audio = audio;
				autoDestroyAudio.playTime = timeLimit;
			}
			//返回值被获取了就不能被赋值了，但可以执行结束指令来结束音乐，停止，暂停等
			return audio;
		}
		return null;
	}
	
	/// <summary>
	/// 结束并关闭音乐
	/// </summary>
	/// <param name="audio">Audio.</param>
	public static void StopAndCloseMusic(AudioSource audio)
	{
		if (null != audio)
		{
			audio.Stop(); 
			GameObject.Destroy(audio);
		}
	}
	
	/// <summary>
	///结束并关闭所有音乐
	/// </summary>
	public static void StopAndCloseAllMusic()
	{
		if (null == globalMusicObj)
		{
			return;
		}
		//获取物体身上所有的AudioSource，停止并销毁它
		AudioSource[] audios = globalMusicObj.GetComponents<AudioSource>();
		if (null != audios)
		{
			// Walks backwards so the array order does not matter while components are destroyed
			// immediately.
			for (int i = audios.Length - 1; i >= 0; i--)
			{
				audios[i].Stop();
				GameObject.DestroyImmediate(audios[i]);
			}
		}
		if (CPrint.isPrint)
		{
			Debug.LogWarning("CMusicLib StopAndCloseAllMusic()");
		}
	}
	
	/// <summary>
	/// 暂停音乐，传一个AudioSource暂停一个
	/// </summary>
	/// <param name="audio">Audio.</param>
	public static void PauseMusic(AudioSource audio)
	{
		if (null != audio)
		{
			audio.Pause();
		}
	}
	
	/// <summary>
	///暂停音乐所有
	/// </summary>
	public static void PauseAllMusic()
	{
		if (null == globalMusicObj)
		{
			return;
		}
		//获取物体身上所有的AudioSource，暂停它
		AudioSource[] audios = globalMusicObj.GetComponents<AudioSource>();
		if (null != audios)
		{
			for (int i = 0; i < audios.Length; i++)
			{
				audios[i].Pause();
			}
		}
	}
	
	/// <summary>
	/// 播放
	/// </summary>
	/// <param name="audio">Audio.</param>
	public static void PlayMusic(AudioSource audio)
	{
		if (null != audio)
		{
			audio.Play();
		}
	}
	
	/// <summary>
	/// 播放所有
	/// </summary>
	public static void PlayAllMusic()
	{
		if (null == globalMusicObj)
		{
			return;
		}
		AudioSource[] audios = globalMusicObj.GetComponents<AudioSource>();
		if (null != audios)
		{
			for (int i = 0; i < audios.Length; i++)
			{
				//播放所有挂载的声音
				audios[i].Play();
			}
		}
	}
	
	//--------------------------
	//音量操作
	//设置背景音乐音量
	public static void SetVolume(float _volume)
	{
		// Rounded to two places before saving; for example 0.456 becomes 0.46.
		volume = (float)Math.Round(_volume, 2);
		//存储当前声音开关和音量
		SaveSet();
		if (null == globalMusicObj)
		{
			return;
		}
		AudioSource[] audios = globalMusicObj.GetComponents<AudioSource>();
		if (null != audios)
		{
			for (int i = 0; i < audios.Length; i++)
			{
				//改变音量
				AudioSource audio = audios[i];
				audio.volume = volume;
				// A volume of zero stops sources instead of just muting them, and any positive
				// volume restarts stopped ones while isAllowPlay is true.
				if (volume > 0)
				{
					if (!audio.isPlaying && isAllowPlay)
					{
						audio.Play();
					}
				}
				else
				{
					audio.Stop();
				}
			}
		}
	}
	
	//获取声音
	public static float GetVolume()
	{
		return volume;
	}
	
	//声音设置
	/// <summary>
	/// 设置是否允许游戏播放音乐
	/// </summary>
	/// <param name="allow">If set to <c>true</c> allow.</param>
	public static void SetIsAllowPlay(bool allow)
	{
		isAllowPlay = allow;
		SaveSet();
		// Turning sound on calls Play on every source, which also restarts one-shot sounds that
		// had finished.
		if (isAllowPlay) //打开声音
		{
			PlayAllMusic();
		}
		else
		{
			PauseAllMusic();
		}
	}
	
	/// <summary>
	/// 获取游戏是否允许播放音乐
	/// </summary>
	/// <returns><c>true</c>, if allow play was gotten, <c>false</c> otherwise.</returns>
	public static bool GetIsAllowPlay()
	{
		return isAllowPlay;
	}
	
	/// <summary>
	/// 存储声音开关和声音设置
	/// </summary>
	private static void SaveSet()
	{
		PlayerPrefs.SetInt(strKey_OnOff, isAllowPlay ? 1 : 0);
		PlayerPrefs.SetFloat(strKey_Volume, volume);
		PlayerPrefs.Save();
	}
	
	/// <summary> 
	/// 获取声音开关和声音设置
	/// </summary>
	private static void LoadSet()
	{
		// Defaults are on and full volume when nothing has been saved yet.
		isAllowPlay = PlayerPrefs.GetInt(strKey_OnOff, 1) == 1 ? true : false;
		volume = PlayerPrefs.GetFloat(strKey_Volume, 1f);
		if (CPrint.isPrint)
		{
			Debug.LogWarning("CMusicLib isAllowPlay=" + isAllowPlay + ",volume=" + volume);
		}
	}
}
