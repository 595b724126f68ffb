/*
 * Plays the click, clip-purchase and equip sounds through one AudioSource. Awake publishes the
 * instance in gameSoundRes, so that static is null until Engine.Awake has run.
 */
using UnityEngine;

public class GameSoundResR : MonoBehaviour
{
    public static GameSoundResR gameSoundRes;
    public AudioSource audioSource;
    public AudioClip buttonClick;
    public AudioClip buyBullet;
    public AudioClip equip;

    void Awake()
    {
        gameSoundRes = this;
    }

    public void ButtonClick()
    {
        audioSource.PlayOneShot(buttonClick);
    }

    public void PlayBuyBullet()
    {
        audioSource.PlayOneShot(buyBullet);
    }

    public void PlayEquip()
    {
        audioSource.PlayOneShot(equip);
    }
}
