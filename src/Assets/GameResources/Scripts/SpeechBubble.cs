using UnityEngine;

public enum TextEffect { None }

public class SpeechBubble : MonoBehaviour
{
    public int fontSize = 24;
    public TextEffect textEffect;
    public string text;
    public bool visible;
    public bool showingAnimation;
    public int animationIndex;
    public int animationState;

    private float _hideCounter = -1f;

    private void Update()
    {
        if (visible && _hideCounter >= 0f)
        {
            _hideCounter -= Time.deltaTime;
            if (_hideCounter <= 0f)
            {
                Hide();
            }
        }
    }

    public void SetTextKey(string key, int fontSize)
    {
        // No localisation table exists: the key is the text.
        text = key;
        this.fontSize = fontSize;
    }

    public void Show(float duration)
    {
        visible = true;
        _hideCounter = duration;
    }

    public void Hide()
    {
        visible = false;
    }

    public void ShowAnimation(int index, int state)
    {
        showingAnimation = true;
        animationIndex = index;
        animationState = state;
    }

    public void HideAnimation()
    {
        showingAnimation = false;
    }
}
