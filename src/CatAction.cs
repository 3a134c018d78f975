/*
 * Carries out the wool-and-cat combination: it hides the first cat object, shows the second cat's
 * mesh, fades four lights by name, then starts FlowControl's delayed fade to black and credits.
 */
using UnityEngine;

public class CatAction : MonoBehaviour, AdditionalActionInfterface
{

    public void ExecuteAction()
    {
        Debug.LogWarning("haaaaaaaaaallo");
        GameObject.Find("Cat_001").active = false;
        GameObject.Find("Cat_002").GetComponent<SkinnedMeshRenderer>().enabled = true;
        // FadeLight passes on only the light name. Each light fades from zero to its own
        // LightFlickering maximum, whatever start and end values are given here.
        GameObject.Find("GameObjectManager").GetComponent<LightSourcesManager>().FadeLight("l1", 0, 0.4f);
        GameObject.Find("GameObjectManager").GetComponent<LightSourcesManager>().FadeLight("l2", 0, 0.2f);
        GameObject.Find("GameObjectManager").GetComponent<LightSourcesManager>().FadeLight("l3", 0, 0.6f);
        GameObject.Find("GameObjectManager").GetComponent<LightSourcesManager>().FadeLight("l4", 0, 0.9f);
        GameObject.Find("GameFlowLogic").GetComponent<FlowControl>().DoDelayedAction();
    }
}
