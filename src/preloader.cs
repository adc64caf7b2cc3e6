/*
 * Picks the next scene shortly after start: the comix scene when the skip counter is zero,
 * otherwise the game via a fade to preloader_uni.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class preloader : MonoBehaviour {
    IEnumerator LoadLevel() {
        yield return new WaitForSeconds(0.2f);
        if (gameGlobal.PlayerStat.ComixSkiper == 0) {
            Application.LoadLevel("comix");
        } else {
            gameGlobal.PlayerStat.ComixSkiper += 1;
            // The counter climbs from 1 to 4 and then wraps, so a value of 4 becomes 5, resets to
            // 0, and the next pass loads comix.
            if (gameGlobal.PlayerStat.ComixSkiper >= 5) {
            gameGlobal.PlayerStat.ComixSkiper = 0;
            }
            gameGlobal.LoadLevelName = "game";
            Splash.FadeOn(2, "preloader_uni");
        }
    }
    void Awake() {
    }

    void LoadPlayerData() {
        gameGlobal.PlayerStat.LoadPlayer();
        Debug.Log("Score:   "+gameGlobal.PlayerStat.Player_Score.ToString()+"|Money:  "+gameGlobal.PlayerStat.Player_Coins.ToString());
    }

    void Start() {
       StartCoroutine(LoadLevel());
    }
}
