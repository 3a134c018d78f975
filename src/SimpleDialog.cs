/*
 * Publishes itself as the static instance in Start, and LoadOne only logs the given name.
 */
using DialogSystem;
using UnityEngine;


public class SimpleDialog : MonoBehaviour
{
    public static SimpleDialog instance = null;

    private void Start()
    {
        instance = this;
    }

    public void LoadOne(string name)
    {
        Debug.Log(name);
                
    }

    void Update()
    {
        
    }
}
