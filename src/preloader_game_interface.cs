/*
 * Waits one second after start, then loads whichever scene name gameGlobal.ArcadaGameMap holds at
 * that moment.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class preloader_game_interface : MonoBehaviour {
    IEnumerator LoadLevel() {
        yield return new WaitForSeconds(1);
        Application.LoadLevel(gameGlobal.ArcadaGameMap);
    }
    void Start() {
       StartCoroutine(LoadLevel());
    }
}
