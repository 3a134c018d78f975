/*
 * Keeps the on-screen inventory: a dictionary from item name to an icon instantiated under the
 * first child canvas, laid out in a grid on every add and remove. The right mouse button toggles
 * the canvas. Opening is blocked while symbolActive is set, and closing also hides the current
 * single hotspot.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using DialogSystem;

public class InventoryController : MonoBehaviour
{
    private int activeIconCount = 0;
    private int currentRow = 0;
    private int currentCell = 0;
    public int iconsPerRow = 3;
    public int positionYOffset = 150;
    public int positionXOffset = 150;
    private Dictionary<string, GameObject> inventoryObjects = new Dictionary<string, GameObject>();
    public bool symbolActive = false;
    private bool inventoryIsOpen = false;
    private GameObject canvasObject;
    private HotSpotManager hsm;
    public GameObject gameObjectManager;
    public GameObject itemIconPrefab;
    public Texture2D[] icons;
    public string currentSelectedIcon;

    // Use this for initialization
    void Start ()
    {
        canvasObject = transform.GetChild(0).gameObject;
        hsm = gameObjectManager.GetComponent<HotSpotManager>();
    }

    private void ReorderObjects()
    {
        int i = 0;
        // Slots follow the dictionary's enumeration order and are recomputed from zero on each
        // call, so removing an item closes the gap it leaves.
        foreach (KeyValuePair<string, GameObject> entry in inventoryObjects)
        {
            // iconsPerRow items fill a row, and each further row sits positionYOffset lower. E.g.
            // with 3 per row and offsets of 150, the fourth item sits at x 0, y -150.
            currentRow = i / iconsPerRow;
            currentCell = i % iconsPerRow;
            entry.Value.transform.localPosition = new Vector3(currentCell * positionXOffset, -currentRow * positionYOffset, 0);
            i++;
        }
    }

    public void AddToInventory(string iconName)
    {
        GameObject go = Instantiate(itemIconPrefab, canvasObject.transform);
        go.GetComponent<InventoryIconInputController>().currentIconName = iconName;
        go.name = "Inventory_" + iconName;
        // Adding a name that is already held makes Add throw, after the icon has already been
        // instantiated.
        inventoryObjects.Add(iconName, go);
        ReorderObjects();

        Image i = go.GetComponent<Image>();

        // The sprite comes from the texture whose name equals the item name. With no match the
        // prefab's own image stays, and with several matches the last one wins.
        foreach (Texture2D t in icons)
        {
            if(t.name == iconName)
            {
                i.sprite = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f), 100.0f);
            }
        }
    }
    // Update is called once per frame
    void Update ()
    {
		if(Input.GetMouseButtonDown(1))
        {
            if (inventoryIsOpen)
            {
                CloseInventory();
            }
            else
            {
                OpenInventory();
            }

        }
	}

    public void CloseInventory()
    {
        hsm.DisableCurrentActiveSingleHotSpot();
        canvasObject.SetActive(false);
        inventoryIsOpen = false;
    }

    public void OpenInventory()
    {
        if (symbolActive)
            return;

        canvasObject.SetActive(true);
        inventoryIsOpen = true;
    }

    public void RemoveObject(string objectName)
    {
        // An unknown name throws KeyNotFoundException before anything is destroyed.
        Destroy(inventoryObjects[objectName]);
        inventoryObjects.Remove(objectName);
        ReorderObjects();
    }
}
