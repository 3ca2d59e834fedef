/*
 * A persistent audio player. The first instance becomes the static instance returned by
 * GetInstance and survives scene loads, while any later instance destroys itself. Start indexes
 * AudioClipList by clip name, so PlaySound and PlayMusic find nothing before Start and silently
 * skip unknown names. Music and sounds use separate AudioSources, and each one's volume is set to
 * 0 or 1 from the saved settings.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour
{
    private static AudioController audioController;
    private Dictionary<string, int> AudioDictionary = new Dictionary<string, int>();

    public AudioSource BGMAudioSource;

    public AudioSource SoundAudioSource;

    public List<AudioClip> AudioClipList = new List<AudioClip>();

    public static AudioController GetInstance()
    {
        return audioController;
    }

    void Awake()
    {
        if (audioController == null)
        {
            audioController = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (audioController != this)
        {
            // Destroy takes effect only at the end of the frame, so the volume setup below still
            // runs on the duplicate.
            Destroy(transform.gameObject);
        }
        SetMusicStutas(SaveData.GetInstance().GetGameOtherData().MusicStutas);
        SetSoundStutas(SaveData.GetInstance().GetGameOtherData().SoundStutas);
    }

    void Start()
    {
        for (int i = 0; i < AudioClipList.Count; i++)
        {
            string AudioName = AudioClipList[i].name;
            // Two clips with the same name make Add throw, which stops the indexing of every clip
            // after them.
            AudioDictionary.Add(AudioName, i);
        }
    }

    public void PlayMusic(string filename)
    {
        // A new request is ignored while music plays, so switching tracks needs StopMusic first.
        if (BGMAudioSource.isPlaying)
        {
            return;
        }
        if (AudioDictionary.ContainsKey(filename))
        {
            int num = AudioDictionary[filename];
            BGMAudioSource.clip = AudioClipList[num];
            BGMAudioSource.Play();
        }
    }

    public void PlaySound(string filename)
    {
        if (AudioDictionary.ContainsKey(filename))
        {
            int num = AudioDictionary[filename];
            SoundAudioSource.PlayOneShot(AudioClipList[num]);
        }
    }

    public void StopMusic()
    {
        BGMAudioSource.Stop();
    }

    public void StopSound()
    {
        SoundAudioSource.Stop();
    }

    public void SetMusicStutas(bool stuats)
    {
        if (stuats == false)
        {
            BGMAudioSource.volume = 0;
        }
        else
        {
            BGMAudioSource.volume = 1;
        }
    }

    public void SetSoundStutas(bool stuats)
    {
        if (stuats == false)
        {
            SoundAudioSource.volume = 0;
        }
        else
        {
            SoundAudioSource.volume = 1;
        }
    }

}
