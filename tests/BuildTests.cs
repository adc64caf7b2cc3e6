using StandIn;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class BuildTests
{
	[Fact]
	public void LevelPushedInAwakeAndStartStaysOneEntryNamedAfterItsNumber()
	{
		World.Fresh();
		World.Scene("levels", () =>
		{
			GameObject cam = new GameObject();
			cam.tag = "gameCam";
			cam.AddComponent<Camera>();
			LevelType level = new GameObject().AddComponent<LevelType>();
			level.thisnumber = 3;
			level.thisgamemap = "frog";
			level.Number = new GameObject().AddComponent<TextMesh>();
		});
		Driver.Frame();

		// Assert.Single fails if the level was added more than once during the frame.
		LevelsList entry = Assert.Single(gameGlobal.LevelsController.Levels);
		Assert.Equal("LEVEL 3", entry.SArcadaMapName);
		Assert.Equal(3, entry.SLevelNumber);
		Assert.Equal("frog", entry.SArcadaGameMap);
	}

	[Fact]
	public void QuadSpansItsSizeAroundThePivotWithTheGivenUVs()
	{
		// A pivot of one half on a 4 by 2 quad puts half of each side on either side of the
		// origin, so x runs from -2 to 2 and y from -1 to 1.
		Mesh mesh = QuadMesh.CreateMesh(new Vector2(4, 2), Vector2.one / 2, Rect.MinMaxRect(0.25f, 0, 0.5f, 1));

		Assert.Equal(new[] { new Vector3(-2, -1, 0), new Vector3(-2, 1, 0), new Vector3(2, 1, 0), new Vector3(2, -1, 0) }, mesh.vertices);
		Assert.Equal(new[] { new Vector2(0.25f, 0), new Vector2(0.25f, 1), new Vector2(0.5f, 1), new Vector2(0.5f, 0) }, mesh.uv);
		Assert.Equal(6, mesh.triangles.Length);
	}

	[Fact]
	public void ProgressIsReadBackAndShortTauntMarksArePadded()
	{
		World.Fresh();
		gameGlobal.MessagesCount = 4;
		gameGlobal.PlayerStat.LoadPlayer();
		gameGlobal.PlayerStat.Player_Score = 12;
		gameGlobal.PlayerStat.Player_Coins = 75;
		gameGlobal.PlayerStat.LangID = 1;
		gameGlobal.PlayerStat.MessagesTests = new[] { 1, 0, 1, 0 };
		gameGlobal.PlayerStat.MessLastTests = new[] { 0, 1 };
		gameGlobal.PlayerStat.PushElement();

		World.Restart();
		gameGlobal.MessagesCount = 6;
		gameGlobal.MessLastCount = 2;
		PlayerContainer next = new PlayerContainer();
		next.LoadPlayer();

		Assert.Equal(12, next.Player_Score);
		Assert.Equal(75, next.Player_Coins);
		Assert.Equal(1, next.LangID);
		// The count grew from 4 to 6 between save and load, so the two new marks come back as
		// zeros.
		Assert.Equal(new[] { 1, 0, 1, 0, 0, 0 }, next.MessagesTests);
		Assert.Equal(new[] { 0, 1 }, next.MessLastTests);
	}
}
