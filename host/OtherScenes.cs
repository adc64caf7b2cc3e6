using StandIn;
using UnityEngine;
using static Build;

/// <summary>
/// Scenes of the parts that the main game's scenes don't hold.
/// </summary>
public static class OtherScenes
{
	/// <summary>The HUD that stays across loads, with the objects it refers to as its children.</summary>
	public static GameInterface Hud()
	{
		GameObject hud = Obj("GameInterface", 0, 0);
		GameInterface gi = hud.AddComponent<GameInterface>();
		gi.PLScorePub = Text("PLScore", "0", -800, 700, hud);
		gi.PLMoneyPub = Text("PLMoney", "0", 800, 700, hud);
		gi.MoneyIcoPub = Sprite("MoneyIco", 700, 700, hud);
		gi.ArcadaScoreBarPub = Sprite("ArcadaScoreBar", 0, 700, hud);
		gi.WaveBarPub = Sprite("WaveBar", 0, 650, hud);
		gi.BackUpMenuPub = Sprite("BackUpMenu", 0, 0, hud);
		gi.BackUpMenuPub.AddComponent<BoxCollider>().enabled = false;
		gi.BackUpMenuPub.GetComponent<Renderer>().enabled = false;
		gi.exit_menuPub = Sprite("exit_menu", 0, 0, hud);
		gi.score_menuPub = Sprite("score_menu", 0, 0, hud);
		Clips(gi.exit_menuPub, "exit_menu_anim");
		Clips(gi.score_menuPub, "exit_menu_anim");
		gi.ComboCounterPub = Obj("ComboCounter", 0, 500, hud, false);
		gi.ComboCounterTextPub = Text("ComboCounterText", string.Empty, 0, 500, gi.ComboCounterPub);
		gi.combocoinIco = Sprite("combocoinIco", 700, 600, hud);
		gi.coin = Prefab(Sprite("coin", 0, 0));
		return gi;
	}
}
