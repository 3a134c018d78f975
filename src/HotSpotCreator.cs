using UnityEngine;

public class HotSpotCreator : MonoBehaviour
{
    public GameObject spottedObject;

    // Use this for initialization
    void Start()
    {
        spottedObject = transform.parent.gameObject;
        // This tag is what HotSpotChecker and SelectedObjectController test on raycast hits.
        spottedObject.tag = "HotSpottedObject";
    }

    public void RegisterHotSpottedObject(GameObject go)
    {
        spottedObject = go;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
