/*
 * Turns a click on a look icon into a queued Look action. The item name, taken from the icon's
 * great-grandparent, goes to QueueManager, and the character walks to the object named after the
 * item plus "_Target". Unlike the take handler, it does not store the selected object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LookAtLogic : EventTrigger
{
    public static GameObject gameFlowLogic;
    public GameObject character;
    private CharacterAnimator characterControlComponent;

    public void LookAtObject()
    {
    }

    void OnMouseDown()
    {
        QueueManager.actionType = QueueManager.ActionTypes.Look;
        QueueManager.itemName = transform.parent.parent.parent.gameObject.name;
        QueueManager.gameFlowLogic = gameFlowLogic;

        var targetPoint = GameObject.Find(QueueManager.itemName + "_Target");
        characterControlComponent.GoToDestination(targetPoint.transform);
    }


    // Use this for initialization
    void Start ()
    {
        gameFlowLogic = GameObject.Find("GameFlowLogic");
        QueueManager.gameFlowLogic = gameFlowLogic;
        character = GameObject.Find("Liam");
        characterControlComponent = character.GetComponent<CharacterAnimator>();
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
