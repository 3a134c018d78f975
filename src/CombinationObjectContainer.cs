using System.Collections.Generic;
using UnityEngine;

public class CombinationObjectContainer : MonoBehaviour
{
    // ein Dictionary in der jeder Eintrag aus dem Namen des ersten Gegenstands und dem Namen des 2-ten Items 
    // einem einem Delegaten entspricht der nach erfolgreicher Kombination ausgeführt wird 

    public Dictionary<string, AdditionalActionInfterface> itemCombinationActions = new Dictionary<string, AdditionalActionInfterface>();

    private void Start()
    {
        // Pairs are registered in Start, so a lookup before Start finds nothing.
        AddItemCombination("Wool", "Cat_001", new CatAction());
    }

    private void AddItemCombination(string firstItemName, string secondItemName, AdditionalActionInfterface additionalAction)
    {
        // The key is both names joined by @@@, e.g. "Wool@@@Cat_001". Registering the same pair
        // twice throws on Dictionary.Add.
        itemCombinationActions.Add(firstItemName + "@@@" + secondItemName, additionalAction);
    }

    /// <summary>
    /// Both name orders are tried, hit-first then inventory-first. Callers may pass the names
    /// either way round. Returns null when neither order is registered.
    /// </summary>
    public AdditionalActionInfterface GetCombinationAction(string inventoryItemName, string hitItemName)
    {
        AdditionalActionInfterface result = null;
        // Schauen ob in der Item-Kombi-Liste ein Eintrag mit den Objekten die gerade
        // im Spiel sind existiert, in diesem Fall das CH-Objekt auf der erste Position 
        if(!itemCombinationActions.TryGetValue(hitItemName + "@@@" + inventoryItemName, out result))
        {
            itemCombinationActions.TryGetValue(inventoryItemName + "@@@" + hitItemName, out result);
        };
        // Falls nicht wird eine umgekehrte Kombination nachgeschlagen 

        return result;
    }
   



    // Update is called once per frame
    void Update()
    {

    }
}
