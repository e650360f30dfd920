using UnityEngine;

public class Player : Stickman
{
    public static Player instance;

    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }
}
