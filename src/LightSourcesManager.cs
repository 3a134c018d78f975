/*
 * Fades named lights up and then hands them to their flicker component. Start fetches objects
 * tagged "Light" from ManagedObjectsCollection, and FadeLight finds one by exact name and starts a
 * one-second fade coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LightSourcesManager : CommonBehaviour
{
    private GameObject[] lightObjects;

	// Use this for initialization
	void Start ()
    {
        CommonStart();
        lightObjects = mco.GetObjectsByTag("Light");
    }

    public void FadeLight(string lightName, float fadeStart, float fadeEnd)
    {
        GameObject currentLightObject = null;

        foreach (GameObject go in lightObjects)
        {
            if (go.name == lightName)
            {
                currentLightObject = go;
                break;
            }
        }

            StartCoroutine(FadeLightRoutine(currentLightObject, fadeStart, fadeEnd, 1));
    }
	
	// Update is called once per frame
	void Update ()
    {
        
	}

    public IEnumerator FadeLightRoutine(GameObject lightObject, float fadeStart, float fadeEnd, float fadeTime)
    {
        float t = 0.0f;
        Light currentLight = lightObject.GetComponent<Light>();
        LightFlickering lf = lightObject.GetComponent<LightFlickering>();

        // The passed bounds are replaced, so intensity runs from 0 to the LightFlickering maximum,
        // and the object needs both a Light and a LightFlickering.
        fadeStart = 0f;
        fadeEnd = lf.lightMax;
        
        while (t < fadeTime)
        {
            t += Time.deltaTime;
            // t / fadeTime can pass 1 on the last frame; Mathf.Lerp clamps it, so intensity ends
            // exactly at lightMax.
            currentLight.intensity = Mathf.Lerp(fadeStart, fadeEnd, t / fadeTime);
            yield return null;
        }

        lf.StartFlickering();
        yield return null;
    }
}
