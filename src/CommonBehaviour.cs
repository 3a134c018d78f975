using UnityEngine;

public class CommonBehaviour : MonoBehaviour
{
    public ManagedObjectsCollection mco;

    public void CommonStart()
    {
        // ManagedObjectsCollection must sit on the same GameObject as the subclass.
        mco = GetComponent<ManagedObjectsCollection>();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
