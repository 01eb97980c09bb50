/*
 * Plays named groups of clips through one AudioSource. Play and PlayRandom start a group directly.
 * PlayQueued also keeps the group, so that Update can ask it for the next clip each time the
 * source goes silent, until the group reports nothing left. GameSound copies its clips into a
 * queue on every Play and refills the queue when Loop is set.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

[Obsolete]
public class AudioController : MonoBehaviour
{
    public AudioSource ASource;
    private GameSound curSounds;
    /// <summary>
    /// True while a queued group should keep advancing; Update clears it once PlayNext returns
    /// false.
    /// </summary>
    private bool isEnabled;
    public List<GameSound> GameSounds = new List<GameSound>();
    void Start()
    {
    }
    void Update()
    {
        // Waiting for isPlaying to drop means each clip starts only after the previous one has
        // finished.
        if (isEnabled && !ASource.isPlaying)
        {
            if (curSounds != null)
            {
                isEnabled = curSounds.PlayNext();
                Debug.Log(isEnabled);
            }
            else 
            {
                isEnabled = false;
            }
        }
    }
    public void PlayQueued(string soundName)
    {
        // soundName must match a Name in GameSounds, because Find returns null when nothing
        // matches.
        curSounds = GameSounds.Find(p => p.Name == soundName).Play(ASource);
        isEnabled = true;
    }
    public void Play(string soundName)
    {
        GameSounds.Find(p => p.Name == soundName).Play(ASource);
    }
    public void PlayRandom(string soundName)
    {
        GameSounds.Find(p => p.Name == soundName).PlayRandom(ASource);
    }
    public void Stop()
    {
        isEnabled = false;
        ASource.Stop();
    }
}
[Serializable]
public class GameSound
{
    public string Name=string.Empty;
    public List<AudioClip> Sounds = new List<AudioClip>();
    private Queue<AudioClip> audioQueue = new Queue<AudioClip>();
    public bool Loop;
    private bool isEnabled;
    private AudioSource src;

    public GameSound Play(AudioSource source)
    {
        src = source;
        // Clearing first makes a repeated Play restart from the first clip rather than append.
        audioQueue.Clear();
        Sounds.ForEach(p=>audioQueue.Enqueue(p));
        PlayNext();
            return this;
    }
    public void PlayRandom(AudioSource source)
    {
        source.Stop();
        // The int overload of Random.Range excludes the upper bound, so three clips give index 0,
        // 1 or 2.
        source.clip = Sounds[UnityEngine.Random.Range(0, Sounds.Count)];
        source.Play();
    }
    public bool PlayNext()
    {
        if (audioQueue.Count > 0)
        {
            src.Stop();
            src.clip = audioQueue.Dequeue();
            src.Play();
            return true;
        }
        else if (Loop)
        {
            // Refills the queue and starts the first clip, so a looping group keeps returning
            // true.
            Play(src);
            return true;
        }
        return false;
    }
}
