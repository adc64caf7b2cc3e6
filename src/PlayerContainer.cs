/*
 * Holds the player's saved progress and settings and moves them to and from PlayerPrefs.
 * LoadPlayer fills each field from its key, or from a default when the key is absent, then marks
 * the instance as loaded so later calls do nothing. The two message arrays are padded with zeros
 * when the stored array is shorter than the expected length. PushElement writes most values back
 * under matching keys and calls PlayerPrefs.Save, reading them from the global
 * gameGlobal.PlayerStat record rather than from the instance it is called on.
 */
using System;
using UnityEngine;

public class PlayerContainer
{
    /// <summary>
    /// Sized from gameGlobal's counts when the object is built; LoadPlayer replaces both arrays, so
    /// their final length comes from storage or from those counts.
    /// </summary>
    [SerializeField]
    public int[] MessagesTests = new int[gameGlobal.MessagesCount];
    [SerializeField]
    public int[] MessLastTests = new int[gameGlobal.MessLastCount];

    public int Player_Score;
    public int Player_Coins;
    public int EvilLive;
    public int LoseCount;
    public int MaxRecord;
    public int LangID;
    /// <summary>
    /// Set by LoadPlayer once every field has been read and never reset here, so a second
    /// LoadPlayer call on the same object does not read storage again.
    /// </summary>
    public bool _isInited;
    public bool GameSoundState = true;

    [SerializeField]
    public string EnergyTime;
    [SerializeField]
    public int Energy;
    [SerializeField]
    public int EnergyLost;

    [SerializeField]
    public string JoinTime;
    [SerializeField]
    public string UnityAdTime;
    [SerializeField]
    public int LevelsCreated;
    [SerializeField]
    public int RateUsCounter;
    [SerializeField]
    public int RateUsBool;
    [SerializeField]
    public int isSaved;
    [SerializeField]
    public int MessagesTestsCount;
    [SerializeField]
    public int MessLastTestsCount;
    [SerializeField]
    public int AdvCounter;
    [SerializeField]
    public int ComixSkiper;
    [SerializeField]
    public int LoseTrying;

    public TextAsset Messages;
    public TextAsset MessLast;
   

 

    /// <summary>
    /// Returns SocialManager.Instance on every access instead of caching it, so it follows whatever
    /// instance that property currently holds.
    /// </summary>
    public SocialManager SM
    {
        get { return SocialManager.Instance; }
    }


    /// <summary>
    /// Every value comes from gameGlobal.PlayerStat, not from this object, so calling this on
    /// another PlayerContainer still saves the global record. Several keys differ from the field
    /// names: Player_Score is stored as HighScore, Player_Coins as Wallet, RateUsCounter as
    /// RateUsCount and AdvCounter as Adv. LoadPlayer has to use the same key names to read them
    /// back.
    /// </summary>
    public void PushElement()
    {
        PlayerPrefs.SetInt("HighScore", gameGlobal.PlayerStat.Player_Score);
        PlayerPrefs.SetInt("EvilLive", gameGlobal.PlayerStat.EvilLive);
        PlayerPrefs.SetInt("LoseCount", gameGlobal.PlayerStat.LoseCount);
        PlayerPrefs.SetInt("MaxRecord", gameGlobal.PlayerStat.MaxRecord);
        PlayerPrefs.SetInt("LoseTrying", gameGlobal.PlayerStat.LoseTrying);
        PlayerPrefs.SetInt("ComixSkiper", gameGlobal.PlayerStat.ComixSkiper);
        PlayerPrefs.SetInt("LangID", gameGlobal.PlayerStat.LangID);
        PlayerPrefs.SetString("JoinTime", gameGlobal.PlayerStat.JoinTime);

        // The text uses the current culture's format, so reading it back depends on the same
        // culture.
        PlayerPrefs.SetString("EnergyTime", gameGlobal.PlayerStat.EnergyTime);
        PlayerPrefs.SetInt("Energy", gameGlobal.PlayerStat.Energy);
        PlayerPrefs.SetInt("EnergyLost", gameGlobal.PlayerStat.EnergyLost);
        PlayerPrefs.SetInt("Wallet", gameGlobal.PlayerStat.Player_Coins);
        // Arrays go through the PlayerPrefsX helper, and each array's counter is stored as a
        // separate plain int next to it.
        PlayerPrefsX.SetIntArray("Messages", gameGlobal.PlayerStat.MessagesTests);
        PlayerPrefs.SetInt("MessagesCount", gameGlobal.PlayerStat.MessagesTestsCount);
        PlayerPrefsX.SetIntArray("MessLast", gameGlobal.PlayerStat.MessLastTests);
        PlayerPrefs.SetInt("MessLastCount", gameGlobal.PlayerStat.MessLastTestsCount);

        PlayerPrefs.SetInt("RateUsCount", gameGlobal.PlayerStat.RateUsCounter);
        PlayerPrefs.SetInt("RateUsBool", gameGlobal.PlayerStat.RateUsBool);
       
        
        PlayerPrefs.SetInt("Adv", gameGlobal.PlayerStat.AdvCounter);
     
       

        PlayerPrefs.SetInt("isSaved", gameGlobal.PlayerStat.isSaved);
        PlayerPrefsX.SetBool("GameSound", gameGlobal.PlayerStat.GameSoundState);
        // Save writes the values to disk now, so they do not depend on a clean quit to be kept.
        PlayerPrefs.Save();
    }


