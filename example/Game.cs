/*
 * Drives the engine classes from typed commands, one frame per command. Start registers the scene
 * builders, resets the time scale, play flag, mouse state and held tile, loads MainMenu, and runs
 * a first frame so its components start. Do turns each command into the message Unity would send
 * (mouse down, up and enter, a trigger contact, or a key for one frame), or into extra frames.
 * Show prints the manager's board and the state of every other object.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

// Turns typed commands into input, as a touch screen and keyboard would give it, and runs the frames.
public static class Game {

	/// <summary>
	/// The tile that got OnMouseDown from press; release sends OnMouseUp to it, wherever the drags
	/// went, then clears it.
	/// </summary>
	static GameObject pressed;

	public static void Start () {
		Scenes.Register();
		Time.timeScale = 1;
		Application.isPlaying = true;
		Input.mouseHeld = false;
		pressed = null;
		Engine.Load("MainMenu");
		Engine.Frame();
	}

	// Runs one command and then one frame; false when the program should end.
	public static bool Do (string line) {
		// Repeated spaces give no empty words; a blank line has zero words and falls through to
		// the help text.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length == 0 ? "" : w[0]) {
		case "click":
			var target = Named(w[1]);
			target?.SendMessage("OnMouseDown");
			target?.SendMessage("OnMouseUp");
			break;
		case "press":
			Input.mouseHeld = true;
			pressed = Tile(w);
			pressed?.SendMessage("OnMouseDown");
			break;
		case "drag":
			Tile(w)?.SendMessage("OnMouseEnter");
			break;
		case "release":
			Input.mouseHeld = false;
			pressed?.SendMessage("OnMouseUp");
			pressed = null;
			break;
		case "key":
			Input.keys.Add(Enum.Parse<KeyCode>(w[1]));
			break;
		case "touch":
			Named(w[1])?.SendMessage("OnTriggerEnter2D", Named(w[2])?.GetComponent<Collider2D>());
			break;
		case "wait":
			// The frame after the switch also counts. At 0.05 s a frame, wait 1 rounds to 20, so
			// the loop runs 19 frames and Do runs one more; wait 0 still runs one.
			for (int i = 1; i < Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Engine.frameTime); i++)
				Engine.Frame();
			break;
		case "show":
			Console.Write(Show());
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("commands: click NAME, press R C, drag R C, release, key Escape, touch NAME OTHER, wait SECONDS, show, quit");
			break;
		}
		Engine.Frame();
		return Application.isPlaying;
	}

	static GameObject Named (string name) {
		var go = GameObject.Find(name);
		if (go == null)
			Console.WriteLine("no object named " + name);
		return go;
	}

	static managerControl Manager () {
		return GameObject.Find("manager")?.GetComponent<managerControl>();
	}

	static GameObject Tile (string[] w) {
		GameObject tile = null;
		// Keys are Vector2(row, column). With no manager the call is skipped and tile stays null.
		Manager()?.ls_Fullitems.TryGetValue(new Vector2(int.Parse(w[1]), int.Parse(w[2])), out tile);
		if (tile == null)
			Console.WriteLine("no tile at " + w[1] + " " + w[2]);
		return tile;
	}

	// What a screen would show: the board, top row first, then every other object and the GUI labels.
	public static string Show () {
		var s = new StringBuilder("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale + "\n");
		var m = Manager();
		for (int r = managerControl.NumRow - 1; m != null && m.ls_Fullitems.Count > 0 && r >= 0; r--) {
			for (int c = 0; c < managerControl.NumCol; c++)
				s.Append(m._list.Contains(m.ls_Fullitems[new Vector2(r, c)]) ? '*' : m.map[r, c] < 0 ? '.' : (char)('0' + m.map[r, c]));
			s.Append('\n');
		}
		foreach (var go in Engine.Objects) {
			if (go.GetComponent<Item>() != null)
				continue;
			s.Append(go.name + " " + go.transform.position);
			if (go.GetComponent<TextMesh>() is TextMesh mesh)
				s.Append(" text \"" + mesh.text + "\"");
			if (go.GetComponent<GUIText>() is GUIText text)
				s.Append(" text \"" + text.text + "\"");
			if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
				s.Append(" sprite " + (sprite.sprite?.name ?? "none"));
			if (go.GetComponent<LayBombs>() is LayBombs bombs)
				s.Append(" bombs " + bombs.bombCount);
			if (go.GetComponent<Rigidbody2D>() is Rigidbody2D body)
				s.Append(" velocity " + body.velocity);
			if (go.GetComponent<Animator>()?.trigger is string trigger)
				s.Append(" trigger " + trigger);
			s.Append('\n');
		}
		foreach (var label in GUI.labels)
			s.Append("label " + label + "\n");
		return s.ToString();
	}
}
