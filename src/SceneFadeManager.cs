using UnityEngine;

public class SceneFadeManager : CommonBehaviour {

    public GameObject Fader;

	// Use this for initialization
	void Start ()
    {
    }

    /// <summary>
    /// Fader must carry a FadeController. It is looked up on every call.
    /// </summary>
    public void FadeBlack()
    {
        Fader.GetComponent<FadeController>().FadeToBlack();
    }

    public void FadeClear()
    {
        Fader.GetComponent<FadeController>().FadeToClear();
    }

    // Update is called once per frame
    void Update ()
    {
        
	}
}
