using UnityEngine;

/// <summary>
/// Removes a one-shot effect object once its particle system stops playing.
/// </summary>
public class DestroyPartical : MonoBehaviour
{
    ParticleSystem thisParticalSystem;
    // Use this for initialization
    void Start()
    {
        thisParticalSystem = GetComponent<ParticleSystem>();     
    }

    // Update is called once per frame
    void Update()
    {
        // Also ends a looping system only once it is stopped.
        if (thisParticalSystem.isPlaying)
            return;
        Destroy(gameObject);
    }
}
