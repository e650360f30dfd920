using UnityEngine;

public class Billboard : MonoBehaviour
{
    public bool x;
    public bool y;
    public bool forceUpdate;

    private void LateUpdate()
    {
        if (!MainCamera.instance)
        {
            return;
        }
        // Face the camera: pitch about x, yaw about y, as flagged.
        Vector3 facing = Quaternion.LookRotation(transform.position - MainCamera.instance.transform.position).eulerAngles;
        Vector3 current = transform.rotation.eulerAngles;
        transform.rotation = Quaternion.Euler(x ? facing.x : current.x, y ? facing.y : current.y, current.z);
    }
}
