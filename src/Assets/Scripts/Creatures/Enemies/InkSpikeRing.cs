using UnityEngine;

public class InkSpikeRing : MonoBehaviour
{
    public float radius = 5f;
    public float damage = 1f;
    public float showTime = 1f;

    private float _hideCounter;

    public void Attack()
    {
        Vector3 toPlayer = Player.instance.transform.position - transform.position;
        toPlayer.y = 0f;
        if (toPlayer.magnitude <= radius)
        {
            Player.instance.Hurt(damage);
        }
        _hideCounter = showTime;
    }

    private void Update()
    {
        _hideCounter -= Time.deltaTime;
        if (_hideCounter <= 0f)
        {
            gameObject.SetActive(false);
        }
    }
}
