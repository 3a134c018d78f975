/*
 * Turns a click on a take icon into a queued Take action. The item's name and object go into
 * QueueManager's static fields, and the character walks to the object named after the item plus
 * "_Target".
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GrabLogic : EventTrigger
{
    public GameObject inventarManager;
    public static GameObject gameFlowLogic;
    private InventoryController ic;
    public GameObject character;
    private CharacterAnimator characterControlComponent;


    void OnMouseDown()
    {
        QueueManager.actionType = QueueManager.ActionTypes.Take;
        // The item is the icon's great-grandparent, so clicking an icon under Wool stores "Wool"
        // and looks for "Wool_Target".
        QueueManager.itemName = transform.parent.parent.parent.gameObject.name;
        QueueManager.selectedGameObject = transform.parent.parent.parent.gameObject;
        QueueManager.gameFlowLogic = gameFlowLogic;

        var targetPoint = GameObject.Find(QueueManager.itemName + "_Target");
        characterControlComponent.GoToDestination(targetPoint.transform);
    }

    // Use this for initialization
    void Start ()
    {
        gameFlowLogic = GameObject.Find("GameFlowLogic");
        inventarManager = GameObject.Find("InventoryManager");
        character = GameObject.Find("Liam");
        characterControlComponent = character.GetComponent<CharacterAnimator>();
        QueueManager.inventarManager = inventarManager;
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
