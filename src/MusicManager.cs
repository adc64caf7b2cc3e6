/*
 * Keeps one persistent holder of the game's sound objects and plays them on request. The first
 * instance to wake copies its inspector-assigned objects into static fields and survives scene
 * loads. It then starts a coroutine that installs a WAV file from the streaming assets Audio
 * folder as the clip of each sound object's AudioSource; any later instance destroys itself. Other
 * code passes one of the static objects to PlaySimple, which plays that object's own AudioSource,
 * or to PlaySound, which plays a temporary copy that removes itself when its clip ends. Both play
 * only while the player's saved sound setting is on.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class MusicManager : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances and set to true by the first Awake, so a duplicate manager that
    /// arrives with a reloaded scene is destroyed instead of overwriting the statics.
    /// </summary>
    private static bool created = false;
    /// <summary>
    /// Static mirrors of the Pub fields below, filled once in Awake so static callers can reach the
    /// objects without a manager reference; they stay null until that Awake runs.
    /// </summary>
    public static GameObject MusicButtOn;
    public static GameObject MusicButtOff;
    public static GameObject MusicBackButt;
    public static GameObject MusicBackBGButt;

    public static GameObject MusicGame;
    public static GameObject MusicMenu;

    public static GameObject AmbientSound;
    public static bool MusicOn;
    /// <summary>
    /// Inspector slots: only the first instance's values are copied into the statics, so values set
    /// on a later scene's manager have no effect.
    /// </summary>
    public GameObject MusicButtOnPub;
    public GameObject MusicButtOffPub;
    public GameObject MusicBackButtPub;
    public GameObject MusicBackBGButtPub;
    public GameObject MusicGamePub;
    public GameObject MusicMenuPub;

    public GameObject AmbientSoundPub;
    public bool MusicOnPub;

    public GameObject butt_selectedPub;
    public static GameObject butt_selected;
    public GameObject hex_takePub;
    public static GameObject hex_take;
    public GameObject hex_putPub;
    public static GameObject hex_put;
    public GameObject hex_putSuccessPub;
    public static GameObject hex_putSuccess;
    public GameObject hex_rotatePub;
    public static GameObject hex_rotate;
    public GameObject hex_rotate2Pub;
    public static GameObject hex_rotate2;
    public GameObject hex_rotate3Pub;
    public static GameObject hex_rotate3;
    public GameObject hex_rotate4Pub;
    public static GameObject hex_rotate4;
    public GameObject hex_rotate5Pub;
    public static GameObject hex_rotate5;
    public GameObject hex_rotate6Pub;
    public static GameObject hex_rotate6;
    public GameObject win_soundPub;
    public static GameObject win_sound;
    public GameObject panel_closePub;
    public static GameObject panel_close;
    public GameObject panel_openPub;
    public static GameObject panel_open;
    public GameObject color1Pub;
    public static GameObject color1;
    public GameObject color2Pub;
    public static GameObject color2;
    public GameObject color3Pub;
    public static GameObject color3;
    public GameObject color4Pub;
    public static GameObject color4;
    public GameObject color5Pub;
    public static GameObject color5;
    public GameObject OnStartPub;
    public static GameObject OnStart;
    public GameObject OnUnblockPub;
    public static GameObject OnUnblock;





    /// <summary>
    /// Loads the clips in turn. It builds a file URL for every WAV, then for each one starts a WWW
    /// request, waits for it to finish and, on success, installs the clip on the matching static
    /// object's AudioSource. The requests run one after another, so a sound further down the list
    /// is not replaced until every earlier file has finished loading.
    /// </summary>
    IEnumerator  LoadSounds()
    {
        string Sbutt_selected;
        string Shex_take;
        string Shex_put;
        string Shex_putSuccess;
        string Shex_rotate;
        string Shex_rotate2;
        string Shex_rotate3;
        string Shex_rotate4;
        string Shex_rotate5;
        string Shex_rotate6;
        string Swin_sound;
        string Spanel_close;
        string Spanel_open;
        string Scolor1;
        string Scolor2;
        string Scolor3;
        string Scolor4;
        string Scolor5;
        string SOnStart;

        Sbutt_selected = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "butt_selected.wav");
        Shex_take = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "hex_take.wav");
        Shex_put = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "hex_put.wav");
        Shex_putSuccess = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "hex_putSuccess.wav");
        Shex_rotate = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "hex_rotate.wav");
        Shex_rotate2 = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "hex_rotate2.wav");
        Shex_rotate3 = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "hex_rotate3.wav");
        Shex_rotate4 = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "hex_rotate4.wav");
        Shex_rotate5 = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "hex_rotate3.wav");
        Shex_rotate6 = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "hex_rotate2.wav");
        Swin_sound = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "win_sound.wav");
        Spanel_close = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "panel_close.wav");
        Spanel_open = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "panel_open.wav");
        Scolor1 = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "color1.wav");
        Scolor2 = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "color2.wav");
        Scolor3 = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "color3.wav");
        Scolor4 = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "color4.wav");
        Scolor5 = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "color5.wav");
        SOnStart = Path.Combine("file://" + Application.streamingAssetsPath + "/Audio", "OnStart.wav");


        WWW rSbutt_selected = new WWW(Sbutt_selected);
        // Yielding the request suspends the coroutine until the download is done, so error and
        // audioClip are read only after completion.
        yield return rSbutt_selected;
       // On error the branch is empty, and the object keeps whatever clip it already had.
       if (rSbutt_selected.error != null)
        {
        }
        else
        {
            // The AudioSource is looked up on each use. A null object, or one without an
            // AudioSource, throws here and ends the coroutine, leaving every later sound not
            // loaded.
            butt_selected.GetComponent<AudioSource>().clip = rSbutt_selected.audioClip;
            // A spatial blend of 0 makes the source fully 2D, so neither the object's position nor
            // that of a copy PlaySound makes at the origin changes its volume.
            butt_selected.GetComponent<AudioSource>().spatialBlend = 0f;
        }
        
             WWW rShex_take = new WWW(Shex_take);
          yield return rShex_take;
            if (rShex_take.error != null)
            {
            }
            else
           {
            hex_take.GetComponent<AudioSource>().clip = rShex_take.audioClip;
            hex_take.GetComponent<AudioSource>().spatialBlend = 0f;
        }

        
             WWW rShex_put = new WWW(Shex_put);
             yield return rShex_put;
            if (rShex_put.error != null)
            {
            }
            else
           {
            hex_put.GetComponent<AudioSource>().clip = rShex_put.audioClip;
            hex_put.GetComponent<AudioSource>().spatialBlend = 0f;
        }


              WWW rShex_putSuccess = new WWW(Shex_putSuccess);
              yield return rShex_putSuccess;
            if (rShex_putSuccess.error != null)
            {
            }
            else
            {
            hex_putSuccess.GetComponent<AudioSource>().clip = rShex_putSuccess.audioClip;
            hex_putSuccess.GetComponent<AudioSource>().spatialBlend = 0f;
        }


            
               WWW rShex_rotate = new WWW(Shex_rotate);
           yield return rShex_rotate;
            if (rShex_rotate.error != null)
            {
            }
            else
            {
            hex_rotate.GetComponent<AudioSource>().clip = rShex_rotate.audioClip;
            hex_rotate.GetComponent<AudioSource>().spatialBlend = 0f;
        }


               WWW rShex_rotate2 = new WWW(Shex_rotate2);
             yield return rShex_rotate2;
            if (rShex_rotate2.error != null)
            {
            }
            else
            {
            hex_rotate2.GetComponent<AudioSource>().clip = rShex_rotate2.audioClip;
            hex_rotate2.GetComponent<AudioSource>().spatialBlend = 0f;
        }


                WWW rShex_rotate3 = new WWW(Shex_rotate3);
                yield return rShex_rotate3;
            if (rShex_rotate3.error != null)
            {
            }
            else
            {
            hex_rotate3.GetComponent<AudioSource>().clip = rShex_rotate3.audioClip;
            hex_rotate3.GetComponent<AudioSource>().spatialBlend = 0f;
        }


              WWW rShex_rotate4 = new WWW(Shex_rotate4);
             yield return rShex_rotate4;
            if (rShex_rotate4.error != null)
            {
            }
            else
            {
            hex_rotate4.GetComponent<AudioSource>().clip = rShex_rotate4.audioClip;
            hex_rotate4.GetComponent<AudioSource>().spatialBlend = 0f;
        }

                WWW rShex_rotate5 = new WWW(Shex_rotate5);
             yield return rShex_rotate5;
            if (rShex_rotate5.error != null)
            {
            }
            else
            {
            hex_rotate5.GetComponent<AudioSource>().clip = rShex_rotate5.audioClip;
            hex_rotate5.GetComponent<AudioSource>().spatialBlend = 0f;
        }


               WWW rShex_rotate6 = new WWW(Shex_rotate6);
               yield return rShex_rotate6;
            if (rShex_rotate6.error != null)
            {
            }
            else
            {
            hex_rotate6.GetComponent<AudioSource>().clip = rShex_rotate6.audioClip;
            hex_rotate6.GetComponent<AudioSource>().spatialBlend = 0f;
        }

                WWW rSwin_sound = new WWW(Swin_sound);
                yield return rSwin_sound;
            if (rSwin_sound.error != null)
            {
            }
            else
            {
                win_sound.GetComponent<AudioSource>().clip = rSwin_sound.audioClip;
                win_sound.GetComponent<AudioSource>().spatialBlend = 0f;
            }



                WWW rSpanel_close = new WWW(Spanel_close);
                yield return rSpanel_close;
            if (rSpanel_close.error != null)
            {
            }
            else
            {
            panel_close.GetComponent<AudioSource>().clip = rSpanel_close.audioClip;
            panel_close.GetComponent<AudioSource>().spatialBlend = 0f;
        }


                WWW rSpanel_open = new WWW(Spanel_open);
                yield return rSpanel_open;
            if (rSpanel_open.error != null)
            {
            }
            else
            {
            panel_open.GetComponent<AudioSource>().clip = rSpanel_open.audioClip;
            panel_open.GetComponent<AudioSource>().spatialBlend = 0f;
        }

                WWW rScolor1 = new WWW(Scolor1);
                yield return rScolor1;
            if (rScolor1.error != null)
            {
            }
            else
            {
            color1.GetComponent<AudioSource>().clip = rScolor1.audioClip;
            color1.GetComponent<AudioSource>().spatialBlend = 0f;
        }


               WWW rScolor2 = new WWW(Scolor2);
               yield return rScolor2;
            if (rScolor2.error != null)
            {
            }
            else
            {
            color2.GetComponent<AudioSource>().clip = rScolor2.audioClip;
            color2.GetComponent<AudioSource>().spatialBlend = 0f;
        }

                WWW rScolor3 = new WWW(Scolor3);
                yield return rScolor3;
            if (rScolor3.error != null)
            {
            }
            else
            {
            color3.GetComponent<AudioSource>().clip = rScolor3.audioClip;
            color3.GetComponent<AudioSource>().spatialBlend = 0f;
        }

                WWW rScolor4 = new WWW(Scolor4);
                yield return rScolor4;
            if (rScolor4.error != null)
            {
            }
            else
            {
            color4.GetComponent<AudioSource>().clip = rScolor4.audioClip;
            color4.GetComponent<AudioSource>().spatialBlend = 0f;
        }


               WWW rScolor5 = new WWW(Scolor5);
                yield return rScolor5;
            if (rScolor5.error != null)
            {
            }
            else
            {
            color5.GetComponent<AudioSource>().clip = rScolor5.audioClip;
            color5.GetComponent<AudioSource>().spatialBlend = 0f;
        }


                // The start sound is the last file fetched, so it is the one whose clip arrives
                // latest after launch.
                WWW rSOnStart = new WWW(SOnStart);
                 yield return rSOnStart;
            if (rSOnStart.error != null)
            {
            }
            else
            {
            OnStart.GetComponent<AudioSource>().clip = rSOnStart.audioClip;
            OnStart.GetComponent<AudioSource>().spatialBlend = 0f;
        }
    }

    /// <summary>
    /// Awake runs before any Start in the scene, so the statics are assigned before other scripts'
    /// Start methods run. The clips themselves arrive later, as the coroutine finishes each
    /// download.
    /// </summary>
    void Awake()
    {
        if (!created)
        {
            // Keeps this object and its children alive across scene loads.
            DontDestroyOnLoad(this.gameObject);
            MusicButtOn = MusicButtOnPub;
            MusicButtOff = MusicButtOffPub;
            MusicGame = MusicGamePub;
            MusicMenu = MusicMenuPub;
            MusicBackButt = MusicBackButtPub;
            MusicBackBGButt = MusicBackBGButtPub;
            MusicOn = MusicOnPub;       
            AmbientSound = AmbientSoundPub;
            butt_selected = butt_selectedPub;
            hex_take = hex_takePub;
            hex_put = hex_putPub;
            hex_putSuccess = hex_putSuccessPub;
            hex_rotate = hex_rotatePub;
            hex_rotate2 = hex_rotate2Pub;
            hex_rotate3 = hex_rotate3Pub;
            hex_rotate4 = hex_rotate4Pub;
             hex_rotate5 = hex_rotate5Pub;
              hex_rotate6 = hex_rotate6Pub;
            win_sound = win_soundPub;
            panel_close = panel_closePub;
            panel_open = panel_openPub;
            color1 = color1Pub;
            color2 = color2Pub;
            color3 = color3Pub;
            color4 = color4Pub;
            color5 = color5Pub;
            OnStart = OnStartPub;
            OnUnblock = OnUnblockPub;

         

            // Started only after every static is assigned, because the coroutine writes clips
            // through the statics rather than through the Pub fields.
            StartCoroutine(LoadSounds());
            created = true;
        }
        else
        {
            // A second manager, such as the one in a scene that is loaded again, removes itself so
            // that the first manager's objects and loaded clips stay in use.
            Destroy(this.gameObject);
        }


    }

    /// <summary>
    /// Waits the given number of seconds and then destroys the object; as a coroutine, it does
    /// nothing unless a MonoBehaviour runs it with StartCoroutine.
    /// </summary>
    public static IEnumerator DeleteSound(GameObject sound, float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(sound.gameObject);
    }

    /// <summary>
    /// Plays the passed object's own AudioSource, so a second call while it is playing restarts it
    /// rather than overlapping. Any exception, for example from a null object, a missing
    /// AudioSource or a missing player record, is caught and ignored, so the call never throws.
    /// </summary>
    public static void PlaySimple(GameObject sound)
    {
        try
        {
            // The flag is read from the global player record on each call, so toggling the setting
            // takes effect on the next sound.
            if (gameGlobal.PlayerStat.GameSoundState)
            {
                sound.GetComponent<AudioSource>().Play();
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Plays an independent copy, so repeated calls overlap instead of restarting one source.
    /// </summary>
    public static void PlaySound(GameObject sound)
    {
        if (gameGlobal.PlayerStat.GameSoundState)
        {
            try
            {
                // The copy is cloned from the object's current state, so it carries whichever clip
                // LoadSounds last installed.
                GameObject newSoundBall = Instantiate(sound.gameObject, Vector3.zero, Quaternion.identity) as GameObject;

                newSoundBall.GetComponent<AudioSource>().Play();
                // Adding MusicDeleteSound runs its Awake, which keeps the copy across scene loads
                // and destroys it after the clip's length in seconds.
                newSoundBall.AddComponent<MusicDeleteSound>();
            }
            catch
            {
            }
        }

    }
    public static void CheckMusicButt()
    {
    }
}
