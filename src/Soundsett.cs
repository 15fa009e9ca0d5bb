/*
 * Writes a value, for example from a slider, to the global AudioListener volume.
 */
using UnityEngine;



public class Soundsett : MonoBehaviour
{
  public void SetAudio(float value)
    {
        AudioListener.volume = value;
    }
}
