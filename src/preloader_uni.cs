/*
 * Shows the mini ad only when the pending scene is game and hides it otherwise, then loads
 * gameGlobal.LoadLevelName after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class preloader_uni : MonoBehaviour {
    IEnumerator LoadLevel() {
        yield return new WaitForSeconds(1);
        Application.LoadLevel(gameGlobal.LoadLevelName);
    }

    void Start() {
        if (gameGlobal.LoadLevelName == "game") {
            ManagerScript.ShowMiniAd();
        } else {
            ManagerScript.HideMiniAd();
        }
        StartCoroutine(LoadLevel());
    }
}
