using UnityEngine;

public class SoundManagerController : MonoBehaviour
{
    public static SoundManagerController Instance;
    public AudioSource effectSource, backgroundSource;
    // One clip a SoundTypes value, in its order.
    public AudioClip[] clips;

    void Awake()
    {
        Instance = this;
    }

    public void PlaySound(SoundTypes type)
    {
        effectSource.PlayOneShot(clips[(int)type]);
    }

    public void PlayBackgoundSound()
    {
        backgroundSource.loop = true;
        backgroundSource.Play();
    }

    public void StopBackgoundSound()
    {
        backgroundSource.Stop();
    }
}
