using UnityEngine;

public class DLCManager : MonoBehaviour
{
    public static DLCManager instance;
    public bool preventDamage;

    private void Awake()
    {
        instance = this;
    }
}
