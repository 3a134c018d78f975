/*
 * Shows and hides hotspot markers. Start gathers objects tagged "HotSpot" through
 * ManagedObjectsCollection, and each of them is a child of the object it marks. A marker's first
 * child is the visible hotspot, and that child's children 1 and 2 are extra icons. The show
 * methods switch these on and start SwitchOffHotSpot, which hides them once the mouse leaves. The
 * single hotspot shown last is kept, and InventoryController hides it through
 * DisableCurrentActiveSingleHotSpot when the inventory closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HotSpotManager : CommonBehaviour
{
    GameObject[] hotspotObjects;
    public GameObject gameFlowLogic;
    GameObject currentActiveSingleHotSpot = null;
    SelectedObjectController soc;
    TakeIconVisibleContainer tivc;

    /// <summary>
    /// It hides only while the marker's first child is still active; if that child is already
    /// hidden, the reference is kept.
    /// </summary>
    public void DisableCurrentActiveSingleHotSpot()
    {
        if(currentActiveSingleHotSpot != null)
        {
            if(currentActiveSingleHotSpot.transform.GetChild(0).gameObject.activeSelf)
            {
                currentActiveSingleHotSpot.transform.GetChild(0).gameObject.SetActive(false);
                currentActiveSingleHotSpot.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                currentActiveSingleHotSpot.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
                currentActiveSingleHotSpot = null;
            }
        }
    }

    // Use this for initialization
    void Start ()
    {
        CommonStart();
        // "HotSpot" must be listed in ManagedObjectsCollection.objectsToManage, or GetObjectsByTag
        // returns null here.
        hotspotObjects = mco.GetObjectsByTag("HotSpot");
        soc = gameFlowLogic.GetComponent<SelectedObjectController>();
        tivc = gameFlowLogic.GetComponent<TakeIconVisibleContainer>();
    }

    /// <summary>
    /// Takes the first marker whose parent has the given name. For "Wool", the take icon shows only
    /// if "Wool" is in TakeIconVisibleList, and the other icon shows whenever no inventory item is
    /// on the cursor.
    /// </summary>
    public void ShowSingleHotSpot(string goName, HotSpotChecker sender)
    {
        GameObject targetGameObject = null;

        foreach (GameObject go in hotspotObjects)
        {
            string parentName = go.transform.parent.name; 
            if(parentName == goName)
            {
                targetGameObject = go;
                break;
            }
        }

        if(targetGameObject != null)
        {
            currentActiveSingleHotSpot = targetGameObject;
            targetGameObject.transform.GetChild(0).gameObject.SetActive(true);

            if(!soc.HasObjectPicked())
            {
                if(tivc.TakeIconVisibleList.Contains(goName))
                {
                    targetGameObject.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                }
                targetGameObject.transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
            }
            
            // HotSpotChecker calls this on every frame the mouse is over the object, so a new
            // one-second watcher starts on each such frame.
            StartCoroutine(SwitchOffHotSpot(targetGameObject.transform.GetChild(0).gameObject, targetGameObject.transform.parent.gameObject, 1));
        }
    }

    /// <summary>
    /// Every marker turns on and gets a three-second watcher; the icon children are not switched on
    /// here.
    /// </summary>
    public void ShowAllHotSpots(float fadeStart, float fadeEnd)
    {
        foreach (GameObject go in hotspotObjects)
        {
            go.transform.GetChild(0).gameObject.SetActive(true);
            StartCoroutine(SwitchOffHotSpot(go.transform.GetChild(0).gameObject, go.transform.parent.gameObject, 3));
        }
    }

    /// <summary>
    /// Like ShowAllHotSpots, but only for objects whose parent name is listed.
    /// </summary>
    public void ShowCertainHotSpots(string[] names, float fadeStart, float fadeEnd)
    {
        foreach (GameObject go in hotspotObjects)
        {
            string parentName = go.transform.parent.name;
            foreach(string name in names)
            {
                if(name == parentName)
                {
                    go.transform.GetChild(0).gameObject.SetActive(true);
                    StartCoroutine(SwitchOffHotSpot(go.transform.GetChild(0).gameObject, go.transform.parent.gameObject, 3));
                    break;
                }
            }
        }
    }



    // Update is called once per frame
    void Update ()
    {
		
	}

    /// <summary>
    /// Waits, then casts again from the mouse. If the ray hits the marked object, the marker or a
    /// direct child of the marker, it recurses and waits again. Once a nested call returns, the
    /// hiding code below also runs on each outer level.
    /// </summary>
    public IEnumerator SwitchOffHotSpot(GameObject hotSpot, GameObject parentObject, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        Ray ray;
        RaycastHit hit;
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit))
        {
            if(hit.transform.gameObject == parentObject || hit.transform.gameObject == hotSpot || 
                (hit.transform.parent != null && hit.transform.parent.gameObject == hotSpot))
            { 
                yield return StartCoroutine(SwitchOffHotSpot(hotSpot, parentObject, seconds));
            }
        }

        // Only the check for the current hotspot forgets it; an older one for another hotspot
        // leaves it for DisableCurrentActiveSingleHotSpot.
        if (currentActiveSingleHotSpot == hotSpot.transform.parent.gameObject)
        {
            currentActiveSingleHotSpot = null;
        }
        hotSpot.SetActive(false);
        hotSpot.transform.GetChild(1).gameObject.SetActive(false);
        hotSpot.transform.GetChild(2).gameObject.SetActive(false);
        
    }
}
