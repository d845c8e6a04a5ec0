// Plays the engine's part: registers the scene list, makes each scene's objects from the scripts in
// src/, and runs the frames through the engine stand-in, taking one typed command a line.
using System;
using System.Reflection;
using UnityEngine;

public class Program
{
	/// <summary>
	/// Order matters: Build and Application.LoadLevel(int) pick a scene by its place here, and
	/// LoadLevel(string) turns a name back into that index.
	/// </summary>
	public static string[] scenes = { "menu", "game", "SampleScene", "SampleSceneNext1", "SampleSceneNext2", "splash" };

	public static void Main(string[] args)
	{
		// The first argument names the start scene. A name not in the list gives -1, which
		// Engine.Boot takes as no level to load, so no scene is built.
		Boot(args.Length > 0 ? Array.IndexOf(scenes, args[0]) : 0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	public static void Boot(int scene)
	{
		Engine.scenes = scenes;
		// EndOfFrame calls this delegate each time a level loads, after it has removed every
		// object that is not kept.
		Engine.build = Build;
		Engine.Boot(scene);
	}

	/// <summary>
	/// wait SECONDS | press KEY | click X Y | click OBJECT | set FIELD VALUE | show
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		if (words[0] == "wait")
		{
			// Runs seconds times 60 frames, counting up while below that: wait 0.5 runs 30 frames.
			Engine.Run(float.Parse(words[1]));
		}
		else if (words[0] == "press")
		{
			// Key names match without regard to case. The key holds for this one frame only, since
			// Frame resets it.
			Input.key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
			Engine.Frame();
		}
		else if (words[0] == "click" && words.Length > 2)
		{
			// The two-number form is tested before the object form. GUI.Button reports a hit for
			// any button whose rect holds this point, in this frame only.
			Input.mouse = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
			Input.clicked = true;
			Engine.Frame();
		}
		else if (words[0] == "click")
		{
			// Calls OnMouseDown directly on every component of the first object with that name. It
			// then runs a frame, so a level load that the call asks for takes place.
			GameObject.Find(words[1]).SendMessage("OnMouseDown");
			Engine.Frame();
		}
		else if (words[0] == "set")
		{
			FieldInfo field = typeof(SaveManager).GetField(words[1]);
			// The field is a public one looked up by name, and the null target serves static
			// fields. Convert.ChangeType parses the text into the field's type, so "set pausegame
			// true" stores a bool.
			field.SetValue(null, Convert.ChangeType(words[2], field.FieldType));
		}
		else if (words[0] == "show")
		{
			Show();
		}
		else
		{
			Console.WriteLine("unknown command: " + line);
		}
	}

	static void Show()
	{
		// The labels and buttons come from the last frame's OnGUI, since Frame clears the list
		// before drawing.
		Console.WriteLine("level " + Application.loadedLevelName + ", time scale " + Time.timeScale);
		foreach (string drawn in GUI.drawn)
		{
			Console.WriteLine(drawn);
		}
		foreach (GameObject gameObject in Engine.objects)
		{
			string text = "object " + gameObject.name + " at " + gameObject.transform.position;
			Animation animation = gameObject.GetComponent<Animation>();
			if (animation != null)
			{
				text += ", playing " + animation.playing;
			}
			Renderer renderer = gameObject.GetComponent<Renderer>();
			if (renderer != null)
			{
				text += ", alpha " + renderer.material.color.a + ", offset " + renderer.material.mainTextureOffset;
			}
			TextMesh textMesh = gameObject.GetComponent<TextMesh>();
			if (textMesh != null)
			{
				text += ", text " + textMesh.text;
			}
			Console.WriteLine(text);
		}
	}

	/// <summary>
	/// Makes a scene's objects, as the scene files would.
	/// </summary>
	public static void Build(int scene)
	{
		Console.WriteLine("-- level " + scene + " " + scenes[scene]);
		if (scene == 0)
		{
			// AddComponent runs Awake and OnEnable before the next line sets status, so status is
			// first there for Start in the next frame.
			startScript start = new GameObject("start").AddComponent<startScript>();
			start.status = new GameObject("status").AddComponent<TextMesh>();
			AdAgent();
		}
		else if (scene == 1)
		{
			GameObject chaser = new GameObject("chaser");
			// The chaser starts 40 units off the stored player spot on both x and z. With posx 0
			// and posy 20 it stands at (40, 0, 60), and spawn at (0, 0, 23).
			chaser.transform.position = new Vector3(SaveManager.posx + 40, 0, SaveManager.posy + 40);
			GameObject spawn = new GameObject("spawn");
			spawn.transform.position = new Vector3(SaveManager.posx, 0, SaveManager.posy + 3);
			chaser.AddComponent<Animation>();
			slendermanmove move = chaser.AddComponent<slendermanmove>();
			move.navcomponent = chaser.AddComponent<NavMeshAgent>();
			move.param_spawn_onplayer = spawn;
			GameObject grain = new GameObject("grain");
			grain.AddComponent<Renderer>();
			grain.AddComponent<grainyCoding>();
		}
		else if (scene == 5)
		{
			new GameObject("splash").AddComponent<splashscript>();
		}
		else
		{
			if (scene == 2)
			{
				AdAgent();
			}
			new GameObject("sample").AddComponent<LeadboltAdTest>();
		}
	}

	static void AdAgent()
	{
		new GameObject("LeadboltAdAgent").AddComponent<LeadboltAdListener>();
	}
}
