using UnityEngine;

public class InkSpikeBolt : MonoBehaviour
{
    public float speed = 20f;
    public float damage = 1f;
    public float hitRadius = 1.5f;

    private Vector3 _target;
    private bool _flying;

    public void Attack()
    {
        _target = Player.instance.transform.position;
        _flying = true;
    }

    private void Update()
    {
        if (!_flying)
        {
            return;
        }

        transform.position = Vector3.MoveTowards(transform.position, _target, speed * Time.deltaTime);
        if (transform.position == _target)
        {
            _flying = false;
            if (Vector3.Distance(Player.instance.transform.position, transform.position) <= hitRadius)
            {
                Player.instance.Hurt(damage);
            }
            gameObject.SetActive(false);
        }
    }
}
