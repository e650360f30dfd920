using System;
using System.Collections.Generic;
using UnityEngine;

public class Player : Stickman
{
    public static Player instance;
}
