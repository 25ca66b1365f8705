/*
 * Plays the UI click and blink clips through an audio source found in the scene during Begin. Each
 * play first stops whatever that source is playing, so a new sound cuts off the previous one.
 */
using ArcheryAppData;
using System.Linq;
using UnityEngine;

public class UIAudioModule  : StructuredBehaviour
{
    AudioClip clickSound;
    AudioClip blickedSound;
    AudioSource audioSource;

    public override void Begin()
    {
        base.Begin();

        audioSource = GameObject.FindObjectOfType<UIAudioSource>().AudioSource;
        // First throws if the sound library has no entry with that name.
        blickedSound = ArcherySoundData.Instance.audiLibrary.Sounds.First(Item => Item.SoundName == SoundNames.Blinck).Clip;
        clickSound = ArcherySoundData.Instance.audiLibrary.Sounds.First(Item => Item.SoundName == SoundNames.ButtonClick).Clip;
    }

    public void ClickSound()
    {
        audioSource.Stop();
        audioSource.PlayOneShot(clickSound);
    }

    public void BlinckedSound()
    {
        audioSource.Stop();
        audioSource.PlayOneShot(blickedSound);
    }
}
