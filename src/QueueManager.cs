/*
 * Static fields shared across scripts: click handlers record the pending action type, item name
 * and related objects here before sending the character walking.
 */
using UnityEngine;

public static class QueueManager
{
    public enum ActionTypes
    {
        None = 0, 
        Look = 1,
        Take = 2,
        Combine = 3
    }

    public static SelectedObjectController soc;
    public static ActionTypes actionType = ActionTypes.None;
    public static string itemName = "";
    public static GameObject inventarManager = null;
    public static GameObject selectedGameObject = null;
    public static GameObject gameFlowLogic = null;
    public static AdditionalActionInfterface additionalActionInfterface;

    public static void doAction()
    {

    }
}
