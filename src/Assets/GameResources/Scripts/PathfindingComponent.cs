using System.Collections.Generic;
using UnityEngine;

public class PathfindingComponent : MonoBehaviour
{
    public float cellSize = 1f;
    public float margin = 8f;
    public int maxNodes = 20000;

    private readonly List<Bounds> _obstacles = new List<Bounds>();
    private float _radius;
    private Vector3 _origin;
    private int _width;
    private sbyte[] _blocked;

    // A grid A* on the ground plane (x, z): a queue of waypoints ending at the target, or null.
    public Queue<Vector3> GetPath(Vector3 target)
    {
        Vector3 start = transform.position;
        Collider own = GetComponent<Collider>();
        _radius = own ? Mathf.Max(own.bounds.extents.x, own.bounds.extents.z) : 0f;
        _obstacles.Clear();
        foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
        {
            if (c.enabled && !c.isTrigger && c.tag != "Terrain" && !IsOwn(c.transform))
            {
                _obstacles.Add(c.bounds);
            }
        }

        _origin = new Vector3(Mathf.Min(start.x, target.x) - margin, start.y, Mathf.Min(start.z, target.z) - margin);
        _width = Mathf.CeilToInt((Mathf.Abs(target.x - start.x) + 2f * margin) / cellSize) + 1;
        int height = Mathf.CeilToInt((Mathf.Abs(target.z - start.z) + 2f * margin) / cellSize) + 1;
        int count = _width * height;
        _blocked = new sbyte[count];
        int first = Index(start);
        int goal = Index(target);
        if (Blocked(goal))
        {
            return null;
        }

        float[] cost = new float[count];
        int[] parent = new int[count];
        bool[] closed = new bool[count];
        for (int i = 0; i < count; i++)
        {
            cost[i] = float.MaxValue;
        }
        Vector2 goalCell = new Vector2(goal % _width, goal / _width);
        PriorityQueue<int, float> open = new PriorityQueue<int, float>();
        cost[first] = 0f;
        open.Enqueue(first, 0f);
        int expanded = 0;
        while (open.Count > 0 && expanded < maxNodes)
        {
            int node = open.Dequeue();
            if (node == goal)
            {
                List<Vector3> points = new List<Vector3>();
                for (int n = goal; n != first; n = parent[n])
                {
                    points.Add(Cell(n));
                }
                points.Reverse();
                Queue<Vector3> path = new Queue<Vector3>();
                for (int i = 0; i < points.Count - 1; i++)
                {
                    path.Enqueue(points[i]);
                }
                path.Enqueue(new Vector3(target.x, start.y, target.z));
                return path;
            }
            if (closed[node])
            {
                continue;
            }
            closed[node] = true;
            expanded++;
            int x = node % _width;
            int z = node / _width;
            for (int dx = -1; dx <= 1; dx++)
            {
                for (int dz = -1; dz <= 1; dz++)
                {
                    int nx = x + dx;
                    int nz = z + dz;
                    if ((dx == 0 && dz == 0) || nx < 0 || nz < 0 || nx >= _width || nz >= height)
                    {
                        continue;
                    }
                    int next = nx + nz * _width;
                    bool diagonal = dx != 0 && dz != 0;
                    // No cutting corners: a diagonal step needs both side cells free.
                    if (closed[next] || Blocked(next) || (diagonal && (Blocked(nx + z * _width) || Blocked(x + nz * _width))))
                    {
                        continue;
                    }
                    float g = cost[node] + (diagonal ? 1.4142f : 1f);
                    if (g < cost[next])
                    {
                        cost[next] = g;
                        parent[next] = node;
                        open.Enqueue(next, g + Vector2.Distance(new Vector2(nx, nz), goalCell));
                    }
                }
            }
        }
        return null;
    }

    private bool IsOwn(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            if (t == transform)
            {
                return true;
            }
        }
        return false;
    }

    private int Index(Vector3 position)
    {
        return Mathf.RoundToInt((position.x - _origin.x) / cellSize) + Mathf.RoundToInt((position.z - _origin.z) / cellSize) * _width;
    }

    private Vector3 Cell(int index)
    {
        return _origin + new Vector3(index % _width, 0f, index / _width) * cellSize;
    }

    private bool Blocked(int index)
    {
        if (_blocked[index] == 0)
        {
            Vector3 p = Cell(index);
            // Water stops the stickman at its centre (Liquids.CheckCollision), so the path keeps the centre off it.
            bool blocked = Liquids.instance && Liquids.instance.IsWater(p, 0f);
            foreach (Bounds b in _obstacles)
            {
                // Obstacles grow by the stickman's radius.
                blocked |= p.x > b.min.x - _radius && p.x < b.max.x + _radius && p.z > b.min.z - _radius && p.z < b.max.z + _radius;
            }
            _blocked[index] = (sbyte)(blocked ? 1 : 2);
        }
        return _blocked[index] == 1;
    }
}
