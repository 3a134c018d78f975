using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DialogSystem;


// TargetPointController represents a circuit that has as an outcome one of the following actions: look, take, combine, use, talk, targetPointMove, changeScene 
// The explained action that is selected is stored in  QueueManager (see class QueueManager)
// each usable area with such actions correspondends to one instance of class TargetPointController
// the pattern works as follows:

// script header:
// intialization of character
// setting the game object name

// script update:
// if character moves to its proper destination determined by its parent game object
//    execute the action that is stored in QueueManager
// the other way round starts if action in QueueManager is selected:
// if character moves to the target point -> do action

public class TargetPointController : MonoBehaviour
{
    public GameObject character;
    private CharacterAnimator ca;
    private string currentClipName;

    bool walkingStarted = false;
    // Start is called before the first frame update
    void Start()
    {
        // Requires an object named "Liam" in the scene; Find returns null otherwise, and
        // GetComponent below then throws.
        character = GameObject.Find("Liam");
        // Gives the target a name derived from its parent, for example "Door" becomes
        // "Door_Target".
        this.name = gameObject.transform.parent.gameObject.name + "_Target";
        ca = character.GetComponent<CharacterAnimator>();
   }

    // Update is called once per frame
    void Update()
    {
        // Runs the queued action on the frame after walking stops, that is, once speedPercent
        // falls from above zero to below 0.001.
        if (ca.speedPercent > 0)
            walkingStarted = true;
        else if(ca.speedPercent < 0.001)
        {
            // Only a stop that follows movement counts, so standing still from the start does not
            // fire the action.
            if(walkingStarted)
                doAction();
            walkingStarted = false;
        }
    }

    // the receiver may be suspended because it detects intermediate collisions, in each intermediate collider this method is executed
    private void OnTriggerEnter(Collider other)
    {
        // Entering this trigger also fires the action, so one arrival can run doAction twice; the
        // first run resets actionType to None, which keeps the second run from doing anything.
        if (other.gameObject.name == "Liam")
        {
            doAction();
        }
         
    }

    //IEnumerator not used
    IEnumerator DoDelayedAction() 
    {
        //approximately waiting time until going to the next position.

        yield return new WaitForSeconds(0.25f);
        doAction();
    }

    // doAction invokes the action defined in QueueManager
    private void doAction()
    {
        // Every instance of this controller polls the shared QueueManager state, and the first one
        // whose condition fires consumes it.
        Debug.LogWarning(1223);

        AdditionalActionInfterface aai = null;
        if (QueueManager.actionType == QueueManager.ActionTypes.Look)
        {
            //do the look action
            string itemName = QueueManager.itemName;
            string message = "";
            // A missing key leaves message null, and the "Default" text below replaces it;
            // "Default" has to exist in LookAtTextList.
            QueueManager.gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().LookAtTextList.TryGetValue(QueueManager.itemName, out message);

            if (message == "" || message == null)
                message = QueueManager.gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().LookAtTextList["Default"];

            // The queue is cleared before the message and the extra action run, so an extra action
            // that queues a new action is not wiped out here.
            QueueManager.actionType = QueueManager.ActionTypes.None;
            QueueManager.itemName = "";
            DialogSystem.SimpleDialogue.Instance.ShowMessage(message);

            // check if a specific item has an additional action to do after the Look
            QueueManager.gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().LookAtAddiontalActions.TryGetValue(itemName, out aai);
            if (aai != null)
                aai.ExecuteAction();

        }
        else if (QueueManager.actionType == QueueManager.ActionTypes.Take)
        {
            //do the take action
            string itemName = QueueManager.itemName;
            // The scene object is hidden, not destroyed, once it is put into the inventory.
            QueueManager.selectedGameObject.SetActive(false);
            QueueManager.inventarManager.GetComponent<InventoryController>().AddToInventory(QueueManager.itemName);
            QueueManager.actionType = QueueManager.ActionTypes.None;
            QueueManager.itemName = "";
            // As for Look, an item without a take text shows the "Default" one.
            string message = "";
            QueueManager.gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().TakeTextList.TryGetValue(itemName, out message);
            if (message == "" || message == null)
                message = QueueManager.gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().TakeTextList["Default"];
            DialogSystem.SimpleDialogue.Instance.ShowMessage(message);
            QueueManager.gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().TakeAdditionalActions.TryGetValue(itemName, out aai);
            if (aai != null)
                aai.ExecuteAction();


        }
        else if (QueueManager.actionType == QueueManager.ActionTypes.Combine)
        {
            //do the combine action
            QueueManager.additionalActionInfterface.ExecuteAction();
                        
            QueueManager.soc.CombinationDone();
            
            QueueManager.actionType = QueueManager.ActionTypes.None;
            QueueManager.itemName = "";


        }


    }
}
