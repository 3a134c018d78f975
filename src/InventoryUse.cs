/*
 * Turns a click on an inventory icon into the selected item. The icon's name and its parent's
 * sprite go to the SelectedObjectController, the InventoryController records the name and shows
 * its symbol, and the inventory closes.
 */
using System;
using UnityEngine;
using DialogSystem;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class InventoryUse : MonoBehaviour , IPointerClickHandler
{
    private GameObject gameFlowLogic;
    private GameObject inventoryManager;
    private SelectedObjectController soc;
    private GameObject ivm;
    private InventoryController ic;
    public String currentIconName = "";

    void Start()
    {
        // Found by name at Start; both objects must be in the scene.
        inventoryManager = GameObject.Find("InventoryManager");
        gameFlowLogic = GameObject.Find("GameFlowLogic");
        ic = inventoryManager.GetComponent<InventoryController>();
        soc = gameFlowLogic.GetComponent<SelectedObjectController>();

    }

    void Update()
    {
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        currentIconName = transform.parent.gameObject.GetComponent<InventoryIconInputController>().currentIconName;
        ic.symbolActive = true;
        ic.currentSelectedIcon = currentIconName;
        Sprite newImg = transform.parent.gameObject.GetComponent<Image>().sprite;        
        soc.SetSelectedItem(newImg, currentIconName);
        ic.CloseInventory();
    }
}
