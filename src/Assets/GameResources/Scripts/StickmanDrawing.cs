using UnityEngine;

public class StickmanDrawing : MonoBehaviour
{
    public StickmanDistortion distortion;
    public Material materialOverride;
    public Transform leftFootWorld;
    public Transform rightFootWorld;
    public Transform leftHandWorld;
    public Transform rightHandWorld;
    public Vector2? leftFoot;
    public Vector2? rightFoot;
    public bool forceDraw;
    public float deathTime = 1f;
    public Stickman owner;

    private Material _shownOverride;
    private Renderer[] _renderers;
    private Material[] _materials;

    private void LateUpdate()
    {
        if (materialOverride == _shownOverride)
        {
            return;
        }
        if (!_shownOverride)
        {
            // Keep the renderers' own materials to restore when the override is cleared.
            _renderers = GetComponentsInChildren<Renderer>();
            _materials = new Material[_renderers.Length];
            for (int i = 0; i < _renderers.Length; i++)
            {
                _materials[i] = _renderers[i].material;
            }
        }
        for (int i = 0; i < _renderers.Length; i++)
        {
            _renderers[i].material = materialOverride ? materialOverride : _materials[i];
        }
        _shownOverride = materialOverride;
    }

    public float Kill(DamageSource damageSource)
    {
        distortion.animator.SetTrigger("Death");
        return deathTime;
    }

    public void Remove()
    {
        Destroy(gameObject);
    }

    public void SetStickman(Stickman stickman)
    {
        owner = stickman;
    }
}
