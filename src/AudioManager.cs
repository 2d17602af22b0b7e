/*
 * Plays looping music on one AudioSource, single sounds on a second, and overlapping, delayed or
 * looping sounds on extra sources kept in tempList, all on one root object that survives scene
 * loads. The mute flag and sound volume live in config, which the constructor loads and each
 * setter writes back. ResumeAllSound pushes config onto every source.
 */
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// Plays the music and the sounds. Whether all sound is muted and the sound volume are kept in
/// audioConfigPath and read back on the next start.
/// </summary>
public class AudioManager
{
    static AudioManager instance;
    public static AudioManager Instance
    {
        get
        {
            // A destroyed root compares equal to null in Unity, so a fresh manager with a new root
            // and a re-read config is made then.
            if (instance == null || instance.root == null)
                instance = new AudioManager();
            return instance;
        }
    }

    class AudioConfig
    {
        public bool mute;
        /// <summary>
        /// Full volume until a saved config sets another.
        /// </summary>
        public double sound = 1;
    }

    GameObject root;
    AudioSource music;
    AudioSource sound;
    List<AudioSource> tempList = new List<AudioSource>();
    AudioConfig config = new AudioConfig();

    AudioManager()
    {
        root = new GameObject("AudioManager");
        Object.DontDestroyOnLoad(root);
        music = root.AddComponent<AudioSource>();
        music.loop = true;
        sound = root.AddComponent<AudioSource>();
        if (File.Exists(UtilPath.audioConfigPath))
            config = JsonMapper.ToObject<AudioConfig>(File.ReadAllText(UtilPath.audioConfigPath));
        ResumeAllSound();
    }

    public bool MusicMute
    {
        get { return config.mute; }
        // Only saves; sources keep their old mute until ResumeAllSound runs, as MuteAllSound does.
        set
        {
            config.mute = value;
            Save();
        }
    }

    public float SoundValue
    {
        get { return (float)config.sound; }
        set
        {
            config.sound = value;
            Save();
            ResumeAllSound();
        }
    }

    void Save()
    {
        MiscUtils.CreateTextFile(UtilPath.audioConfigPath, JsonMapper.ToJson(config));
    }

    AudioClip GetClip(AudioSoundType type)
    {
        // The clip name is the enum name, e.g. click loads Sounds/click; StopSound matches on that
        // name.
        return Resources.Load<AudioClip>("Sounds/" + type);
    }

    public void PlayMusic(AudioSoundType type)
    {
        music.clip = GetClip(type);
        music.Play();
    }

    public void PlaySound(AudioSoundType type)
    {
        if (type == AudioSoundType.None)
            return;
        sound.clip = GetClip(type);
        sound.Play();
    }

    /// <summary>
    /// Plays on a source of its own, after delay seconds, so that it can loop and be stopped by type.
    /// </summary>
    public void PlayTempSound(AudioSoundType type, float delay = 0, bool loop = false)
    {
        // Reuses the first idle source, so a new one is added only while every kept source is
        // still playing.
        tempList.RemoveAll(p => p == null);
        AudioSource source = tempList.Find(p => !p.isPlaying);
        if (source == null)
        {
            source = root.AddComponent<AudioSource>();
            tempList.Add(source);
        }
        source.clip = GetClip(type);
        source.loop = loop;
        source.mute = config.mute;
        source.volume = SoundValue;
        source.PlayDelayed(delay);
    }

    public void StopSound(AudioSoundType type)
    {
        foreach (var item in tempList)
        {
            // Only temp sources are searched, so a sound from PlaySound or the music is never
            // stopped here.
            if (item != null && item.clip != null && item.clip.name == type.ToString())
                item.Stop();
        }
    }

    public void ClearAllTempAudio()
    {
        foreach (var item in tempList)
        {
            if (item != null)
                Object.Destroy(item);
        }
        tempList.Clear();
    }

    /// <summary>
    /// Gives every source the kept mute and volume again.
    /// </summary>
    public void ResumeAllSound()
    {
        foreach (var item in root.GetComponentsInChildren<AudioSource>())
        {
            item.mute = config.mute;
            // Music keeps its own volume; SoundValue governs only the sound sources.
            if (item != music)
                item.volume = SoundValue;
        }
    }

    public void MuteAllSound(bool isMute)
    {
        MusicMute = isMute;
        ResumeAllSound();
    }
}
