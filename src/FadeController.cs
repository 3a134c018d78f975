using UnityEngine;
using UnityEngine.UI;

public class FadeController : MonoBehaviour {

    private Animator animator;
    public Image blackImage;

    /// <summary>
    /// The animator's blackScreenActive flag drives the fade: true shows black, false clears.
    /// </summary>
    public void FadeToBlack()
    {
        animator.SetBool("blackScreenActive", true);
    }

    public void FadeToClear()
    {
        animator.SetBool("blackScreenActive", false);
    }

    // Use this for initialization
    void Awake ()
    {
        // blackImage must be assigned in the scene before Awake, since the animator comes from it.
        animator = blackImage.GetComponent<Animator>();	
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
