// Stand-in for the Unity engine's assets and storage: textures, materials, text assets, Resources
// loaded from the Resources folder beside the program, and PlayerPrefs kept in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Color GetPixel(int x, int y)
		{
			return pixels == null ? Color.clear : pixels[y * width + x];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (pixels == null)
				pixels = Enumerable.Repeat(Color.clear, width * height).ToArray();
			pixels[y * width + x] = color;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public int renderQueue;

		public Material(Material source = null)
		{
			if (source != null)
			{
				name = source.name + " (Instance)";
				mainTexture = source.mainTexture;
				renderQueue = source.renderQueue;
			}
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// The file under Resources/ whose path without its extension is path; null where none is.
		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object asset))
				return asset;
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(full)) : null;
			if (file == null)
				return null;
			if (file.EndsWith(".png"))
			{
				// Width and height stand big-endian at bytes 16 and 20 of a PNG's header.
				byte[] header = File.ReadAllBytes(file);
				// Only the size is read, so the texture has no pixel data and every GetPixel gives
				// clear, where Unity decodes the image itself.
				asset = new Texture2D(header[18] << 8 | header[19], header[22] << 8 | header[23]);
			}
			else
			{
				asset = new TextAsset { text = File.ReadAllText(file) };
			}
			asset.name = Path.GetFileNameWithoutExtension(file);
			return loaded[path] = asset;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}

		/// <summary>
		/// This does nothing here, where Unity frees assets that are no longer referenced.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}
	}

	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static readonly Dictionary<string, string> values = Read();

		static PlayerPrefs()
		{
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => Save();
		}

		static Dictionary<string, string> Read()
		{
			if (!File.Exists(FileName))
				return new Dictionary<string, string>();
			return File.ReadAllLines(FileName).Select(l => l.Split('\t', 2)).ToDictionary(kv => kv[0], kv => kv[1]);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out string v) ? v : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			// A stored value that is not an integer throws here, where Unity gives the default.
			return values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString();
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		public static void Save()
		{
			File.WriteAllLines(FileName, values.Select(kv => kv.Key + "\t" + kv.Value));
		}
	}
}
