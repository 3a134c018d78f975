/*
 * Caches the objects found at Start for each tag listed in objectsToManage, then enables every
 * CommonBehaviour on the same object.
 */
using System.Collections.Generic;
using UnityEngine;

public class ManagedObjectsCollection : MonoBehaviour
{
    private Dictionary<string, GameObject[]> managedObjects = new Dictionary<string, GameObject[]>();
    public string[] objectsToManage;


    // Use this for initialization
    void Start()
    {
        foreach (string item in objectsToManage)
        {
            // A repeated tag in objectsToManage makes Add throw.
            managedObjects.Add(item, GameObject.FindGameObjectsWithTag(item));
        }

        CommonBehaviour[] commonBehaviours = GetComponents<CommonBehaviour>();
        foreach(var item in commonBehaviours)
        {
            item.enabled = true;
        }
    }

    public GameObject[] GetObjectsByTag(string objectTag)
    {
        GameObject[] gameObjects;

        // A tag that is not listed yields null, not an empty array.
        managedObjects.TryGetValue(objectTag, out gameObjects);

        return gameObjects;

    }

    // Update is called once per frame
    void Update()
    {

    }
}
