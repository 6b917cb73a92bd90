/*
 * Builds the scenes by hand. Register maps each scene name to a builder, which Engine.Load calls
 * after clearing the old objects. Each builder makes objects with Make, adds components and fills
 * the public fields an inspector would set. Prefab objects are kept out of the scene, so they
 * neither run nor are found; AddComponent sends them no Awake, and only their clones act.
 */
using System.Collections.Generic;
using UnityEngine;

// The two scenes that the code names, built as their inspectors would have them.
public static class Scenes {

	public static void Register () {
		Application.levels["MainMenu"] = MainMenu;
		Application.levels["GamePlay"] = GamePlay;
	}

	static GameObject Make (string name, float x, float y, bool prefab = false) {
		var go = new GameObject(name, prefab);
		go.transform.position = new Vector3(x, y);
		return go;
	}

	static GameObject Prefab (string name) {
		return Make(name, 0, 0, true);
	}

	static GameObject Text (string name, float x, float y) {
		var go = Make(name, x, y);
		go.AddComponent<TextMesh>();
		return go;
	}

	static GameObject Star (string name, float x) {
		var go = Make(name, x, 2.4f);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	static void MainMenu () {
		Make("btn_play", 0, 1).AddComponent<ActionClickButton>();
		Make("btnSound", 0, 0).AddComponent<ActionClickButton>();
		Make("btn_quitgame", 0, -1).AddComponent<ActionClickButton>();
	}

	static void GamePlay () {
		// Prefabs
		var item = Prefab("Item");
		// Sets the renderer's bounds to 0.4 by 0.4 in place of a sprite's size.
		item.AddComponent<SpriteRenderer>().bounds.size = new Vector3(.4f, .4f);
		item.AddComponent<Item>();
		var click = Prefab("effectClick");
		var clip = click.AddComponent<Animator>();
		// Clones copy these settings: the animator stays idle until enabled, then every 0.5 s of
		// game time it sends StopAnimator to its object.
		clip.enabled = false;
		clip.clipLength = .5f;
		clip.clipEvent = "StopAnimator";
		click.AddComponent<onClickItem>();
		var star = Prefab("effectStart4");
		star.AddComponent<Animator>().enabled = false;
		var plus = Prefab("plus_score");
		plus.AddComponent<TextMesh>().text = "+15";
		plus.AddComponent<plus_score>();

		// The puzzle
		var manager = Make("manager", 0, 0).AddComponent<managerControl>();
		manager.Item = item;
		manager._go_line = Prefab("line");
		manager.lineBoom = Prefab("lineBoom");
		manager.effectClick = click;
		manager.effectStart4 = star;
		manager._go_plus_score = plus;
		manager.numMove = Text("numMove", -2.5f, 2f);
		manager.sumScore = Text("sumScore", 2.5f, 2f);
		manager.start1 = Star("start1", 1.5f);
		manager.start2 = Star("start2", 2f);
		manager.start3 = Star("start3", 2.5f);
		manager.DialogWin = Make("DialogWin", 6.3f, 0);
		manager.DialogLose = Make("DialogLose", -6.3f, 0);
		manager.ItemHeight = .45f;
		manager.Distance = .05f;
		manager.Sprites = new List<Sprite>();
		manager.SpritesChange = new List<Sprite>();
		var panel = Make("scorePanel", 0, 0).AddComponent<textName>();
		panel._style = new GUIStyle { fontSize = 20 };
		// Three label rects spaced 40 pixels apart in y, at 160, 200 and 240.
		panel._rect_txt = new Rect(300, 160, 200, 30);
		panel._rect_txt2 = new Rect(300, 200, 200, 30);
		panel._rect_txt3 = new Rect(300, 240, 200, 30);

		// The HUD
		var label = Make("levelLabel", -3.5f, 2.4f);
		label.AddComponent<GUIText>();
		label.AddComponent<levelGame>();
		Make("btnPause", 3.5f, 2.4f).AddComponent<actionPause>();

		// The platformer
		var hero = Make("hero", -3, -2);
		hero.tag = "Player";
		hero.AddComponent<PlayerControl>();
		hero.AddComponent<LayBombs>();
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<Collider2D>();
		// The names come from the enum: btnJump, btnShoot, btnNext and btnPre, at x -3.5, -2.5,
		// -1.5 and -0.5.
		var buttons = new[] { BtnJump.ButtonPlayType.Jump, BtnJump.ButtonPlayType.Shoot, BtnJump.ButtonPlayType.Next, BtnJump.ButtonPlayType.Pre };
		for (int i = 0; i < buttons.Length; i++)
			Make("btn" + buttons[i], -3.5f + i, -2.4f).AddComponent<BtnJump>().typeButton = buttons[i];
		Make("btnFire", 3.5f, -2.4f).AddComponent<actionShoot>();
		Make("Gun", -2.7f, -2).AddComponent<Gun>().rocket = Prefab("rocket");
		var crate = Make("crate", 0, 3);
		crate.AddComponent<Animator>();
		var bomb = Make("bomb", 0, 2.8f);
		// The parent setter keeps the bomb's world position (0, 2.8), so its local position
		// becomes (0, -0.2).
		bomb.transform.parent = crate.transform;
		bomb.AddComponent<Collider2D>();
		bomb.AddComponent<BombPickup>();
		var ground = Make("ground", 0, -2.5f);
		ground.tag = "ground";
		ground.AddComponent<Collider2D>();
		// Clones of this prefab are named plane(Clone), which is the name the tests count.
		Make("planeSpawner", -4, 1.5f).AddComponent<createMb>().mb = Prefab("plane");
	}
}
