/*
 * Drives the game from the console. Main builds the scene, then reads one command per line until
 * input ends. Each command becomes a player action: a call to a public method on a behaviour, a
 * move of a draggable object, or a run of frames. After each command the names of the open panels
 * are printed, top panel last. Find locates objects by name path, searching the top panel before
 * the rest of the scene and never looking inside prefabs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Unibill;
using unitycoder_TattooPaint;

/// <summary>
/// The start: does the engine's part. It builds the scene, runs frames, and turns typed commands
/// into the taps, drags and waits of a player, printing the live panels after each.
/// </summary>
public static class Host
{
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			Command(line);
	}

	// A new start in this process: saved PlayerPrefs stay, as they do between launches.
	public static void Start()
	{
		// Unibiller's events are kept in private static delegate fields. Nulling every one of them
		// drops the handlers that the previous run's objects subscribed, so the rebuilt scene
		// starts with no listeners left over from before.
		Engine.Reset();
		foreach (FieldInfo f in typeof(Unibiller).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
		{
			if (typeof(Delegate).IsAssignableFrom(f.FieldType))
				f.SetValue(null, null);
		}
		Scene.Build();
		Engine.Frame();
		PrintPanels();
	}

	public static void Command(string line)
	{
		// Runs of spaces count as one separator, and a blank line does nothing at all, not even
		// the panel print.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try
		{
			switch (words[0])
			{
				// Any words after the method name are object names, each resolved by Find and
				// passed as one argument.
				case "tap" when words.Length > 1:
					Tap(words[1], words.Skip(2).ToArray());
					Engine.Frame();
					break;
				case "drag" when words.Length == 4:
					Drag(Find(words[1]), Number(words[2]), Number(words[3]));
					Engine.Frame();
					break;
				case "wait" when words.Length == 2:
					// The seconds become the nearest whole number of frames. A zero or negative
					// wait runs no frame, and so does one shorter than half a frame.
					for (int i = (int)Math.Round(Number(words[1]) / Engine.FrameTime); i > 0; i--)
						Engine.Frame();
					break;
				case "show" when words.Length == 2:
					Show(Find(words[1]));
					break;
				// A wrong word or word count prints the usage and returns early, so it skips the
				// panel print that every other case reaches.
				default:
					Console.WriteLine("commands: tap METHOD [NAME...] | drag NAME X Y | wait SECONDS | show NAME");
					return;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("exception: " + e.GetType().Name + ": " + e.Message);
		}
		PrintPanels();
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static List<GameObject> Panels()
	{
		// Only direct children of the UI root that are active and hold a BasePanel are kept, in
		// child order, so the last one is the top of the stack.
		return Scene.uiRoot.transform.Cast<Transform>().Select(t => t.gameObject)
			.Where(go => go.activeInHierarchy && go.GetComponent<BasePanel>() != null).ToList();
	}

	static void PrintPanels()
	{
		Console.WriteLine("[panels: " + string.Join(" > ", Panels().Select(p => p.name.Replace("(Clone)", ""))) + "]");
	}

	// An active behaviour with that public method, in the top panel first.
	static void Tap(string method, string[] names)
	{
		// Behaviours under the top panel sort ahead of the rest. OrderBy is stable, so within each
		// group the order from FindObjectsOfType is kept.
		HashSet<GameObject> top = Tree(Panels().LastOrDefault()).ToHashSet();
		foreach (MonoBehaviour mb in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().OrderBy(mb => top.Contains(mb.gameObject) ? 0 : 1))
		{
			MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
			if (m == null || m.GetParameters().Length != names.Length)
				continue;
			// A name with no object throws before anything is invoked, and Command prints that as
			// an exception.
			object[] args = names.Select(n => Find(n) ?? throw new ArgumentException("no object " + n)).ToArray();
			// Exceptions from the method come through unwrapped, so the printed type is the
			// method's own rather than TargetInvocationException.
			m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
			return;
		}
		Console.WriteLine("nothing to tap with " + method + " and " + names.Length + " names");
	}

	// The drag that UIDragObject serves.
	static void Drag(GameObject go, float x, float y)
	{
		// A missing object, a missing UIDragObject and a disabled one all give the same message. A
		// move keeps z, so only x and y change.
		UIDragObject drag = go?.GetComponent<UIDragObject>();
		if (drag == null || !drag.enabled)
			Console.WriteLine("that can't be dragged now");
		else
			go.transform.localPosition = new Vector3(x, y, go.transform.localPosition.z);
	}

	// By name or by a path such as FloralTattoos/3, under the top panel first, then anywhere.
	static GameObject Find(string path)
	{
		string[] parts = path.Split('/');
		IEnumerable<GameObject> scene = Engine.Roots.Where(r => !Scene.prefabs.Contains(r)).SelectMany(Tree);
		return Tree(Panels().LastOrDefault()).Concat(scene).FirstOrDefault(go => Matches(go.transform, parts, parts.Length - 1));
	}

	static bool Matches(Transform t, string[] parts, int i)
	{
		// The parts are compared from the last one upward through the parents, ignoring a (Clone)
		// suffix. FloralTattoos/3 matches an object named 3 whose parent is named FloralTattoos,
		// at any depth.
		return t != null && t.gameObject.name.Replace("(Clone)", "") == parts[i] && (i == 0 || Matches(t.parent, parts, i - 1));
	}

	static IEnumerable<GameObject> Tree(GameObject go)
	{
		if (go == null)
			return Enumerable.Empty<GameObject>();
		return new[] { go }.Concat(go.transform.Cast<Transform>().SelectMany(t => Tree(t.gameObject)));
	}

	static void Show(GameObject go)
	{
		if (go == null)
		{
			Console.WriteLine("no such object");
			return;
		}
		Transform t = go.transform;
		Console.WriteLine(go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", position " + t.localPosition + ", scale " + t.localScale + ", rotation " + t.localEulerAngles);
		foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
			Console.WriteLine("  " + Describe(c));
		foreach (Transform child in t)
			Console.WriteLine("  child " + child.gameObject.name + (child.gameObject.activeSelf ? " (active)" : " (inactive)"));
	}

	static string Describe(Component c)
	{
		// Cases are tried top to bottom, so the specific types must stay above Behaviour, which
		// would otherwise take every type that derives from it.
		switch (c)
		{
			case UITexture tex:
				return "UITexture " + Describe(tex.mainTexture) + ", " + tex.width + "x" + tex.height + ", color " + tex.color;
			case UILabel label:
				return "UILabel \"" + label.text + "\"";
			case UIButton button:
				return "UIButton " + (button.isEnabled ? "enabled" : "disabled");
			case UIPanel panel:
				return "UIPanel clip " + Describe(panel.clipTexture);
			case TweenAlpha alpha:
				return "TweenAlpha alpha " + alpha.value.ToString("0.##", CultureInfo.InvariantCulture);
			case AudioSource audio:
				return "AudioSource " + (audio.isPlaying ? "playing" : "stopped");
			case Collider collider:
				return c.GetType().Name + (collider.enabled ? " enabled" : " disabled");
			case ParticleEmitter emitter:
				return "ParticleEmitter " + (emitter.emit ? "emitting" : "idle");
			case Renderer renderer:
				return "Renderer material " + renderer.sharedMaterial?.name + " queue " + renderer.sharedMaterial?.renderQueue + ", texture " + Describe(renderer.sharedMaterial?.mainTexture);
			case Camera camera:
				return "Camera size " + camera.orthographicSize;
			case TattooPaint paint:
				return "TattooPaint color " + paint.paintColor + (paint.machinePressed ? ", pressed" : "");
			case Behaviour behaviour:
				return c.GetType().Name + (behaviour.enabled ? "" : " (disabled)");
			default:
				return c.GetType().Name;
		}
	}

	static string Describe(Texture texture)
	{
		if (texture == null)
			return "none";
		string text = texture.name + " " + texture.width + "x" + texture.height;
		if (texture is Texture2D canvas)
		{
			// Every pixel whose alpha is above zero is counted. A texture with none painted shows
			// only its name and size.
			int painted = 0;
			for (int x = 0; x < canvas.width; x++)
			{
				for (int y = 0; y < canvas.height; y++)
				{
					if (canvas.GetPixel(x, y).a > 0)
						painted++;
				}
			}
			if (painted > 0)
				text += ", painted " + painted + " px";
		}
		return text;
	}
}
