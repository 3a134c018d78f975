/*
 * Spins the object about its local z axis at speed degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
public int speed = 5;

void Update ()
    {
        transform.Rotate (0, 0, speed * Time.deltaTime);
    }
}
