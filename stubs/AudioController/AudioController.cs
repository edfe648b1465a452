// Stand-in for the AudioController sound plug-in: keeps which music and effects play, and the
// project's music and effect switches, read from PlayerPrefs when the controller wakes.
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public static bool blnPlayMusic = true;
    public static bool blnPlayEff = true;
    public static string strMusicNow;
    public static readonly List<string> listPlaying = new List<string>();

    void Awake()
    {
        blnPlayMusic = PlayerPrefs.GetInt("Key_PlayMusic", 1) == 1;
        blnPlayEff = PlayerPrefs.GetInt("Key_PlaySoundEff", 1) == 1;
        if (!blnPlayMusic)
            StopMusic();
    }

    public static void Play(string audioID)
    {
        if (blnPlayEff)
            listPlaying.Add(audioID);
    }

    public static void Stop(string audioID)
    {
        listPlaying.Remove(audioID);
    }

    public static void PlayMusic(string audioID)
    {
        strMusicNow = audioID;
    }

    public static void StopMusic()
    {
        strMusicNow = null;
    }
}
