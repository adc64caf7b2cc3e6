/*
 * Waits one second after the scene starts, then loads the preloader_game_interface scene from a
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class preloader_game : MonoBehaviour {
    IEnumerator LoadLevel() {
        yield return new WaitForSeconds(1);
        Application.LoadLevel("preloader_game_interface");
    }
    void Start() {
       StartCoroutine(LoadLevel());
    }
}
