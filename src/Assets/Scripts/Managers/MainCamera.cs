using UnityEngine;

public enum CameraTransitionType { Linear, Decelerating }

public class MainCamera : MonoBehaviour
{
    public static MainCamera instance;
    public CameraTransitionType transitionMode;
    public bool preventDamage;
    public bool finalBossBehavior;
    public bool skippingCutscene;

    public Vector3 focus;
    public bool inCinematic;
    public Transform cinematicTarget;
    public Vector3 cinematicOffset;
    public float shakeTimer;
    public float shakeIntensity;

    private Vector3 _cinematicStart;
    private float _cinematicTime;
    private float _cinematicCounter;

    private void Awake()
    {
        instance = this;
        focus = transform.position;
    }

    public void StartCinematic(Transform target, Vector3 offset, float time, bool a, bool b, bool c)
    {
        inCinematic = true;
        cinematicTarget = target;
        cinematicOffset = offset;
        _cinematicStart = focus;
        _cinematicTime = time;
        _cinematicCounter = 0f;
    }

    public void EndCinematic(bool b)
    {
        inCinematic = false;
        cinematicTarget = null;
    }

    public void Shake(float duration, float intensity)
    {
        shakeTimer = duration;
        shakeIntensity = intensity;
    }

    private void LateUpdate()
    {
        if (inCinematic)
        {
            _cinematicCounter += Time.deltaTime;
            float t = _cinematicTime > 0f ? Mathf.Clamp01(_cinematicCounter / _cinematicTime) : 1f;
            if (transitionMode == CameraTransitionType.Decelerating)
            {
                t = 1f - (1f - t) * (1f - t);
            }
            focus = Vector3.Lerp(_cinematicStart, cinematicTarget.position + cinematicOffset, t);
        }
        else if (Player.instance)
        {
            focus = Player.instance.transform.position;
        }

        transform.position = focus;
        if (shakeTimer > 0f)
        {
            shakeTimer -= Time.deltaTime;
            Vector3 direction = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)).normalized;
            transform.position += direction * Random.Range(0f, shakeIntensity);
        }
    }
}
