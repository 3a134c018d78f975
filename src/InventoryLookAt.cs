/*
 * Shows the look-at text for the inventory icon this object belongs to when it is clicked, then
 * runs any extra action registered for that icon.
 */
using System;
using UnityEngine;
using DialogSystem;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class InventoryLookAt : MonoBehaviour , IPointerClickHandler
{
    private GameObject gameFlowLogic;
    private GameObject inventoryManager;
    private SelectedObjectController soc;
    private GameObject ivm;
    private InventoryController ic;
    public String currentIconName = "";

    void Start()
    {
        // Both objects are found by name at Start and must exist in the scene.
        inventoryManager = GameObject.Find("InventoryManager");
        gameFlowLogic = GameObject.Find("GameFlowLogic");
        ic = inventoryManager.GetComponent<InventoryController>();
        soc = gameFlowLogic.GetComponent<SelectedObjectController>();
    }

    public void LookAtObject()
    {
    }

    void OnMouseDown()
    {
    }

    void Update()
    {
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // The icon name is read from the parent's InventoryIconInputController on every click.
        currentIconName = transform.parent.gameObject.GetComponent<InventoryIconInputController>().currentIconName;

        String message;
        gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().LookAtTextInventoryList.TryGetValue(currentIconName, out message);

        // A missing or empty entry falls back to the list's "Default" text, which must exist.
        if (message == "" || message == null)
            message = QueueManager.gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().LookAtTextInventoryList["Default"];

        DialogSystem.SimpleDialogue.Instance.ShowMessage(message);

        AdditionalActionInfterface aai;
        gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().LookAtInventoryAddiontalActions.TryGetValue(currentIconName, out aai);
        if (aai != null)
            aai.ExecuteAction();


    }
}
