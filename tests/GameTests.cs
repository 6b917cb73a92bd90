/*
 * Xunit tests that run the example through Game.Do and check the scene, board, PlayerPrefs and
 * object state. The constructor gives each test a fresh prefs file and starts the game at
 * MainMenu. Parallel runs are off because the engine, Game and PlayerPrefs keep static state.
 * Helpers capture console output, reach GamePlay, write tile kinds straight into the manager's
 * map, press and drag chains, and read the board rows from Show.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example afresh, with a PlayerPrefs file of its own, and types its commands.
public class GameTests {

	/// <summary>
	/// GetTempFileName creates the file empty, so Open starts with no ints and earlier tests leave
	/// nothing behind.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();

	public GameTests () {
		PlayerPrefs.Open(prefs);
		Game.Start();
	}

	static string Run (params string[] commands) {
		var output = new StringWriter();
		var console = Console.Out;
		// Printed text from commands (the ad, missing names, help) is captured; finally restores
		// the console even if a command throws.
		Console.SetOut(output);
		try {
			foreach (var command in commands)
				Game.Do(command);
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	static managerControl Play () {
		// wait 1 covers the button bounce and the ad, after which GamePlay loads at the end of a
		// frame; wait 0.1 adds two frames so its components start.
		Run("click btn_play", "wait 1", "wait 0.1");
		return GameObject.Find("manager").GetComponent<managerControl>();
	}

	static void Set (managerControl m, int kind, params string[] tiles) {
		foreach (var tile in tiles)
			m.map[int.Parse(tile.Split(' ')[0]), int.Parse(tile.Split(' ')[1])] = kind;
	}

	// Presses the first tile and drags over the others, with the button held.
	static void Chain (params string[] tiles) {
		// press holds the mouse, so each drag's OnMouseEnter extends the chain; nothing releases
		// it here.
		Run("press " + tiles[0]);
		foreach (var tile in tiles.Skip(1))
			Run("drag " + tile);
	}

	// A chain of three with a special tile in the middle: it clears row 0.
	static void ClearRow (managerControl m) {
		Set(m, 1, "0 0", "0 2");
		Set(m, 6, "0 1");
		Chain("0 0", "0 1", "0 2");
		Run("release");
	}

	static string Text (string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

	static string Sprite (string name) { return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite?.name; }

	static int Count (string name) { return Engine.Objects.Count(o => o.name == name); }

	/// <summary>
	/// Skips Show's header line and joins the NumRow board lines. Row 0 prints last, so its 13
	/// cells end the string.
	/// </summary>
	static string Board () { return string.Concat(Game.Show().Split('\n').Skip(1).Take(managerControl.NumRow)); }

	[Fact]
	public void PlayBouncesThenShowsAnAdAndLoadsGamePlayAtLevelOne () {
		PlayerPrefs.SetInt("level", 5);
		Assert.Equal("", Run("click btn_play"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Contains("full-screen ad shown", Run("wait 1"));
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void SoundOnlyBouncesAndQuitQuits () {
		Run("click btnSound", "wait 0.2");
		Assert.True(GameObject.Find("btnSound").transform.localScale.x > 1);
		Assert.Equal("", Run("wait 1"));
		Assert.Equal(1, GameObject.Find("btnSound").transform.localScale.x);
		Assert.True(Application.isPlaying);
		Run("click btn_quitgame", "wait 1");
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void EscapeQuits () {
		Assert.False(Game.Do("key Escape"));
	}

	[Fact]
	public void GamePlayStartsWithAFullBoardThreeMovesAndTheTarget () {
		var m = Play();
		Assert.Equal(78, m.ls_Fullitems.Count);
		Assert.Matches("^[0-4]{78}$", Board());
		Assert.Equal(100, PlayerPrefs.GetInt("TagetScore"));
		Assert.Equal("3", Text("numMove"));
		Assert.Equal("0/100", Text("sumScore"));
	}

	[Fact]
	public void ChainTakesNeighboursOfTheKindOrItsPairAndDraggingBackRemovesTheLast () {
		var m = Play();
		Set(m, 2, "2 2", "3 3", "2 5");
		Set(m, 7, "2 3");
		Set(m, 1, "3 4");
		Chain("2 2", "2 3", "2 5", "3 4", "3 3");
		// n chained tiles are joined by n - 1 line objects: three give two, and two give one.
		Assert.Equal(3, m._list.Count);
		Assert.Equal(3, Board().Count(c => c == '*'));
		Assert.Equal(2, Count("line"));
		Chain("2 2", "2 3");
		Assert.Equal(2, m._list.Count);
		Assert.Equal(1, Count("line"));
	}

	[Fact]
	public void ReleaseOfThreeScoresUsesAMoveThenTilesDropAndRefill () {
		var m = Play();
		// Kinds above column 0, which should fall three rows once the bottom three are cleared.
		var above = new[] { m.map[3, 0], m.map[4, 0], m.map[5, 0] };
		Set(m, 1, "0 0", "1 0", "2 0");
		Chain("0 0", "1 0", "2 0");
		Run("release");
		// 45 is three tiles at 15 each, with one +15 label per tile.
		Assert.Equal("45/100", Text("sumScore"));
		Assert.Equal("2", Text("numMove"));
		Assert.Equal(3, Engine.Objects.Count(o => o.GetComponent<TextMesh>()?.text == "+15"));
		Assert.Equal(3, Count("effectClickOne"));
		Assert.Equal(0, Count("line"));
		Run("wait 1.1");
		Assert.Equal(0, Count("plus_score(Clone)") + Count("effectClickOne"));
		Run("wait 0.5");
		// After 1.6 s, rows 3 to 5 of column 0 have dropped to rows 0 to 2 and row 5 is empty
		// (-1); another 0.5 s refills it.
		Assert.Equal(above, new[] { m.map[0, 0], m.map[1, 0], m.map[2, 0] });
		Assert.Equal(-1, m.map[5, 0]);
		Run("wait 0.5");
		Assert.DoesNotContain('.', Board());
	}

	[Fact]
	public void ChainOfTwoIsCancelledWithoutUsingAMove () {
		var m = Play();
		Set(m, 3, "1 1", "1 2");
		Chain("1 1", "1 2");
		Run("release");
		Assert.Equal("3", Text("numMove"));
		Assert.Equal(0, m.Score);
		Assert.Empty(m._list);
		Assert.Matches("^[0-4]{78}$", Board());
		Assert.Equal(0, Count("line"));
	}

	[Fact]
	public void SpecialTileClearsItsRowAndOneOfTheNewTilesIsSpecial () {
		var m = Play();
		ClearRow(m);
		// The three-tile chain's 45 plus 195, which matches all 13 tiles of row 0 at 15 each.
		Assert.Equal(45 + 195, m.Score);
		Assert.EndsWith(".............", Board());
		Assert.Equal(1, Count("lineBoom"));
		Run("wait 1.1");
		Assert.Equal(0, Count("lineBoom"));
		Run("wait 1");
		Assert.Equal(1, Board().Count(c => c >= '5'));
	}

	[Fact]
	public void StarsLightAbove100And300And400 () {
		var m = Play();
		ClearRow(m);
		// A lit star shows sprite star1 and unlit ones have none. One clear scores 240 and lights
		// only the first star; the second clear lights the other two.
		Assert.Equal("star1", Sprite("start1"));
		Assert.Null(Sprite("start2"));
		Assert.Equal(1, Count("effectStart"));
		Run("wait 2.2");
		Assert.Equal(0, Count("effectStart"));
		ClearRow(m);
		Assert.Equal("star1", Sprite("start2"));
		Assert.Equal("star1", Sprite("start3"));
	}

	static void ThreeMoves (managerControl m, int lastScore) {
		for (int i = 0; i < 3; i++) {
			// The last move starts from lastScore, so the final score is lastScore + 45. Against
			// the target of 100, 90 gives 135 and a win, and 0 gives 45 and a loss.
			if (i == 2)
				m.Score = lastScore;
			Set(m, 1, "0 0", "0 1", "0 2");
			Chain("0 0", "0 1", "0 2");
			// 2.2 s lets the drop, refill and effects finish before the next chain.
			Run("release", "wait 2.2");
		}
	}

	[Fact]
	public void AtNoMovesTheDialogSlidesInWithCurrentBestAndTargetScore () {
		ThreeMoves(Play(), 90);
		Assert.Equal(0, GameObject.Find("DialogWin").transform.position.x, 3);
		Assert.Equal(-6.3f, GameObject.Find("DialogLose").transform.position.x, 3);
		Assert.Contains("Curren Score : 135 at (300, 160)", GUI.labels);
		Assert.Contains("Best Score : 135 at (300, 200)", GUI.labels);
		Assert.Contains("Target Score : 100 at (300, 240)", GUI.labels);

		// A restart reads the kept ints; a game under the target loses and keeps the best score.
		PlayerPrefs.Open(prefs);
		Game.Start();
		ThreeMoves(Play(), 0);
		Assert.Equal(0, GameObject.Find("DialogLose").transform.position.x, 3);
		Assert.Equal(6.3f, GameObject.Find("DialogWin").transform.position.x, 3);
		Assert.Contains("Curren Score : 45 at (300, 160)", GUI.labels);
		Assert.Contains("Best Score : 135 at (300, 200)", GUI.labels);
	}

	[Fact]
	public void LevelLabelShowsTheStoredLevel () {
		Play();
		Assert.Equal("Level: 1", GameObject.Find("levelLabel").GetComponent<GUIText>().text);
		PlayerPrefs.SetInt("level", 4);
		// wait 0 runs no extra frames, but Do still runs one, in which the label reads the new
		// level.
		Run("wait 0");
		Assert.Equal("Level: 4", GameObject.Find("levelLabel").GetComponent<GUIText>().text);
	}

	[Fact]
	public void PauseHaltsSpawnsAndGoesOnWhenPressedAgain () {
		Play();
		// At time scale 0, deltaTime is 0, so game time stands still and the spawner sends nothing
		// in the 100 frames of wait 5.
		Run("click btnPause", "wait 5");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Count("plane(Clone)"));
		Run("click btnPause", "wait 1");
		Assert.Equal(1, Count("plane(Clone)"));
	}

	[Fact]
	public void JumpMakesTheHeroJumpAndTheOtherButtonsPrintTheirName () {
		Play();
		Run("click btnJump");
		Assert.True(GameObject.Find("hero").GetComponent<Rigidbody2D>().velocity.y > 0);
		Assert.Equal("Shoot\nNext\nPre\n", Run("click btnShoot", "click btnNext", "click btnPre").Replace("\r", ""));
	}

	[Fact]
	public void ShootButtonFiresTheGunOnce () {
		Play();
		Run("click btnFire", "wait 1");
		Assert.Equal(1, Count("rocket(Clone)"));
		Assert.Equal(GameObject.Find("Gun").transform.position, GameObject.Find("rocket(Clone)").transform.position);
	}

	[Fact]
	public void BombCrateLandsOnceOnTheGroundAndGivesTheHeroABomb () {
		Play();
		Run("touch bomb ground");
		var bomb = GameObject.Find("bomb");
		Assert.Equal("Land", GameObject.Find("crate").GetComponent<Animator>().trigger);
		Assert.Null(bomb.transform.parent);
		Assert.NotNull(bomb.GetComponent<Rigidbody2D>());
		Run("touch bomb hero");
		Assert.Equal(1, GameObject.Find("hero").GetComponent<LayBombs>().bombCount);
		Assert.Equal(0, Count("bomb"));
	}

	[Fact]
	public void BombCratePickedUpInTheAirIsGoneWhole () {
		Play();
		Run("touch bomb hero");
		Assert.Equal(1, GameObject.Find("hero").GetComponent<LayBombs>().bombCount);
		// Picking the bomb up before it lands removes the crate and the bomb with it.
		Assert.Equal(0, Count("crate") + Count("bomb"));
	}

	[Fact]
	public void PlaneSpawnerSendsAPlaneAfterASecondThenEvery30 () {
		Play();
		Run("wait 1");
		Assert.Equal(new Vector3(-4, 1.5f, 1), GameObject.Find("plane(Clone)").transform.position);
		// One plane after 1 s and the next 30 s later make two.
		Run("wait 30");
		Assert.Equal(2, Count("plane(Clone)"));
	}
}
