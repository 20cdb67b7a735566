/*
 * Builds one AudioSource child per configured clip, with four for GetCoin, keyed by name in
 * allSounds. Start also picks the background music for the level and plays it. One-shot effects
 * requested through PlayingSound are queued, capped at effectCount and deduplicated, then played
 * together in LateUpdate. The other methods play or stop named sources directly. The sound and
 * music switches in GameAttribute are checked each time something would play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using jalriNor.Unity;
using Evtador.Data;

public class SoundManager : SingletonObject<SoundManager>
{
    [System.Serializable]
    public class SoundGroup
    {
        public AudioClip audioClip;
        public string soundName;
    }
    public List<SoundGroup> sound_List = new List<SoundGroup>();
    public int effectCount = 3;
    public AudioSource bgmSound;

    List<string> effects;
    Hashtable allSounds;
    private AudioSource currentMusic;

    public SoundManager()
    {
    }

    private static int COIN_SOUND_COUNT = 4;

    public void Start()
    {
        effects = new List<string>();
        allSounds = new Hashtable();
        initSounds();
        loadMusic();

        currentMusic = bgmSound;
        startBGM();

    }

    private void initSounds()
    {
        SoundGroup sound;
        for (int i = 0; i < sound_List.Count; i++)
        {
            sound = sound_List[i];
            // GetCoin gets COIN_SOUND_COUNT sources named GetCoin0 to GetCoin3, so overlapping
            // pickups can sound at once; PlayingSound rotates through them using callCount.
            if (sound.soundName.CompareTo("GetCoin") == 0)
            {
                for (int j = 0; j < COIN_SOUND_COUNT; j++)
                {
                    GameObject go = new GameObject(sound.soundName + j);
                    go.transform.parent = this.transform;
                    AudioSource source = go.AddComponent<AudioSource>();
                    source.clip = sound.audioClip;
                    allSounds[sound.soundName + j] = source;
                }
            }
            else
            {
                GameObject go = new GameObject(sound.soundName);
                go.transform.parent = this.transform;
                AudioSource source = go.AddComponent<AudioSource>();
                source.clip = sound.audioClip;
                // If a name appears twice, the later entry replaces the earlier one in allSounds,
                // while the earlier child object stays under this transform.
                allSounds[sound.soundName] = source;
            }
        }
    }
    private void loadMusic()
    {
        if (bgmSound != null)
        {
            // The default track is m_ingame. Normal and fast levels use m_boss on Boss scenes and
            // otherwise cycle through four stage tracks, so level 6 gets m_stage3. If the clip
            // does not load, bgmSound keeps the clip it already had.
            string name = "m_ingame";

            if (SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.normal||SingletonObject<LevelTag>.instance.lType == LevelTag.LTYPE.fast)
            {
                if (SingletonObject<LevelTag>.instance.isBoss)
                {
                    name = "m_boss";
                }
                else
                {
                    name = "m_stage" + (SingletonObject<LevelTag>.instance.levelId % 4 + 1);
                }
            }
            AudioClip taque = Resources.Load("music/" + name, typeof(AudioClip)) as AudioClip;
            if (taque != null)
            {
                bgmSound.clip = taque;
            }
        }
    }

    /// <summary>
    /// 播放一次
    /// </summary>
    /// <param name="_soundName"></param>
    public void PlayingSound(string _soundName)
    {
        // A request is dropped when effectCount names are already queued for this frame or when
        // the same name is already queued.
        if (effects.Count >= effectCount)
        {
            return;
        }
        if (effects.Contains(_soundName))
        {
            return;
        }
        if (_soundName.CompareTo("GetCoin") == 0)
        {
            // GetCoin is queued under a rotating suffixed name; with callCount 5 it becomes
            // GetCoin1.
            effects.Add(_soundName + (callCount % COIN_SOUND_COUNT));
            callCount++;
        }
        else
        {
            effects.Add(_soundName);
        }
    }

    /// <summary>
    /// 循环播放
    /// </summary>
    /// <param name="_soundName"></param>
    public void PlayingSoundLoop(string _soundName)
    {
        if (SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.soundSwitch) == 0)
        {
            return;
        }
        if (allSounds.Contains(_soundName))
        {
            AudioSource source = allSounds[_soundName] as AudioSource;
            // A looping source that is already playing is left alone, so repeated calls do not
            // restart it.
            if (source.isPlaying) return;
            source.loop = true;
            source.Play();
        }
    }
    /// <summary>
    /// 停止循环播放
    /// </summary>
    /// <param name="_soundName"></param>
    public void StopSoundLoop(string _soundName)
    {
        if (allSounds == null) return;
        if (allSounds.Contains(_soundName))
        {
            AudioSource source = allSounds[_soundName] as AudioSource;
            source.Stop();
        }
    }

    /// <summary>
    /// 播放一次
    /// </summary>
    /// <param name="_soundName"></param>
    public void PlayingSoundOnce(string _soundName)
    {
        if (allSounds == null) return;
        if (SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.soundSwitch) == 0)
        {
            return;
        }
        if (allSounds.Contains(_soundName))
        {
            AudioSource source = allSounds[_soundName] as AudioSource;
            // A source that is already playing restarts from the beginning instead of overlapping.
            if (source.isPlaying) source.Stop();
            source.loop = false;
            source.Play();
        }
    }
    /// <summary>
    /// 播放一次--延后播放
    /// </summary>
    /// <param name="_soundName"></param>
    public void PlayingSoundOnce(string _soundName, float delay)
    {
        if (allSounds == null) return;
        if (SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.soundSwitch) == 0)
        {
            return;
        }
        if (allSounds.Contains(_soundName))
        {
            AudioSource source = allSounds[_soundName] as AudioSource;
            if (source.isPlaying) source.Stop();
            source.loop = false;
            // Play(ulong) takes its delay in samples, so seconds are multiplied by 44100; a 0.5
            // second delay becomes 22050.
            ulong t = (ulong)(delay * 44100);
            source.Play(t);
        }
    }
    /// <summary>
    /// 停止一次播放
    /// </summary>
    /// <param name="_soundName"></param>
    public void StopSoundOnce(string _soundName)
    {
        if (allSounds == null) return;
        if (allSounds.Contains(_soundName))
        {
            AudioSource source = allSounds[_soundName] as AudioSource;
            source.Stop();
        }
    }

    int callCount;
    public void LateUpdate()
    {
        if (effects.Count == 0)
        {
            return;
        }
        // With sound switched off, the method returns before the Clear call, so the queued names
        // are kept.
        if (SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.soundSwitch) == 0)
        {
            return;
        }
        for (int i = 0; i < effects.Count; i++)
        {
            string _name = effects[i];
            // Queued names with no matching source are skipped, and the queue is emptied after
            // each frame's pass.
            if (allSounds.Contains(_name))
            {
                if (!(allSounds[_name] as AudioSource).isPlaying && _name.Contains("GotCoin"))
                {
                    (allSounds[_name] as AudioSource).Play();
                }
                else
                {
                    (allSounds[_name] as AudioSource).Play();
                }
            }
        }
        effects.Clear();
    }
    private int FindSound(string _soundName)
    {
        int i;
        for (i = 0; i < sound_List.Count; i++)
        {
            if (sound_List[i].soundName == _soundName)
            {
                break;
            }
        }
        // Returns the index of the first matching entry, or sound_List.Count when no entry
        // matches.
        return i;
    }

    public void stopAll()
    {
        if (currentMusic != null)
        {
            currentMusic.Stop();
        }
        // Stops the music and every effect source, and drops any effects still queued for this
        // frame.
        foreach (string key in allSounds.Keys)
        {
            AudioSource source = allSounds[key] as AudioSource;
            source.Stop();
        }
        effects.Clear();
    }

    /// <summary>
    /// 游戏开始时由LevelStart或UIManger调用--调整到LevelStart
    /// </summary>
    public void startBGM()
    {
        // currentMusic is assigned in Start just before this call, so calling it earlier does
        // nothing; with music switched off, nothing plays.
        if (SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.musicSwitch) == 0)
        {
            return;
        }
        if (currentMusic != null)
        {
            currentMusic.Play();
        }
    }

    private void ManageBGM()
    {
    }
}
