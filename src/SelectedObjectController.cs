/*
 * Handles an inventory item held as the mouse cursor, which SetSelectedItem puts in place. A left
 * click on a hotspot object, or on a child or grandchild of one, looks up a combination for the
 * held item and that object. If one exists, it is queued in QueueManager and the character walks
 * there. CombinationDone removes the item and resets the cursor, and a right click only resets the
 * cursor, and only while symbolActive is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectedObjectController : MonoBehaviour
{
    private bool cursorIsObject = false;
    public GameObject inventoryManager;
    private CombinationObjectContainer coc;
    private InventoryController ic;
    private string selectedItemName = "";
    public GameObject character;
    private CharacterAnimator characterControlComponent;

    private void ResetIconCursor()
    {
        // symbolActive is cleared only after 0.3 seconds, so a right click that resets the cursor
        // cannot also open the inventory while the flag is still set.
        StartCoroutine(EnableInventory());
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        cursorIsObject = false;
        selectedItemName = "";
    }

    IEnumerator EnableInventory()
    {
        yield return new WaitForSeconds(0.3f);
        ic.symbolActive = false;
    }

    public void SetSelectedItem(Sprite icon, string itemName)
    {
        Cursor.SetCursor(icon.texture, Vector2.zero, CursorMode.Auto);
        cursorIsObject = true;
        selectedItemName = itemName;
    }

    public bool HasObjectPicked()
    {
        return cursorIsObject;
    }

	// Use this for initialization
	void Start ()
    {
        coc = gameObject.GetComponent<CombinationObjectContainer>();
        ic = inventoryManager.GetComponent<InventoryController>();
        characterControlComponent = character.GetComponent<CharacterAnimator>();
    }

    public void CombinationDone()
    {
        ic.RemoveObject(selectedItemName);
        ResetIconCursor();
    }

    // Update is called once per frame
    void Update ()
    {
        if(Input.GetMouseButtonDown(0) && cursorIsObject)
        {
            Ray ray;
            RaycastHit hit;
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                // Accepts a hit on the tagged object itself or up to two levels below it, and the
                // name used is that of the nearest tagged level.
                if(hit.transform.gameObject.tag == "HotSpottedObject" || 
                    (hit.transform.parent != null && hit.transform.parent.gameObject.tag == "HotSpottedObject") 
                    || (hit.transform.parent != null && hit.transform.parent.parent != null && hit.transform.parent.parent.gameObject.tag == "HotSpottedObject" ))
                {
                    // Suche den korrekten Namen des aktuellen HotSpots 
                    string hitName = hit.transform.gameObject.tag == "HotSpottedObject" ? hit.transform.gameObject.name : "";
                    if(hitName == "")
                    {
                        hitName = (hit.transform.parent != null && hit.transform.parent.gameObject.tag == "HotSpottedObject") ? hit.transform.parent.gameObject.name : "";
                    }
                    if (hitName == "")
                    {
                        // Reaching this point means the parent exists, since the outer test needed
                        // it for both upper levels.
                        hitName = (hit.transform.parent.parent != null && hit.transform.parent.parent.gameObject.tag == "HotSpottedObject") ? hit.transform.parent.parent.gameObject.name : "";
                    }
                    if (hitName == "")
                    {
                        return;
                    }
                    

                    // GetCombinationAction tries both key orders, so holding Wool and clicking
                    // Cat_001 finds "Wool@@@Cat_001".
                    AdditionalActionInfterface combinationResult = coc.GetCombinationAction(hitName, selectedItemName);
                    // With no matching combination the click does nothing and the item stays on
                    // the cursor.
                    if (combinationResult != null)
                    {
                        QueueManager.additionalActionInfterface = combinationResult;
                        QueueManager.itemName = selectedItemName;
                        QueueManager.actionType = QueueManager.ActionTypes.Combine;
                        QueueManager.soc = this;

                        characterControlComponent.GoToDestination(hit.transform);
                    }
                }
            }
        }

        // check if right mouse was pressed 
        if (Input.GetMouseButtonDown(1) && cursorIsObject && ic.symbolActive)
        {
            ResetIconCursor();
        }
    }
}
