/*
 * Serializable pair of a sound name and its audio clip.
 */
using UnityEngine;

[System.Serializable]
public class Sounds
{
    public string SoundName;
    public AudioClip File;
}
