// The host's part that Unity played: loads the scene, runs frames of 1/60 s and takes the
// player's typed commands (button presses, waits, keys and the physics engine's outcomes for the
// box dropped last), printing the screen after each. See the README.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	const float Frame = 1f / 60f;
	static GameObject landed;

	static void Main()
	{
		Start();
		Console.WriteLine(Screen());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
				continue;
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
			Console.WriteLine(Screen());
		}
	}

	// Loads the scene and runs its first frame.
	public static void Start()
	{
		landed = null;
		Engine.Load(Scene.Build);
		Engine.Step(Frame);
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : null;
		switch (words[0])
		{
		case "wait":
			for (int i = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Frame); i > 0 && !Engine.quit; i--)
				Engine.Step(Frame);
			return;
		case "key":
			Engine.Press(Enum.Parse<KeyCode>(arg));
			break;
		case "land":
		case "hit":
		case "fall":
			Transform platform = Platform();
			GameObject box = platform != null && platform.childCount > 0 ? platform.GetChild(platform.childCount - 1).gameObject : null;
			if (box == null)
				Console.WriteLine("no box dropped");
			else if (words[0] == "land")
				Land(box);
			else if (words[0] == "hit")
				Hit(box, BoxLauncher.instance.obstacles[int.Parse(arg)]);
			else
				Engine.Send(DeathTrigger.instance.gameObject, "OnTriggerEnter2D", box.GetComponent<BoxCollider2D>());
			break;
		default:
			Press(words[0], arg);
			break;
		}
		Engine.Step(Frame);
	}

	// Target.Method: the method on the named object, else on its components, else on the first
	// component of that type. A button on a hidden screen, or under a level's lock, can't be hit.
	static void Press(string command, string arg)
	{
		int dot = command.LastIndexOf('.');
		string target = dot < 0 ? "" : command.Substring(0, dot);
		GameObject named = Engine.All().FirstOrDefault(g => g.name == target);
		IEnumerable<object> owners = named != null
			? new object[] { named }.Concat(named.GetComponents<Component>())
			: Engine.All().SelectMany(g => g.GetComponents<Component>()).Where(c => c.GetType().Name == target);
		foreach (object owner in owners)
		{
			var method = owner.GetType().GetMethods().FirstOrDefault(m => m.Name == command.Substring(dot + 1) && !m.IsGenericMethod);
			if (method == null)
				continue;
			if (owner is Component c && !c.gameObject.activeInHierarchy)
				Console.WriteLine(target + " is hidden");
			else if (owner is LevelManager levels && method.Name == "SelectLevel" && int.Parse(arg) > 1 && levels.lockSprite[int.Parse(arg) - 2].activeSelf)
				Console.WriteLine("level " + arg + " is locked");
			else
				method.Invoke(owner, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray(), null);
			return;
		}
		Console.WriteLine("unknown command: " + command);
	}

	// The platform shown, where dropped boxes go.
	static Transform Platform()
	{
		return BoxLauncher.instance.platform.FirstOrDefault(p => p.activeSelf)?.transform;
	}

	// The box comes to rest on top of the stack; it and what it lands on both feel the contact.
	static void Land(GameObject box)
	{
		if (box == landed)
			return;
		landed = box;
		Transform platform = box.transform.parent;
		int n = platform.childCount;
		box.transform.localPosition = new Vector3(box.transform.localPosition.x, 0.5f + (n - 0.5f) * box.transform.localScale.y, 0f);
		GameObject below = n > 1 ? platform.GetChild(n - 2).gameObject : platform.gameObject;
		Engine.Send(below, "OnCollisionEnter2D", new Collision2D { gameObject = box });
		Engine.Send(box, "OnCollisionEnter2D", new Collision2D { gameObject = below });
	}

	static void Hit(GameObject box, GameObject bird)
	{
		if (bird.activeInHierarchy && bird.GetComponent<BoxCollider2D>().enabled)
			Engine.Send(box, "OnCollisionEnter2D", new Collision2D { gameObject = bird });
		else
			Console.WriteLine(bird.name + " can't be hit now");
	}

	public static string Screen()
	{
		BoxLauncher game = BoxLauncher.instance;
		var shown = Engine.All().Where(g => g.activeInHierarchy && !g.name.EndsWith("(Clone)") && g.GetComponent<Text>() == null);
		var texts = Engine.All().Where(g => g.activeInHierarchy && g.GetComponent<Text>() != null).Select(g => g.name + ": " + g.GetComponent<Text>().text);
		var sprites = Engine.All().Where(g => g.activeInHierarchy && g.GetComponent<Image>() != null).Select(g => g.name + "=" + g.GetComponent<Image>().sprite?.name);
		Camera camera = Camera.main;
		AudioSource music = game.musicAudioSrc, sound = game.soundAudioSrc;
		Transform platform = Platform();
		return FormattableString.Invariant($@"shown: {string.Join(", ", shown.Select(g => g.name))}
texts: {string.Join(" | ", texts)}
sprites: {string.Join(", ", sprites)}{(game.scoreBar.gameObject.activeInHierarchy ? $"  bar: {game.scoreBar.value:0.00}" : "")}
lives shown: {game.Life.Count(l => l.activeInHierarchy)}  rope x: {game.Rope.transform.localPosition.x:0.00}  boxes: {platform?.childCount ?? 0}
camera: y {camera.transform.position.y:0.00} size {camera.orthographicSize:0.00} colour {camera.backgroundColor.r},{camera.backgroundColor.g},{camera.backgroundColor.b}
music: {music.clip?.name} {(music.isPlaying ? "playing" : "stopped")} volume {music.volume:0.0}  sound: {sound.clip?.name} volume {sound.volume:0.0}");
	}
}
