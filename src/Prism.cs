/*
 * Goal object that spins about its local z axis. When a Player-tagged collider enters its trigger,
 * it sets isActivated, which GameManager polls to end the level.
 */
using UnityEngine;

public class Prism : MonoBehaviour
{
    public float spinSpeed;
    public bool isActivated;

    private AudioSource audioSource;

    void Start()
    {
        isActivated = false;
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        transform.Rotate(0, 0, spinSpeed * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            isActivated = true;
            audioSource.Play();
        }
        
    }
}
