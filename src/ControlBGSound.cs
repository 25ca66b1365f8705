/*
 * Passes values from the UI straight to exposed mixer parameters: MusicVolume on musicMixer and
 * FxVolume on effectMixer, with no range check.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

 public class ControlBGSound : StructuredBehaviour
 {
     [SerializeField]
     private AudioMixer masterMixer,effectMixer,musicMixer;

     public void SetMusicVolume(float volume)
     {
        musicMixer.SetFloat("MusicVolume",volume); 
     }

     public void SetFxVolume(float value){
         effectMixer.SetFloat("FxVolume",value);
     }

 }
