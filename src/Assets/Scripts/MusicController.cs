/*
 * Owns the AudioSource that plays the music and the microphone recording. Record stops playback,
 * starts a five-second capture and puts the zombie in state 3; each Update then waits for the
 * microphone to stop, plays the capture once, hides Play, shows Stop and moves the zombie to state
 * 4. Instance is set in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class MusicController : MonoBehaviour
{
    private const int RECORD_SECONDS = 5;
    public AudioSource Source;
    public List<AudioClip> Effects = new List<AudioClip>();

    public static MusicController Instance { get; private set; }
    public bool IsRecording { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (IsRecording && !Microphone.IsRecording(null))
        {
            IsRecording = false;
            Source.loop = false;
            Source.Play();
            Zombie.Instance.PlayButton.SetActiveRecursively(false);
            Zombie.Instance.StopButton.SetActiveRecursively(true);
            Zombie.Instance.SetState(4);
        }
    }

    public void PlayEffectByNameLooped(string name)
    {
        Source.Stop();
        Source.clip = Effects.Find(p => p.name == name);
        Source.loop = true;
        Source.Play();
    }

    public void StopPlaying()
    {
        Source.Stop();
    }

    // The Play button: the zombie listens while the microphone records, then talks it back.
    public void Record()
    {
        StopPlaying();
        Source.clip = Microphone.Start(null, false, RECORD_SECONDS, 44100);
        IsRecording = true;
        Zombie.Instance.SetState(3);
    }
}
