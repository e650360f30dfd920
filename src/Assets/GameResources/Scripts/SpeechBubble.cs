using System;
using System.Collections.Generic;
using UnityEngine;

public enum TextEffect { None }

public class SpeechBubble : MonoBehaviour
{
    public int fontSize;
    public TextEffect textEffect;
    public void SetTextKey(string key, int fontSize) => throw null;
    public void Show(float duration) => throw null;
    public void Hide() => throw null;
    public void ShowAnimation(int index, int state) => throw null;
    public void HideAnimation() => throw null;
}
