// Stand-in for the Unity engine: Material (properties kept in a dictionary; nothing renders) and Shader.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		internal readonly Dictionary<string, object> props = new Dictionary<string, object>();
		internal Renderer owner;

		public Material(Shader shader)
		{
			this.shader = shader;
			name = "";
		}

		public Shader shader { get; set; }
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => props.TryGetValue("_MainTex", out var t) ? t as Texture : null; set => props["_MainTex"] = value; }
		public Vector2 mainTextureOffset { get; set; }
		public int renderQueue { get; set; } = 2000;

		public Color GetColor(string propertyName) => props.TryGetValue(propertyName, out var c) && c is Color k ? k : new Color(0, 0, 0, 0);
		/// <summary>
		/// This is true only after a value has been set under the name, whereas Unity asks whether
		/// the material's shader declares the property.
		/// </summary>
		public bool HasProperty(string propertyName) => props.ContainsKey(propertyName);
		public void SetColor(string propertyName, Color color) => props[propertyName] = color;
		public void SetFloat(string propertyName, float value) => props[propertyName] = value;

		internal Material Copy(Renderer owner)
		{
			var m = new Material(shader) { name = name + " (Instance)", mainTextureOffset = mainTextureOffset, renderQueue = renderQueue, owner = owner };
			foreach (var kv in props) m.props[kv.Key] = kv.Value;
			return m;
		}

		internal static Material Parse(string name, IEnumerable<string> lines)
		{
			var m = new Material(null) { name = name };
			foreach (var line in lines)
			{
				int c = line.IndexOf(':');
				if (c < 0) continue;
				string key = line.Substring(0, c).Trim(), value = line.Substring(c + 1).Trim();
				var n = value.Split(',').Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : float.NaN).ToArray();
				if (key == "shader") m.shader = Shader.Find(value);
				else if (n.Length == 4) m.SetColor(key, new Color(n[0], n[1], n[2], n[3]));
				else if (n.Length == 1 && !float.IsNaN(n[0])) m.SetFloat(key, n[0]);
			}
			return m;
		}
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();

		internal Shader(string name) { this.name = name; }

		/// <summary>
		/// This is always true here, while Unity reports whether the shader can run on the current
		/// hardware.
		/// </summary>
		public bool isSupported => true;

		public static Shader Find(string name)
		{
			// Every name yields a Shader, cached per name, so this never gives null, unlike Unity,
			// which returns null for a shader it cannot find.
			lock (found) return found.TryGetValue(name, out var s) ? s : found[name] = new Shader(name);
		}
	}
}
