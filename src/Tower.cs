/*
 * Starts with the turnOff material, switches to turnOn when something collides with it, and goes
 * back to turnOff on each collision exit.
 */
using UnityEngine;

public class Tower : MonoBehaviour
{
    [SerializeField] Material turnOff;
    [SerializeField] Material turnOn;

    private Renderer render;

    void Start()
    {
        render = GetComponent<Renderer>();
        render.material = turnOff;
    }

    void OnCollisionEnter(Collision collision)
    {
        render.material = turnOn;
    }

    void OnCollisionExit(Collision collision)
    {
        render.material = turnOff;
    }
}
