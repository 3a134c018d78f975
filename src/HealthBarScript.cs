/*
 * Tracks one fighter's hit points and moves a LineRenderer bar toward the resulting percentage by
 * one point per frame, colouring it from a gradient and shaking the object on each hit. Damage
 * applies dmgMulti once and then resets it to 1. isDone stays false while the bar is moving, and
 * when the shown percentage reaches 0 the outcome goes to TurnManager, scene 0 loads and the root
 * object is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class HealthBarScript : MonoBehaviour
{
    public Gradient progress;
    public float curPercentage;
    public int goalPercentage = 100;
    public int maxhp;
    public float dmgMulti = 1.0f;
    private int hp;
    public LineRenderer lr;
    public bool isPlayer;
    public bool isDone;
    // Use this for initialization
    void Start()
    {
        hp = maxhp;
        goalPercentage = 100;
        curPercentage = goalPercentage;
        lr = GetComponentInChildren<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        isDone = true;
        if (goalPercentage < curPercentage)
        {
            curPercentage--;
            // Each percent moves the bar end by 1/50 unit, so the full bar spans 2 units.
            lr.SetPosition(1, lr.GetPosition(1) + Vector3.left / 50);
            isDone = false;
        }
        else if (goalPercentage > curPercentage)
        {
            curPercentage++;
            lr.SetPosition(1, lr.GetPosition(1) + Vector3.right / 50);
            isDone = false;
        }
        lr.startColor = progress.Evaluate(curPercentage / 100);
        lr.endColor = lr.startColor;
        transform.localScale = transform.localScale;
        // Stepping by whole points from 100 lands exactly on 0 even when hp has gone negative.
        if (curPercentage == 0)
        {
            TurnManager.message = this.gameObject.name;
            TurnManager.playerWon = !isPlayer;
            SceneManager.LoadSceneAsync(0);
            Cursor.lockState = CursorLockMode.None;
            Destroy(transform.root.gameObject);
        }
    }

    public void Damage(int dmg)
    {
        
        float lastGoal = goalPercentage;
        hp -= (int)(dmg * dmgMulti);
        Debug.Log("DmgMulti: " + dmgMulti);
        // For example, maxhp 50 and hp 37 give 74.
        goalPercentage = (int)(hp / (float)maxhp * 100);
        dmgMulti = 1.0f;
        float impactForce = (lastGoal - goalPercentage) / 100f;
        Debug.Log("Did " + dmg + " Damage to " + this.gameObject.name + " that is " + goalPercentage + "% of their total " + maxhp + " hitpoints, the impact force is: " + impactForce);
        StartCoroutine(Impact(impactForce));
    }

    public IEnumerator Impact(float impactForce)
    {
        var originalPos = gameObject.transform.position;
        // Shakes for about impactForce times 10 times pi frames: a drop from 100 to 74 gives 0.26
        // and 9 frames, after which the position is restored.
        for (float i = 0; i < ((impactForce * 10) * Mathf.PI); i += 1)
        {
            gameObject.transform.position += 2 * (Vector3.left * Random.Range(0, impactForce) * Mathf.Sin(i) + Vector3.up * Random.Range(0, impactForce) * Mathf.Sin(i));
            yield return null;
        }
        gameObject.transform.position = originalPos;
            
    }
}
