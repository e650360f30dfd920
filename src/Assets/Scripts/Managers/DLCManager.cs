using System;
using System.Collections.Generic;
using UnityEngine;

public class DLCManager : MonoBehaviour
{
    public static DLCManager instance;
    public bool preventDamage;
}
