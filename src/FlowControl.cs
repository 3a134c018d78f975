/*
 * Runs the scene's opening and closing beats with timed coroutines. On start it reads the static
 * TurnManager.playerWon. A fresh game loads the intro dialogue after one second. A won game loads
 * the cat-play dialogue after one second and fades the screen clear after six. DoDelayedAction,
 * which the cat combination calls, waits five seconds, fades to black and loads the credits.
 */
using DialogSystem;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FlowControl : MonoBehaviour
{
    public GameObject gom;
    private LightSourcesManager lightManager;
    private HotSpotManager hotspotManager;
    private SceneFadeManager fadeManager;
    private TargetPointManager targetManager;

    public void DoDelayedAction()
    {
        StartCoroutine(DoDelayedActionRoutine());
    }
    IEnumerator DoDelayedActionRoutine()
    {
        yield return new WaitForSeconds(5);
        
        GameObject.Find("GameObjectManager").GetComponent<SceneFadeManager>().FadeBlack(); ;
         SimpleDialogue.Instance.LoadOne("Credits");
    }

    // Use this for initialization
    void Start ()
    {
        // Both managers must sit on the gom object; lightManager is read only by the TestLight
        // case below.
        lightManager = gom.GetComponent<LightSourcesManager>();
        fadeManager = gom.GetComponent<SceneFadeManager>();

        if (!TurnManager.playerWon)
        {
            StartCoroutine(WaitAndFade(1, "StartDialog"));
        }
        else
        {
            StartCoroutine(WaitAndFade(1, "CatPlay"));
            StartCoroutine(WaitAndFade(6, "Fadeclear"));
        }
    }

    IEnumerator WaitAndFade(float waitTime, string action)
    {
        yield return new WaitForSeconds(waitTime);

        // Matching is exact and case-sensitive, and an action string with no matching case does
        // nothing.
        switch (action)
        {
            case "Fadeclear":
                fadeManager.FadeClear();
                break;
            case "Fadeblack":
                fadeManager.FadeBlack();
                break;
            case "TestLight":
                lightManager.FadeLight("TestLight", 0, 1);
                break;
            case "StartDialog":
                SimpleDialogue.Instance.LoadOne("IntroSentence");
                break;
            case "CatPlay":
                SimpleDialogue.Instance.LoadOne("CatPlay");
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update ()
    {
		
	}
}
