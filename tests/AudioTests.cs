/*
 * Drives the sound and music libraries from Lua from start to finish. Tables come from one bundle
 * and clips from another, and the returned AudioSources are checked for clip, volume, play state
 * and lifetime as frames pass. Stored preferences are read at the end to confirm that on/off and
 * volume changes were saved.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Lua plays sounds and music from tables in a bundle text; on/off and volume are kept in PlayerPrefs.
public class AudioTests
{
	[Fact]
	public void SoundAndMusicFromLua()
	{
		TestHost.Reset();
		string prefs = Application.persistentDataPath;
		// Points the data folder at a new temporary path for this run only. The old path is kept
		// in prefs, and finally puts it back and removes the folder.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "audio-tests-" + Guid.NewGuid().ToString("N"));
		try
		{
			// Sound row 2 names the clip gone, which audio_sfx never holds, so it is the row whose
			// clip fails to load. The music row looks up bgm under Music.
			TestBundles.Write("audio_tables", "sound.txt", "data:\r\n1\tclick\t0\taudio_sfx\r\n2\tgone\t0\taudio_sfx\r\ndataEnd",
				"music.txt", "data:\r\n1\tbgm\tMusic\t0\r\ndataEnd");
			TestBundles.Write("audio_sfx", "click.wav", TestBundles.Wav(1));
			PlayerPrefs.SetFloat("musicVolume", 0.5f);
			// SetVolume(0.456) is stored as 0.46, the value every sound volume below expects. That
			// includes the file sound requested at 0.5. Music keeps the 0.5 from prefs. bgm is
			// global so later chunks can reach it.
			object[] r = TestHost.Lua(@"
				local ab = CS.CTools.LoadBundleSync('audio_tables')
				CS.CSoundLib.ReadFixData(ab, 'sound.txt')
				CS.CMusicLib.ReadFixData(ab, 'music.txt')
				CS.CSoundLib.SetVolume(0.456)
				local holder = CS.UnityEngine.GameObject('holder')
				bgm = CS.CMusicLib.PlayMusic('1', 0, true)
				return CS.CSoundLib.PlaySound('1'), CS.CSoundLib.PlayVoice(nil, '1', true), bgm, CS.CMusicLib.PlayMusic('1', 0),
					CS.CSoundLib.playSoundByFile(holder, 'Music/bgm', true, 0.5), holder");
			AudioSource click = (AudioSource)r[0], voice = (AudioSource)r[1], bgm = (AudioSource)r[2];
			Assert.Equal(("click", "GO_Sound", 0.46f, true), (click.clip.name, click.gameObject.name, click.volume, click.isPlaying));
			Assert.Equal((0.46f, 0.46f), (voice.volume, ((AudioSource)r[4]).volume));
			// A row whose clip failed to load and a path that loads no clip play nothing and add no source.
			Assert.Equal(new object[] { null, null, null }, TestHost.Lua("local h = CS.UnityEngine.GameObject('h') return CS.CSoundLib.PlaySound('2'), " +
				"CS.CSoundLib.playSoundByFile(h, 'Music/none'), h:GetComponent(typeof(CS.UnityEngine.AudioSource))"));
			Assert.Equal(("bgm", true, 0.5f), (bgm.clip.name, bgm.isPlaying, bgm.volume));
			// Asking again for the track that is already playing returns the same source.
			Assert.Same(bgm, r[3]);
			// After twelve 0.1 s frames the one-shot sounds are destroyed and the holder has lost
			// its AutoDestroyAudio, while the looping voice still plays. Unity's == null is true
			// for destroyed objects.
			TestHost.Frames(12, 0.1f);
			Assert.True(click == null && (AudioSource)r[4] == null && ((GameObject)r[5]).GetComponent<AutoDestroyAudio>() == null);
			Assert.True(voice.isPlaying);

			// Music switched off stays off when its volume is raised.
			Assert.Equal(false, TestHost.Lua("CS.CMusicLib.SetIsAllowPlay(false) CS.CMusicLib.SetVolume(0.8) return bgm.isPlaying")[0]);
			r = TestHost.Lua("local looped = CS.CSoundLib.PlaySound('1', true) CS.CSoundLib.SetIsAllowPlay(false) CS.CMusicLib.SetVolume(0) " +
				"return CS.CSoundLib.PlaySound('1'), looped.isPlaying, bgm.isPlaying");
			Assert.Equal(new object[] { null, false, false }, r);
			TestHost.Lua("CS.CMusicLib.StopAndCloseAllMusic()");
			Assert.True(bgm == null);
			// Defaults of 1 make a missing key visible. Sound is off, music volume is 0 from the
			// last SetVolume, and sound volume is still 0.46.
			Assert.Equal((0, 0f, 0.46f), (PlayerPrefs.GetInt("soundOnOff", 1), PlayerPrefs.GetFloat("musicVolume", 1), PlayerPrefs.GetFloat("soundVolume", 1)));
		}
		finally
		{
			if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
			Application.persistentDataPath = prefs;
		}
	}
}
