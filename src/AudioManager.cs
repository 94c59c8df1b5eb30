/*
 * Keeps one audio object across scene loads, gives each configured Sound its own AudioSource, and
 * plays, stops or sets volume on sounds found by name. Other scripts reach it through the static
 * Instance or by searching the scene.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    public Sound[] sounds;
    private void Awake()
    {
        if (!Instance)
        {
            Instance = this;

        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
        // Each Sound gets a separate AudioSource that copies its clip, volume and loop settings.
        foreach (Sound sound in sounds)
        {
            sound.source = gameObject.AddComponent<AudioSource>();
            sound.source.clip = sound.clip;
            sound.source.volume = sound.volume;
            sound.source.loop = sound.loop;
        }
    }
    public void Start()
    {
    }
    public void Play(string name)
    {
        // Array.Find takes the first Sound with a matching name, so if two sounds share a name,
        // the first one is used.
        Sound s = Array.Find(sounds, Sound => Sound.name == name);
        s.source.Play();

    }
    public void Stop(string name)
    {
        Sound s = Array.Find(sounds, Sound => Sound.name == name);
        s.source.Stop();
    }
    public void SetMasterVolume(float vol)
    {
        Debug.LogError("Volume   " + vol);
        foreach (Sound sound in sounds)
        {
            sound.source.volume = vol;
        }
    }
    public void SetBgMusicVolume(string name,float vol)
    {
        Sound s = Array.Find(sounds, Sound => Sound.name == name);
        s.source.volume = vol;
    }
    void Update()
    {
    }
}
