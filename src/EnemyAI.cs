using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;

public class EnemyAI : TurnBasedBehaviour
{
    public List<TurnBasedBehaviour> enemies;
    private bool canScheduleAttack = true;
    public int minDamage;
    public int maxDamage;
    public bool heavyAttackCharged;
    // Start is called before the first frame update
    void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    void Update()
    {
        // canScheduleAttack makes sure only one delayed Attack is scheduled per turn.
        if (GetTurn() && canScheduleAttack)
        {
            Invoke("Attack", 0.8f);
            canScheduleAttack = false;
        }
    }

    void Attack()
    {
        if (enemies.Count > 0)
        {
            if (heavyAttackCharged)
            {
                // The int version of Random.Range excludes its upper bound, so enemies.Count lets
                // every entry be picked.
                enemies[Random.Range(0, enemies.Count)].hbs.Damage(Random.Range(minDamage*6, maxDamage*6));
                heavyAttackCharged = false;
            }
            else if (Random.Range(0, 100) > 70)
            {
                TurnManager.message = "Charging stronger attack!";
                heavyAttackCharged = true;
            }
            else
            {
                TurnManager.message = "Attacking!";
                enemies[Random.Range(0, enemies.Count)].hbs.Damage(Random.Range(minDamage, maxDamage));
            }
            // The turn passes only if there is a target; with an empty list the enemy keeps its
            // turn and tries again every 0.8 s.
            SetTurn(false);
        }
        canScheduleAttack = true;
    }
}
