using System.Collections;
using UnityEngine;

public enum FXType { Slash, Alert }

public class FXManager : MonoBehaviour
{
    public static FXManager instance;
    public float lifetime = 1f;

    private void Awake()
    {
        instance = this;
    }

    public void Show(FXType type, Vector3 position, float scale, bool flip, Transform parent = null)
    {
        GameObject fx = Instantiate(Resources.Load("FX/" + type)) as GameObject;
        if (parent)
        {
            fx.transform.parent = parent;
        }
        fx.transform.position = position;
        fx.transform.localScale = new Vector3(flip ? -scale : scale, scale, scale);
        StartCoroutine(Remove(fx));
    }

    private IEnumerator Remove(GameObject fx)
    {
        yield return new WaitForSeconds(lifetime);
        if (fx)
        {
            Destroy(fx);
        }
    }
}
