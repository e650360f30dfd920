using UnityEngine;

public class AnchoredLineRenderer : MonoBehaviour { }
