/*
 * Holds static game and menu music sources; LoadRes does nothing.
 */
using UnityEngine;


public class Audio
{
    public static AudioSource MusicGame;
    public static AudioSource MusicMenu;
    public void LoadRes()
    {
    }
}
