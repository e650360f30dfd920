using UnityEngine;

public class StickmanFeatures : MonoBehaviour { }
