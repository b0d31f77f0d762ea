using UnityEngine;

/// <summary>
/// Sits on the object whose AudioSource plays the menu music and sets its volume.
/// </summary>
public class SoundController : MonoBehaviour
{
    // Applies the volume saved in the settings at the next start.
    void Start()
    {
        if (FileManager.GetOption("sound") != string.Empty)
        {
            UpdateSound(int.Parse(FileManager.GetOption("sound")));
        }
    }

    /// <summary>
    /// value is MainMenu's 0 to 100 percent.
    /// </summary>
    public void UpdateSound(float value)
    {
        GetComponent<AudioSource>().volume = value / 100;
    }
}
