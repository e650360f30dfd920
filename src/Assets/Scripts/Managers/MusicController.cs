using System;
using System.Collections.Generic;
using UnityEngine;

public enum MusicQueue { Combat }

public class MusicController : MonoBehaviour
{
    public static MusicController instance;
    public void QueueMusic(MusicQueue music) => throw null;
}
