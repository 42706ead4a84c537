/*
 * Records the latest awakened instance in Instance and plays hitClip once through audioSource on
 * each hit.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance { get; set; }

    public AudioSource audioSource;
    public AudioClip hitClip;

    void Awake()
    {
        Instance = this;
    }

    public void hitAudio()
    {
        audioSource.PlayOneShot(hitClip);
    }
}
