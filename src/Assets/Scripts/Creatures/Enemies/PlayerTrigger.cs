using UnityEngine;

public class PlayerTrigger : MonoBehaviour
{
    public bool playerIsPresent;
    public new Collider collider;

    private void Awake()
    {
        collider = GetComponent<Collider>();
    }

    private void OnTriggerEnter(Collider other)
    {
        OnTriggerStay(other);
    }

    private void OnTriggerStay(Collider other)
    {
        if (other == Player.instance.collider)
        {
            playerIsPresent = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other == Player.instance.collider)
        {
            playerIsPresent = false;
        }
    }

    private void OnDisable()
    {
        playerIsPresent = false;
    }
}
