using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LightFlickering : MonoBehaviour
{
    public float lightMin = .1f;
    public float lightMax = .4f;
    public bool forward = true;
    public float flickeringTime = 0.4f;

    private Light currentLight;
    // Use this for initialization
    void Start()
    {
        currentLight = gameObject.GetComponent<Light>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void StartFlickering()
    {
            StartCoroutine(DoFlickering());
    }

    /// <summary>
    /// Fades intensity between lightMin and lightMax over flickeringTime seconds, then flips
    /// direction and starts again, so it never ends on its own.
    /// </summary>
    public IEnumerator DoFlickering()
    {
        float fadeTime = flickeringTime;

        float fadeStart = forward ? lightMin : lightMax;
        float fadeEnd = forward ? lightMax : lightMin;

        float t = 0f;
        while (t < fadeTime)
        {
            // t can overshoot fadeTime on the last frame; Lerp clamps t / fadeTime to 1, so the
            // intensity stops exactly at fadeEnd.
            t += Time.deltaTime;
            currentLight.intensity = Mathf.Lerp(fadeStart, fadeEnd, t / fadeTime);
            yield return null;
        }
        
        forward = !forward;
        // The next pass runs as a coroutine of its own and this one ends, so passes do not nest.
        StartCoroutine(DoFlickering());
    }

}