    public void LoadPlayer()
    {
        if (!_isInited)
        {

            // Each block reads a key if it is present and otherwise assigns a fixed starting
            // value; a new player gets, for example, score 0, coins 0, Energy 1 and RateUsCounter
            // 10.
            if (PlayerPrefs.HasKey("HighScore"))
            {
                Player_Score = PlayerPrefs.GetInt("HighScore");
            }

            else
            {
                Player_Score = 0;
            }


            if (PlayerPrefs.HasKey("EvilLive"))
            {
                EvilLive = PlayerPrefs.GetInt("EvilLive");
            }

            else
            {
                EvilLive = 666;
            }


            if (PlayerPrefs.HasKey("LoseCount"))
            {
                LoseCount = PlayerPrefs.GetInt("LoseCount");
            }

            else
            {
                LoseCount = 1;
            }

            if (PlayerPrefs.HasKey("MaxRecord"))
            {
                MaxRecord = PlayerPrefs.GetInt("MaxRecord");
            }

            else
            {
                MaxRecord = 0;
            }

            if (PlayerPrefs.HasKey("Wallet"))
            {
                Player_Coins = PlayerPrefs.GetInt("Wallet");
            }

            else
            {
                Player_Coins = 0;
            }

            // With no saved language the field keeps its current value, which is 0 on a new
            // object.
            if (PlayerPrefs.HasKey("LangID"))
            {
                LangID = PlayerPrefs.GetInt("LangID");
            }

            if (PlayerPrefs.HasKey("LoseTrying"))
            {
                LoseTrying = PlayerPrefs.GetInt("LoseTrying");
            }

            else
            {
                LoseTrying = 0;
            }

           
            if (PlayerPrefs.HasKey("EnergyTime"))
            {
                EnergyTime = PlayerPrefs.GetString("EnergyTime");
            }

            else
            {
                // The default is the current local time, stored as text rather than as a DateTime.
                EnergyTime = DateTime.Now.ToString();
            }

            if (PlayerPrefs.HasKey("Energy"))
            {
                Energy = PlayerPrefs.GetInt("Energy");
            }

            else
            {
                Energy = 1;
            }

            if (PlayerPrefs.HasKey("EnergyLost"))
            {
                EnergyLost = PlayerPrefs.GetInt("EnergyLost");
            }

            else
            {
                EnergyLost = 1;
            }


            if (PlayerPrefs.HasKey("RateUsCount"))
            {
                RateUsCounter = PlayerPrefs.GetInt("RateUsCount");
            }

            else
            {
                RateUsCounter = 10;
            }

            if (PlayerPrefs.HasKey("RateUsBool"))
            {
                RateUsBool = PlayerPrefs.GetInt("RateUsBool");
            }

            else
            {
                RateUsBool = 0;
            }

            if (PlayerPrefs.HasKey("Adv"))
            {
                AdvCounter = PlayerPrefs.GetInt("Adv");
            }

            else
            {
                AdvCounter = 0;
            }
            if (PlayerPrefs.HasKey("ComixSkiper"))
            {
                ComixSkiper = PlayerPrefs.GetInt("ComixSkiper");
            }

            else
            {
                ComixSkiper = 0;
            }


            if (PlayerPrefs.HasKey("JoinTime"))
            {
                JoinTime = PlayerPrefs.GetString("JoinTime");
            }

            else
            {
                JoinTime = DateTime.Now.ToString();
            }

            if (PlayerPrefs.HasKey("UnityAdTime"))
            {
            }

            else
            {
                UnityAdTime = DateTime.Now.ToString();
            }

            if (  PlayerPrefs.HasKey("Messages") )
            {
                // The stored array comes back at its saved length, which may differ from
                // gameGlobal.MessagesCount.
                MessagesTests = PlayerPrefsX.GetIntArray("Messages");
                Debug.Log("old Player");
                // A shorter array is copied into a new one of the expected length and the rest is
                // zero-filled. For example, 3 stored values with a count of 5 give addi = 2:
                // arr[0] to arr[2] are copied and arr[3] and arr[4] are set to 0. A stored array
                // at or above the count is kept unchanged.
                if (MessagesTests.Length < gameGlobal.MessagesCount)
                {
                    int addi = gameGlobal.MessagesCount - MessagesTests.Length;
                    int[] arr = new int[gameGlobal.MessagesCount];
                    for (int i = 0; i <= MessagesTests.Length - 1; i++)
                    {
                        arr[i] = MessagesTests[i];
                    }

                    for (int i = 0; i <= addi - 1; i++)
                    {
                        arr[MessagesTests.Length + i] = 0;
                        Debug.Log("Adds");
                    }


                    MessagesTests = arr;
                }
            }
            else
            {
                // With no stored array, the helper overload is given 0 and the expected count for
                // a new player.
                MessagesTests = PlayerPrefsX.GetIntArray("Messages", 0, gameGlobal.MessagesCount);
                Debug.Log("new Player");
            }

            if (PlayerPrefs.HasKey("MessagesCount"))
            {
                MessagesTestsCount = PlayerPrefs.GetInt("MessagesCount");
            }
            else
            {
                
                MessagesTestsCount = 0;
            }


            if (PlayerPrefs.HasKey("isSaved"))
            {
                isSaved = PlayerPrefs.GetInt("isSaved");
                Debug.Log("isSAved   " + isSaved);
            }

            else
            {
                isSaved = 0;
            }


            if (PlayerPrefs.HasKey("MessLast"))
            {
                MessLastTests = PlayerPrefsX.GetIntArray("MessLast");
                Debug.Log("old Player");
                // Same padding as for MessagesTests, measured against gameGlobal.MessLastCount
                // instead.
                if (MessLastTests.Length < gameGlobal.MessLastCount)
                {
                    int addi = gameGlobal.MessLastCount - MessLastTests.Length;
                    int[] arr = new int[gameGlobal.MessLastCount];
                    for (int i = 0; i <= MessLastTests.Length - 1; i++)
                    {
                        arr[i] = MessLastTests[i];
                    }

                    for (int i = 0; i <= addi - 1; i++)
                    {
                        arr[MessLastTests.Length + i] = 0;
                        Debug.Log("Adds");
                    }


                    MessLastTests = arr;
                }
        
            }
            else
            {
                MessLastTests = PlayerPrefsX.GetIntArray("MessLast", 0, gameGlobal.MessLastCount);
                
                Debug.Log("new Player");
            }

            if (PlayerPrefs.HasKey("MessLastCount"))
            {
                MessLastTestsCount = PlayerPrefs.GetInt("MessLastCount");
            }
            else
            {
                MessLastTestsCount = 0;
               
            }

            // Sound defaults to on when the key is absent, matching the field's initial value.
            if (PlayerPrefs.HasKey("GameSound"))
            {
                GameSoundState = PlayerPrefsX.GetBool("GameSound");
            }
            else
            {
                GameSoundState = true;
            }


            // The object is marked loaded last, so an exception in any read above leaves _isInited
            // false and a later call tries the whole load again.
            _isInited = true;
            Debug.Log("DATA_LOADED");
        }
    }
}
