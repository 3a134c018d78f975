/*
 * Casts a ray from the mouse into the scene each frame. Hovering an object tagged HotSpottedObject
 * asks HotSpotManager to show that object's hotspot. A left click on anything else sends the
 * character there and clears the queued item and action.
 */
using UnityEngine;

public class HotSpotChecker : MonoBehaviour
{
    public GameObject gom;
    public GameObject character;
    private CharacterAnimator characterControlComponent;
    private HotSpotManager hotSpotManager;

	// Use this for initialization
	void Start ()
    {
        hotSpotManager = gom.GetComponent<HotSpotManager>();
        characterControlComponent = character.GetComponent<CharacterAnimator>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        Ray ray;
        RaycastHit hit;
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.transform.gameObject.tag == "HotSpottedObject")
            {
                Debug.LogWarning(hit);
                hotSpotManager.ShowSingleHotSpot(hit.transform.gameObject.name, this);
                Debug.Log("activated");
            }
            else
            {
                if(Input.GetMouseButtonDown(0))
                {
                    // When GoToDestination returns false, the method returns early and the queued
                    // item and action stay as they were.
                    if (!characterControlComponent.GoToDestination(hit.transform, 1))
                        return;

                    QueueManager.itemName = "";
                    QueueManager.actionType = QueueManager.ActionTypes.None;
                }
            }
        }
    }
}
