using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: loads "PlayeScene" into the stand-in engine on a 900 by 675 screen, runs its player
/// loop on commands read one a line, and prints the screen as text after each.
/// </summary>
public static class Host
{
	static Vector3 m_mouse;

	public static void Main()
	{
		Begin();
		Console.WriteLine(ScreenText());
		string line;
		while((line = Console.ReadLine()) != null)
		{
			string error = Do(line);
			Console.WriteLine(error ?? ScreenText());
		}
	}

	public static void Begin()
	{
		Screen.width = 900;
		Screen.height = 675;
		PlayerLoop.AddLevel("PlayeScene", PlayeScene.Build);
		PlayerLoop.LoadLevel("PlayeScene");
		Step(false, 1);
	}

	// Frames with the mouse held or not at its last position.
	public static void Step(bool held, int frames)
	{
		for(int i=0; i<frames; i++)
		{
			Input.SetMouse(m_mouse, held);
			PlayerLoop.Frame();
		}
	}

	static void MoveMouse(string x, string y)
	{
		m_mouse = new Vector3(float.Parse(x), Screen.height - float.Parse(y), 0f);
	}

	// Runs one command, with X and Y in pixels from the top-left corner; returns why it could not.
	public static string Do(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			if(w[0] == "click" && w.Length == 3)
			{
				MoveMouse(w[1], w[2]);
				// Press, hold a frame for the press's raycast, release.
				Step(true, 2);
				Step(false, 1);
			}
			else if(w[0] == "drag" && w.Length == 5)
			{
				MoveMouse(w[1], w[2]);
				Step(true, 2);
				// Held a frame at the end too, so that the arrow shows.
				MoveMouse(w[3], w[4]);
				Step(true, 2);
				Step(false, 1);
			}
			else if(w[0] == "key" && w.Length == 2)
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
			else if(w[0] == "wait" && w.Length == 2)
				Step(false, (int)Math.Round(double.Parse(w[1]) * 60));
			else if(w[0] == "ads" && w.Length == 2)
				PlayeScene._gameManager.GetComponent<LoadLevelControler>().DisplayAds(w[1]);
			else
				return "can't read: " + line;
		}
		catch(Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is OverflowException)
		{
			return "can't read: " + line;
		}
		// One frame more, so that the screen shows what the command did.
		Step(false, 1);
		return null;
	}

	public static string ScreenText()
	{
		List<string> lines = new List<string>(GUI.drawn);
		foreach(GUIText text in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
			lines.Add("text " + text.name + " \"" + text.text + "\"");
		GameObject gm = GameObject.Find("GameManager");
		if(gm != null)
			lines.AddRange(Board(gm));
		return string.Join("\n", lines) + "\n";
	}

	// The board in level letters, with the screen pixel of each column and row.
	static IEnumerable<string> Board(GameObject gm)
	{
		LoadLevelControler load = gm.GetComponent<LoadLevelControler>();
		MoveController move = gm.GetComponent<MoveController>();
		char[] cells = new string('0', 96).ToCharArray();
		foreach(int pass in new int[] { 0, 1 })
			foreach(Renderer r in UnityEngine.Object.FindObjectsOfType(typeof(Renderer)))
			{
				string name = r.name;
				char letter = name.StartsWith("Target") ? (char)('E' + name[6] - '1') : name.StartsWith("TwityPlayer") ? (char)('A' + name[11] - '1')
					: name.StartsWith("MoveBox") ? 'I' : name.StartsWith("FixBox") ? 'J' : ' ';
				int index = move.WorldpointToIndex(r.transform.position);
				if(letter != ' ' && name.EndsWith("(Clone)") && (letter >= 'E' && letter <= 'H') == (pass == 0) && index >= 0 && index < 96)
					cells[index] = letter;
			}
		string columns = "board x:";
		for(int c=0; c<12; c++)
			columns += " " + Pixel(load, c).x.ToString("F0");
		yield return columns;
		for(int row=0; row<8; row++)
			yield return "y " + Pixel(load, row*12).y.ToString("F0").PadLeft(3) + ": " + new string(cells, row*12, 12);
	}

	public static Vector2 Pixel(LoadLevelControler load, int index)
	{
		Vector2 cell = load.PositionWithRespectToIndex(index);
		Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(cell.x, 0.5f, cell.y));
		return new Vector2(screen.x, Screen.height - screen.y);
	}
}
