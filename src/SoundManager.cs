/*
 * Behaviour that publishes itself as instance in Awake and plays everything through one
 * AudioSource. The countdown, GO and purchase clips play as one-shots, while the background clip
 * replaces the source's clip and loops.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    public static SoundManager instance;
    public AudioSource audioSource;
    public AudioClip countDown;
    public AudioClip countDownGO;
    public AudioClip buySuccess;
    public AudioClip gameBackGround;

    void Awake() {
        instance = this;
    }

    public void PlayCountDown() {
        audioSource.PlayOneShot(countDown);
    }

    public void PlayCountDownGO() {
        audioSource.PlayOneShot(countDownGO);
    }

    public void PlayBuySuccess() {
        audioSource.PlayOneShot(buySuccess);
    }

    public void PlayGameBackGroundMusic() {
        audioSource.clip = gameBackGround;
        audioSource.loop = true;
        audioSource.Play();
    }
}
