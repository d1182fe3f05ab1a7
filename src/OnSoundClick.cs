/*
 * Toggles sound on or off through SoundManager when released.
 */
using UnityEngine;

public class OnSoundClick : MonoBehaviour
{
    void OnMouseUp()
    {
        SoundManager.Instance.ChangeSoundState();
    }

}
