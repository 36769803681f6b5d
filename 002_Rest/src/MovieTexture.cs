/*
 * Gives a MovieTexture type with no playback: no audio, never playing or ready, zero duration, and
 * controls doing nothing.
 */
using UnityEngine;

public class MovieTexture : Texture
{
    public MovieTexture()
    {
    }

    public AudioClip audioClip { get { return null; } }
    public bool isPlaying { get { return false; } }
    public bool isReadyToPlay { get { return false; } }
    public float duration { get { return 0f; } }

    public void Play()
    {
    }

    public void Stop()
    {
    }

    public void Pause()
    {
    }
}
