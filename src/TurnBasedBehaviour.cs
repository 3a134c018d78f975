/*
 * Holds one actor's turn flag, set by TurnManager and cleared by the actor when it acts, and
 * fetches the HealthBarScript on the same GameObject at Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TurnBasedBehaviour : MonoBehaviour
{
    private bool myTurn;
    public HealthBarScript hbs;

    // Start is called before the first frame update
    public void Start()
    { 
        hbs = GetComponent<HealthBarScript>();
    }

    public void SetTurn(bool turn)
    {
        myTurn = turn;
    }

    public bool GetTurn()
    {
        return myTurn;
    }
}
