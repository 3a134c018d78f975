using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterAnimator : MonoBehaviour
{
    public Camera cam;
    public UnityEngine.AI.NavMeshAgent agent; //drag wizard/character on the cam

    Animator animator;

    const float locomotionAnimationSmoothTime = 0.1f; // to protect against trottle agent movement
    //used for protecting the current speedPercent trottling
    private bool gotoDestinationBlocked = false;

    public float speedPercent; //necessary for the first scene where charactzer is not interactable

    // Use this for initialization
    void Start()
    {
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        animator = GetComponentInChildren<Animator>(); //player has child model, so animator is in child
    }

    // Update is called once per frame
    void Update()
    {
        // Ratio of the actual speed to the agent's top speed, about 0 when standing and 1 at full
        // speed; TargetPointController uses it to spot the stop.
        speedPercent = agent.velocity.magnitude / agent.speed;
        animator.SetFloat("speedPercent", speedPercent, locomotionAnimationSmoothTime, Time.deltaTime);
    }

    /// <summary>
    /// This form tells the caller whether the move was accepted; dummy only sets it apart from the
    /// other form.
    /// </summary>
    public bool GoToDestination(Transform transform, int dummy)
    {
        if (gotoDestinationBlocked)
            return false;
        else
        {
            GoToDestination(transform);
            return true;
        }
    }

    public void GoToDestination(Transform transform)
    {
        if (gotoDestinationBlocked)
            return;
        // Ignores further move orders for locomotionAnimationSmoothTime (0.1 s), so clicks in
        // quick succession cannot keep resetting the path.
        gotoDestinationBlocked = true;
        StartCoroutine(freeGoto());
        // SetDestination is skipped for an inactive character, and the block still runs for 0.1 s.
        if(this.gameObject.active)  //important for correct speedpercent handling
            agent.SetDestination(transform.position);
    }

    IEnumerator freeGoto()
    {
        yield return new WaitForSeconds(locomotionAnimationSmoothTime);
        gotoDestinationBlocked = false;
    }


}
