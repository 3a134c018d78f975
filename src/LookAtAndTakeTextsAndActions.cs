/*
 * Holds the lines spoken when looking at a scene object, taking one, or looking at an inventory
 * item, each keyed by item name with a "Default" entry. Each text table has a companion dictionary
 * of optional extra actions, which gets an entry only when an action is given. Start fills all the
 * tables.
 */
using System.Collections.Generic;
using UnityEngine;

public class LookAtAndTakeTextsAndActions : MonoBehaviour
{
    /// <summary>
    /// Keys are item names such as "Wool" or "Cat_001", the same strings the click handlers place
    /// in QueueManager.itemName.
    /// </summary>
    public Dictionary<string, string> LookAtTextList = new Dictionary<string, string>();
    public Dictionary<string, string> TakeTextList = new Dictionary<string, string>();
    public Dictionary<string, string> LookAtTextInventoryList = new Dictionary<string, string>();

    public Dictionary<string, AdditionalActionInfterface> LookAtAddiontalActions = new Dictionary<string, AdditionalActionInfterface>();
    public Dictionary<string, AdditionalActionInfterface> TakeAdditionalActions = new Dictionary<string, AdditionalActionInfterface>();
    public Dictionary<string, AdditionalActionInfterface> LookAtInventoryAddiontalActions = new Dictionary<string, AdditionalActionInfterface>();

    void Start ()
    {
        // Every call in Start passes null, so all three action dictionaries stay empty.
        AddLookAtDefinition("Default", "So much useless stuff in my room", null);
        AddLookAtDefinition("Wool", "It's an ordinary ball of wool...", null);
        AddLookAtDefinition("Cat_001", "Sweet Evelyn!", null);

        AddTakeDefinition("Default", "Ok..", null);
        AddTakeDefinition("Wool", "I don't know why.. But ok. I'll tear off a thread from the ball.", null);

        AddLookAtInventoryDefinition("Default", "So much useless stuff in my pockets", null);
        AddLookAtInventoryDefinition("Wool", "It's an ordinary red thread...", null);

    }

    /// <summary>
    /// Stores the text and, if one is given, the action under the same key. A repeated item name
    /// throws on the text Add before any action is stored.
    /// </summary>
    private void AddLookAtDefinition(string itemName, string itemText, AdditionalActionInfterface additionalAction = null)
    {
        LookAtTextList.Add(itemName, itemText);
        if (additionalAction != null)
            LookAtAddiontalActions.Add(itemName, additionalAction);
    }

    private void AddTakeDefinition(string itemName, string itemText, AdditionalActionInfterface additionalAction = null)
    {
        TakeTextList.Add(itemName, itemText);
        if (additionalAction != null)
            TakeAdditionalActions.Add(itemName, additionalAction);
    }

    private void AddLookAtInventoryDefinition(string itemName, string itemText, AdditionalActionInfterface additionalAction = null)
    {
        LookAtTextInventoryList.Add(itemName, itemText);
        if (additionalAction != null)
            LookAtInventoryAddiontalActions.Add(itemName, additionalAction);

    }
}
