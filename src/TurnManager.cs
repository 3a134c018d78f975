using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class TurnManager : MonoBehaviour
{
    private int cnt;
    /// <summary>
    /// Static, so the turn count carries over when the fight scene loads again.
    /// </summary>
    public static int turnNumber = 0;
    public List<TurnBasedBehaviour> actors;
    public Queue<TurnBasedBehaviour> actorLoop;
    public static string message;
    public Text text;
    public static bool playerWon = false;
    // Start is called before the first frame update
    void Start()
    {
        // The first actor in the list moves first, and the list must not be empty.
        actorLoop = new Queue<TurnBasedBehaviour>(actors);
        actorLoop.Peek().SetTurn(true);
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(playerWon);
        text.text = message;
        // A destroyed actor compares equal to null in Unity and is dropped from the loop; the
        // turn goes to the actor after it.
        if (actorLoop.Peek() == null)
        {
            actorLoop.Dequeue();
            actorLoop.Peek().SetTurn(true);
        }

        // The turn passes only when the current actor has ended its turn and its health bar has
        // finished animating.
        if (!actorLoop.Peek().GetTurn() && actorLoop.Peek().hbs.isDone)
        {
            actorLoop.Enqueue(actorLoop.Dequeue());
            actorLoop.Peek().SetTurn(true);
            cnt++;
            // turnNumber goes up once every full round; for example with 2 actors it rises after
            // every second hand-over.
            if (cnt % actorLoop.Count == 0)
            {
                turnNumber++;
            }
        }
    }
}
