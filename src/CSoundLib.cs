/*
 * Keeps a table of numbered sound effects read from a text file in an AssetBundle, and plays them
 * by number on AudioSource components. Each clip is loaded either from its own bundle or from
 * Resources. Most sources are added to one shared, lazily created GameObject, and the pause,
 * resume, stop and volume methods act on that object's sources as a group. An on/off flag and a
 * volume, stored in PlayerPrefs, gate playback started by number or by file. ReadFixData must run
 * first: it restores the saved settings and fills the table, and until then the number-based play
 * and lookup methods return null.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using XLua;

[CSharpCallLua]
public class CSoundLib
{
    /// <summary>
    /// Prefix for this class's log lines.
    /// </summary>
    private const string TAG = "CSoundLib ";
    //特效声音播放
    private static object myLock = new object();
    /// <summary>
    /// Loaded table, null until ReadFixData finds at least one row, and replaced as a whole by a
    /// later load that has rows. Lookups scan it in order and take the first entry whose num
    /// matches.
    /// </summary>
    private static Sound[] soundLib = null;
    private const string goName_Sound = "GO_Sound";
    /// <summary>
    /// Shared object that receives the AudioSources from PlaySound and playSoundByFile when no
    /// object is given. It is created on first need under myLock, and recreated after being
    /// destroyed because Unity's == null is true for destroyed objects.
    /// </summary>
    private static GameObject globalSoundObj = null;
    //------------------------------特效声音相关：存储-----------------
    private static string strKey_OnOff = "soundOnOff";
    /// <summary>
    /// PlayerPrefs keys for the on/off flag and the volume. SaveSet and LoadSet use both.
    /// </summary>
    private static string strKey_Volume = "soundVolume";
    /// <summary>
    /// These defaults apply until LoadSet runs inside ReadFixData. After that the saved values
    /// replace them, or on and 1 when nothing was saved.
    /// </summary>
    private static bool isAllowPlay = true;
    private static float volume = 1;

    ///***************************************************
    ///Description：从一个二进制流解析出特效声音库
    ///Input：	@ab特效声音文件的二进制流存放到
    ///		@filepath特效声音路径文件
    ///***************************************************
    public static void ReadFixData(AssetBundle ab, string filepath)
    {
        // Restores the saved on/off flag and volume before the table is read.
        LoadSet();

        string scrStr = CTools.ReadTxtFileFromBundle(ab, filepath);
        ArrayList sList = new ArrayList();
        String[][] str2dLine = null;
        // Each row is read by position: 0 is the number, 1 the file name, 2 the Resources folder
        // and 3 the bundle name. Rows need at least four columns.
        str2dLine = CTools.getStrLineArrEx2(scrStr, "data:", "dataEnd");
        if (str2dLine != null)
        {
            for (int i = 0; i < str2dLine.Length; i++)
            {
                Sound sound = new Sound();
                sound.num = str2dLine[i][0];
                sound.fileName = str2dLine[i][1];
                sound.resPath = str2dLine[i][2];
                sound.bundleName = str2dLine[i][3];

                // A bundle name that is neither empty nor "0" loads the clip from that bundle by
                // file name. Otherwise the clip comes from Resources.
                if (!string.IsNullOrEmpty(sound.bundleName) && !"0".Equals(sound.bundleName))
                {
                    AssetBundle soundAB = CTools.LoadBundleSync(sound.bundleName);
                    if (soundAB != null)
                    {
                        sound.ac = CTools.Load(soundAB, sound.fileName) as AudioClip;
                        if (sound.ac == null)
                        {
                            Debug.LogError(CSoundLib.TAG + "音效文件" + sound.fileName + "不存在");
                        }
                    }
                    else {
                        Debug.LogError(CSoundLib.TAG + "音效文件" + sound.fileName + "不存在");
                    }
                }
                else
                {
                    // Example: resPath "Sound" and fileName "click" give the Resources path
                    // "Sound/click".
                    string soundpath = sound.resPath + "/" + sound.fileName;
                    sound.ac = (Resources.Load(soundpath)) as AudioClip;
                    if (sound.ac == null)
                    {
                        Debug.LogError(CSoundLib.TAG + "音效文件" + soundpath + "不存在");
                    }
                }
                // Entries whose clip failed to load are still added, so their number exists in the
                // table but plays nothing.
                sList.Add(sound);
            }
        }

        //转为数组
        if (sList.Count > 0)
        {
            // With no rows, the previous table, or null, is kept.
            soundLib = new Sound[sList.Count];
            sList.CopyTo(soundLib);
        }
    }

    /// <summary>
    /// Plays on the shared global object with no time limit.
    /// </summary>
    public static AudioSource PlaySound(string soundNum, bool loop = false)
    {
        return PlaySound(null, soundNum, loop);
    }

    /// <summary>
    /// Finds the first table entry with a matching number and plays it on a new AudioSource added
    /// to soundObj, or to the shared global object when soundObj is null. Returns null when
    /// playback is off, the volume is 0 or below, the number is empty or "0", no entry matches, or
    /// the first match has no clip.
    /// </summary>
    private static AudioSource PlaySound(GameObject soundObj, string soundNum, bool loop = false, float timeLimit = 0)
    {
        if (soundLib == null || !isAllowPlay || volume <= 0 || string.IsNullOrEmpty(soundNum) || "0".Equals(soundNum))
        {
            return null;
        }
        // The lock covers only the lazy creation of the global object; the table scan and
        // AddComponent run outside it.
        lock (myLock)
        {
            if (soundObj == null)
            {
                if (globalSoundObj == null)
                {
                    globalSoundObj = new GameObject();
                    globalSoundObj.name = goName_Sound;
                }
                soundObj = globalSoundObj;
            }
        }

        for (int i = 0; i < soundLib.Length; ++i)
        {
            Sound sound = soundLib[i];
            if (sound.num != soundNum)
                continue;
            if (null == sound.ac)
                return null;
            // Each call adds a fresh AudioSource, so repeated plays of one number overlap instead
            // of restarting a single source.
            AudioSource audio = soundObj.AddComponent<AudioSource>();
            //--------set para---
            audio.clip = sound.ac;
            audio.loop = loop;
            audio.volume = volume;
            //--------play----
            audio.Play();

            // A one-shot source removes itself after the clip length times Time.timeScale, so a 2
            // s clip at timeScale 0.5 gives a 1 s delay. Looping sources stay until they are
            // stopped.
            if (!loop)
                GameObject.Destroy(audio, audio.clip.length * Time.timeScale);
            // A positive limit also adds an AutoDestroyAudio component that is given the source
            // and the limit.
            if (timeLimit > 0)
            {
                AutoDestroyAudio ins = soundObj.AddComponent<AutoDestroyAudio>();
                ins.audio = audio;
                ins.playTime = timeLimit;
            }
            return audio;
        }
        return null;
    }
    ///***************************************************
    ///Description：播放音效
    ///Input：	@audio音效对象，传null时自动创建一个音效对象
    ///		@soundNum音效编号
    ///		@loop是否循环播放
    ///Output：	返回播放用的AudioSource
    ///***************************************************
    public static AudioSource PlayVoice(AudioSource audio, string soundNum, bool loop)
    {
        // Unlike PlaySound, the source is either the one passed in or one on a new object of its
        // own, never the global object. StopAllSound and the group pause, resume and volume calls
        // therefore do not reach it, and it is not destroyed when the clip ends.
        if (soundLib == null || !isAllowPlay || volume <= 0 || string.IsNullOrEmpty(soundNum) || "0".Equals(soundNum))
        {
            return null;
        }
        if (audio == null)
        {
            // The new object is created before the table is searched, so it remains even when no
            // number matches.
            GameObject go = new GameObject();
            go.name = goName_Sound;
            audio = go.AddComponent<AudioSource>();
        }
        for (int i = 0; i < soundLib.Length; ++i)
        {
            Sound sound = soundLib[i];
            if (sound.num != soundNum)
                continue;
            // The first matching entry is played even if its clip is null, and a passed-in source
            // has its clip replaced.
            audio.clip = sound.ac;
            audio.loop = loop;
            audio.volume = volume;
            audio.Play();
            return audio;
        }
        return null;
    }
    ///***************************************************
    ///Description：播放音效
    ///Input：	@soundObj挂载音效的对象，传null时使用全局音效对象
    ///		@filepath音效资源路径
    ///		@loop是否循环播放
    ///		@timeLimit播放时长限制
    ///Output：	返回播放用的AudioSource
    ///***************************************************
    public static AudioSource playSoundByFile(GameObject soundObj, string filepath, bool loop = false, float timeLimit = 0)
    {
        Sound sound = new Sound(); //直接从文件里加载，不存储
        //只加载声音
        sound.ac = (Resources.Load(filepath)) as AudioClip;
        // Unlike PlaySound, there is no check on the path string or on the sound table here, but a
        // path that loads no clip returns null.
        if (!isAllowPlay || volume <= 0 || null == sound.ac)
        {
            return null;
        }
        // Same lazy setup of the global object as in PlaySound.
        lock (myLock)
        {
            if (soundObj == null)
            {
                if (globalSoundObj == null)
                {
                    globalSoundObj = new GameObject();
                    globalSoundObj.name = goName_Sound;
                }
                soundObj = globalSoundObj;
            }
        }

        AudioSource audio = soundObj.AddComponent<AudioSource>();
        //--------set para---
        audio.clip = sound.ac;
        audio.loop = loop;
        audio.volume = volume;
        //--------play----
        audio.Play();

        // Same cleanup as PlaySound: a one-shot source is destroyed after the clip length times
        // Time.timeScale.
        if (!loop)
            GameObject.Destroy(audio, audio.clip.length * Time.timeScale);
        if (timeLimit > 0)
        {
            AutoDestroyAudio ins = soundObj.AddComponent<AutoDestroyAudio>();
            ins.audio = audio;
            ins.playTime = timeLimit;
        }
        return audio;
    }

    ///***************************************************
    ///Description：停止音效并关闭
    ///Input：	@audio音效对象
    ///***************************************************
    public static void StopAndCloseSound(AudioSource audio)
    {
        // Removes only the AudioSource component. Its GameObject, which may be the shared global
        // one, stays.
        if (audio != null)
        {
            audio.Stop();
            GameObject.Destroy(audio);
        }
    }

    public static void StopAndDestroySound(AudioSource audio)
    {
        // Destroys the whole GameObject. Used on a source from PlaySound, this removes the global
        // object and every source on it, and the next play recreates the object.
        if (audio != null)
        {
            audio.Stop();
            GameObject.Destroy(audio.gameObject);
        }
    }

    ///***************************************************
    ///Description：停止所有的声音
    ///Input：	无
    ///***************************************************
    public static void StopAllSound()
    {
        // Only sources on the global object are stopped and removed. PlayVoice sources and sources
        // on caller-supplied objects are untouched.
        if (globalSoundObj == null)
            return;
        AudioSource[] audios = globalSoundObj.GetComponents<AudioSource>();
        if (audios != null)
        {
            for (int i = 0; i < audios.Length; i++)
            {
                audios[i].Stop();
                GameObject.Destroy(audios[i]);
            }
        }
    }

    ///***************************************************
    ///Description：获取声音发生对象
    ///Input：	@soundNum音效编号
    ///Output：	返回对应的AudioClip
    ///***************************************************
    public static AudioClip GetAudioClip(string soundNum)
    {
        // Returns the first matching clip regardless of the on/off flag or volume. It returns null
        // when the table is not loaded or no entry matches.
        if (soundLib == null)
            return null;
        for (int i = 0; i < soundLib.Length; ++i)
        {
            Sound sound = soundLib[i];
            if (sound.num == soundNum)
                return sound.ac;
        }
        return null;
    }

    ///***************************************************
    ///Description：暂停音效
    ///Input：	@audio音效对象
    ///***************************************************
    public static void PauseSound(AudioSource audio)
    {
        // The source is paused but not destroyed.
        if (audio != null)
            audio.Pause();
    }

    ///***************************************************
    ///Description：暂停全部音效
    ///Input：	无
    ///***************************************************
    public static void PauseAllSound()
    {
        // Pauses only the sources on the global object.
        if (null == globalSoundObj)
            return;
        AudioSource[] audios = globalSoundObj.GetComponents<AudioSource>();
        if (audios != null)
        {
            for (int i = 0; i < audios.Length; i++)
            {
                audios[i].Pause();
            }
        }
    }

    ///***************************************************
    ///Description：恢复音效
    ///Input：	@audio音效对象
    ///***************************************************
    public static void PlaySound(AudioSource audio)
    {
        // Calls Play without checking the on/off flag or the volume.
        if (audio != null)
            audio.Play();
    }

    ///***************************************************
    ///Description：恢复全部音效
    ///Input：	无
    ///***************************************************
    public static void PlayAllSound()
    {
        // Plays every source on the global object, again without checking the on/off flag. Sources
        // that had already finished start over.
        if (null == globalSoundObj)
            return;
        AudioSource[] audios = globalSoundObj.GetComponents<AudioSource>();
        if (audios != null)
        {
            for (int i = 0; i < audios.Length; i++)
            {
                audios[i].Play();
            }
        }
    }
    //------------------------------特效声音相关：存储-----------------
    public static void SetVolume(float _volume)
    {
        // Rounded to two decimals before saving; 0.456 becomes 0.46. Sources already on the global
        // object take it here, new ones when they start.
        volume = (float)Math.Round(_volume, 2);
        // Saves both settings, not only the volume.
        SaveSet();
        if (null == globalSoundObj)
            return;
        AudioSource[] audios = globalSoundObj.GetComponents<AudioSource>();
        if (audios != null)
        {
            for (int i = 0; i < audios.Length; i++)
            {
                audios[i].volume = volume;
            }
        }
    }

    public static float GetVolume()
    {
        return volume;
    }

    public static void SetIsAllowPlay(bool allow)
    {
        // Turning playback off pauses the global object's sources. Turning it back on resumes
        // nothing and only allows new playback.
        isAllowPlay = allow;
        SaveSet();
        if (isAllowPlay)
        {
        }
        else
        {
            PauseAllSound();
        }
    }

    public static bool GetIsAllowPlay()
    {
        return isAllowPlay;
    }

    private static void SaveSet()
    {
        // The flag is stored as 1 or 0, and PlayerPrefs.Save writes both keys to storage in one
        // call.
        PlayerPrefs.SetInt(CSoundLib.strKey_OnOff, CSoundLib.isAllowPlay ? 1 : 0);
        PlayerPrefs.SetFloat(CSoundLib.strKey_Volume, volume);
        PlayerPrefs.Save();
    }

    private static void LoadSet()
    {
        // Missing keys default to on and full volume. Any stored int other than 1 reads as off.
        CSoundLib.isAllowPlay = (PlayerPrefs.GetInt(CSoundLib.strKey_OnOff, 1) == 1);
        CSoundLib.volume = PlayerPrefs.GetFloat(CSoundLib.strKey_Volume, 1);
        // Logs the loaded values only when CPrint's logging switch is on.
        if (CPrint.isPrint)
            Debug.LogWarning(TAG + "isAllowPlay=" + CSoundLib.isAllowPlay + ",volume=" + CSoundLib.volume);
    }
}
