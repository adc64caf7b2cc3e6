/*
 * When a showtop entry appears in Global.h, the labels switch to MAX and the best record. Once the
 * button is released they return to TOP and the current score.
 */
using UnityEngine;

public class showMaxScript : MonoBehaviour {
    public TextMesh Record;
    public TextMesh RecordText;
    public ButtonSprite Button;
    bool WasPressed;

    void Update () {
        if (Global.h.ContainsValue("showtop")) {
            RecordText.text = "MAX:";
            Record.text = gameGlobal.PlayerStat.MaxRecord.ToString();
            WasPressed = true;
            Debug.Log("press?");
            Global.h.Clear();
        }
        if (WasPressed == true && Button.isPressed == false) {
            RecordText.text = "TOP:";
            Record.text = gameGlobal.PlayerStat.Player_Score.ToString();
            WasPressed = false;
            Debug.Log("unpress?");
        }
    }
}
