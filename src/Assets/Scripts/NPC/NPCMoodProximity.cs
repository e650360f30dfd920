using UnityEngine;

public class NPCMoodProximity : MonoBehaviour { }
