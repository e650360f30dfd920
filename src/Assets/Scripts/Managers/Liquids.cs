using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Liquids : MonoBehaviour
{
    public static Liquids instance;

    private List<Collider> _water = new List<Collider>();
    private List<Collider> _ink = new List<Collider>();
    private List<Collider> _ice = new List<Collider>();

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        UpdateBounds();
    }

    public bool IsIce(Vector3 position, float radius)
    {
        return IsIn(_ice, position, radius);
    }

    public bool IsWater(Vector3 position, float radius)
    {
        return IsIn(_water, position, radius);
    }

    public void RequestBoundsUpdate(float delay, bool b)
    {
        StartCoroutine(UpdateBoundsAfter(delay));
    }

    public bool CheckCollision(Stickman stickman)
    {
        Vector3 position = stickman.transform.position;
        bool inInk = IsIn(_ink, position, 0f);
        if (inInk)
        {
            stickman.SetInInk(true);
        }
        if (IsIn(_water, position, 0f))
        {
            stickman.transform.position = stickman.lastPosition;
            stickman.HitWater();
            return true;
        }
        return inInk;
    }

    public bool CheckCollision(Enemy enemy)
    {
        if (IsIn(_water, enemy.transform.position, 0f))
        {
            enemy.OnWater();
            return true;
        }
        return false;
    }

    private IEnumerator UpdateBoundsAfter(float delay)
    {
        yield return new WaitForSeconds(delay);
        UpdateBounds();
    }

    private void UpdateBounds()
    {
        _water = Gather("Water");
        _ink = Gather("Ink");
        _ice = Gather("Ice");
    }

    private static List<Collider> Gather(string tag)
    {
        List<Collider> colliders = new List<Collider>();
        foreach (GameObject area in GameObject.FindGameObjectsWithTag(tag))
        {
            Collider collider = area.GetComponent<Collider>();
            if (collider)
            {
                colliders.Add(collider);
            }
        }
        return colliders;
    }

    // Within radius of an area on the ground plane: the height is ignored.
    private static bool IsIn(List<Collider> areas, Vector3 position, float radius)
    {
        foreach (Collider area in areas)
        {
            if (area)
            {
                Bounds bounds = area.bounds;
                if (bounds.SqrDistance(new Vector3(position.x, bounds.center.y, position.z)) <= radius * radius)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
