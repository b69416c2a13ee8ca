using UnityEngine;

/// <summary>
/// Plays the default clip of the Animation on this object when asked, for example for a wave
/// banner.
/// </summary>
public class WaveTextScript : MonoBehaviour
{
    private Animation anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animation>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Needs Start to have run first, or anim is still null.
    /// </summary>
    public void startAnim() { anim.Play(); }
}
