/*
 * Runs the player's combat menu as a tree of CombatChoices. Each level's labels fill the Text
 * slots, arrow keys move a yellow highlight, Enter either applies a subchoice's Action to the
 * enemy or opens it as the next level, and Escape returns to the level kept in previousChoices. An
 * action damages the enemy HealthBarScript, sets damage multipliers on both health bars and ends
 * the turn through SetTurn(false), after which TurnManager passes play on. Cooldown counts come
 * from TurnManager.turnNumber and each Action's lastUse.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;


[System.Serializable]
public class CombatChoicePicker : TurnBasedBehaviour
{
    /// <summary>
    /// Number of Text slots with a non-empty label; the highlight index wraps modulo this value.
    /// </summary>
    public int activeTextElements = 0;
    public HealthBarScript enemy;
    public List<Text> textObjects;
    public int cur = 0;
    public CombatChoices startingChoices;
    private List<CombatChoices> subchoices;
    public List<CombatChoices> previousChoices;
    public CombatChoices CombatChoices;
    public float Strengthened = 1.0f;

    void Start()
    {
        activeTextElements = 0;
        foreach (Text txt in textObjects)
        {
            if (txt.text.Length > 0)
            {
                activeTextElements++;
            }
        }
        LoadCChoice(startingChoices, false);
        textObjects[0].color = Color.yellow;
        base.Start();
    }

    void Update()
    {

        if (GetTurn())
        {
            for (int i = 0; i < textObjects.Count; i++)
            {
                if (i != cur)
                    textObjects[i].color = Color.white;
            }
            if (cur >= 0 && subchoices.Count > cur && Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.RightArrow))
            {
                textObjects[cur].color = Color.white;
                // Wraps past the last filled slot: with three labels, cur goes from 2 to 3 and
                // then to 0.
                cur++;
                cur %= activeTextElements;
                textObjects[cur].color = Color.yellow;
            }
            if (cur >= 0 && subchoices.Count > cur && Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.LeftArrow))
            {
                textObjects[cur].color = Color.white;
                cur--;
                // Stepping up from 0 gives -1, which becomes subchoices.Count - 1 before the
                // modulo, for example 2 with three subchoices.
                if(cur < 0)
                {
                    cur += subchoices.Count;
                }
                cur %= activeTextElements;
                textObjects[cur].color = Color.yellow;
            }

            if(Input.GetKeyDown(KeyCode.Escape))
            {
                if (previousChoices.Count > 0)
                {
                    // LoadCChoice appends to the end of the history, so Escape takes the last entry,
                    // the menu shown before this one.
                    LoadCChoice(previousChoices[previousChoices.Count - 1], false);
                    previousChoices.RemoveAt(previousChoices.Count - 1);
                }
            }

            if (Input.GetKeyDown(KeyCode.Return))
            {
                // A subchoice with labels of its own opens as the next level when its Action type
                // is NONE, and is otherwise run at once.
                if(cur >= 0 && subchoices.Count > cur && subchoices[cur] != null && subchoices[cur].Texts.Count > 0)
                {
                    textObjects[cur].color = Color.white;
                    CombatChoices cc = subchoices[cur];
                    TurnManager.message = textObjects[cur].text + " was selected!";
                    if (cc.Move.ActionType != ActionTypes.NONE)
                        HandleAction(cc.Move);
                    else
                    {
                        // LoadCChoice with logging pushes the current level onto previousChoices,
                        // so Escape can return to it.
                        LoadCChoice(cc); 
                    }

                    cur = 0;
                    textObjects[0].color = Color.yellow;
                }
                else
                {
                    // A subchoice without labels runs only once its cooldown has passed: with
                    // lastUse 4 and CoolDown 2 it is allowed at turn 6 (4+2-6 = 0) but not at turn
                    // 5.
                    if (subchoices[cur].Move.ActionType != ActionTypes.NONE 
                        && subchoices[cur].Move.lastUse+ subchoices[cur].Move.CoolDown - TurnManager.turnNumber < 1)
                    {
                        TurnManager.message = textObjects[cur].text + " was selected";
                        HandleAction(subchoices[cur].Move);
                    }
                }
            }
        }
    }

    private void HandleAction(Action move)
    {
        // hbs is this actor's own health bar, so TmpDmgMulti scales the next hit the player takes;
        // Damage resets the multiplier to 1 after one hit.
        hbs.dmgMulti = move.TmpDmgMulti;
        // The int Random.Range excludes MaxDamage, and the roll is scaled by the Strengthened
        // value from before this move, for example 1.5 times 10 gives 15.
        enemy.Damage((int)(Strengthened * Random.Range(move.MinDamage, move.MaxDamage)));
        move.lastUse = TurnManager.turnNumber;
        SetTurn(false);
        // Strengthened only grows, keeping the largest StrengthenSelf seen so far.
        if(move.StrengthenSelf > Strengthened)
        {
            Strengthened = move.StrengthenSelf;
        }
        enemy.dmgMulti = move.WeakenEnemyDef;
        // Runs after SetTurn(false), so the displayed counts use the not-my-turn offset.
        LoadCooldowns();
    }

    private void LoadCChoice(CombatChoices cc, bool log = true)
    {
        if (log)
        {
            // Stores the level being left, not cc.
            previousChoices.Add(CombatChoices);
            Debug.Log("Added combat Choice to history");
        }
        foreach(Text t in textObjects)
        {
            t.text = "";
        }

        for(int i = 0; i < cc.Texts.Count; i++)
        {
            textObjects[i].text = cc.Texts[i];
        }
        activeTextElements = 0;
        foreach (Text txt in textObjects)
        {
            if (txt.text.Length > 0)
            {
                activeTextElements++;
            }
        }
        subchoices = cc.Subchoices;
        CombatChoices = cc;
        LoadCooldowns();

        cur = 0;
        textObjects[0].color = Color.yellow;
    }

    private void LoadCooldowns()
    {
        int i_subchoice = 0;
        // Indexes CombatChoices.Texts by subchoice position, so a level needs at least as many
        // labels as subchoices.
        foreach (CombatChoices subchoice in subchoices)
        {
            // Shows the turns left before the move can be picked, counted from this turn while it
            // is the player's and from the next one after a move, for example "Hit\n(1)" when
            // lastUse + CoolDown - turnNumber is 1 in the player's turn or 2 just after a move.
            if(subchoice.Move.ActionType != ActionTypes.NONE && subchoice.Move.CoolDown > 0 && subchoice.Move.lastUse + subchoice.Move.CoolDown -TurnManager.turnNumber > (GetTurn() ? 0 : 1))
            {
                textObjects[i_subchoice].text =  CombatChoices.Texts[i_subchoice] + "\n" +"(" +  (subchoice.Move.lastUse +subchoice.Move.CoolDown - TurnManager.turnNumber - (GetTurn() ? 0 : 1)) + ")";
            }
            else
            {
                textObjects[i_subchoice].text =  CombatChoices.Texts[i_subchoice];
            }
            i_subchoice++;
        }
    }


}

[System.Serializable]
public class CombatChoices
{
    public Action Move;
    public List<string> Texts;
    public List<CombatChoices> Subchoices;

}

[System.Serializable]
public class Action
{
    public ActionTypes ActionType;
    public int MinDamage;
    public int MaxDamage;
    public float TmpDmgMulti;
    /// <summary>
    /// With the default CoolDown of 1, a move used on turn t is available again on turn t+1.
    /// </summary>
    public int CoolDown = 1;
    /// <summary>
    /// Starts far in the past, so any move with a CoolDown up to 100 is available from turn 0.
    /// </summary>
    public int lastUse = -100;
    public float StrengthenSelf = 1;
    public float WeakenEnemyDef = 1;
}
