using System.Collections.Generic;
using UnityEngine;

public enum MusicQueue { Combat }

public class MusicController : MonoBehaviour
{
    public static MusicController instance;
    public List<MusicQueue> queue = new List<MusicQueue>();

    private void Awake()
    {
        instance = this;
    }

    // Playing it is the audio device's part: here the request is remembered.
    public void QueueMusic(MusicQueue music)
    {
        queue.Add(music);
    }
}
