using System.Collections.Generic;
using UnityEngine;

public enum WireState { Intact, Crossed }

public class WireDrawing : MonoBehaviour
{
    public WireState wireState;
    public List<Line> lines;
    public Bounds bounds;

    private void Start()
    {
        Vector3 min = lines[0].abstractPoints[0];
        Vector3 max = min;
        foreach (Line line in lines)
        {
            foreach (Vector3 point in line.abstractPoints)
            {
                min = new Vector3(Mathf.Min(min.x, point.x), Mathf.Min(min.y, point.y), Mathf.Min(min.z, point.z));
                max = new Vector3(Mathf.Max(max.x, point.x), Mathf.Max(max.y, point.y), Mathf.Max(max.z, point.z));
            }
        }
        bounds = new Bounds((min + max) / 2f, max - min);
        Messenger.instance.Publish("wire", new Message(this, "complete"));
    }

    private void OnDestroy()
    {
        if (Messenger.instance)
        {
            Messenger.instance.Publish("wire", new Message(this, "destroyed"));
        }
    }
}
