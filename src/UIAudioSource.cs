using UnityEngine;

/// <summary>
/// The scene's one AudioSource for UI sounds; every UIAudioModule plays its clicks on it.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class UIAudioSource : StructuredBehaviour
{
    private AudioSource _audioSource;
    public AudioSource AudioSource => _audioSource;

    public override void CollectComponent()
    {
        base.CollectComponent();
        _audioSource = GetComponent<AudioSource>();
    }
}
