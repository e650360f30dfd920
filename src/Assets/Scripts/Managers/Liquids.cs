using System;
using System.Collections.Generic;
using UnityEngine;

public class Liquids : MonoBehaviour
{
    public static Liquids instance;
    public bool IsIce(Vector3 position, float radius) => throw null;
    public bool IsWater(Vector3 position, float radius) => throw null;
    public void RequestBoundsUpdate(float delay, bool b) => throw null;
    public bool CheckCollision(Stickman stickman) => throw null;
    public bool CheckCollision(Enemy enemy) => throw null;
}
