using UnityEngine;

public class InventoryIconInputController : MonoBehaviour
{
    /// <summary>
    /// Set by InventoryController when the icon is spawned; holds the item's inventory key.
    /// </summary>
    public string currentIconName = "";
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
