/*
 * Hides the renderer of every object tagged "TargetPoint" at Start; each such object needs a
 * Renderer.
 */
using UnityEngine;

public class TargetPointManager: CommonBehaviour
{
    private GameObject[] targetObjects;
    // Use this for initialization
    void Start ()
    {
        CommonStart();
        targetObjects = mco.GetObjectsByTag("TargetPoint");
        foreach (var item in targetObjects)
        {
            item.GetComponent<Renderer>().enabled = false;
        }
    }
}
