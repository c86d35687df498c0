// Stand-in for the Unity engine, not the engine: cameras and looks. Nothing is drawn; renderers,
// materials, textures, sprites, texts and animators only keep what the scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>An orthographic camera looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5;
		public float depth { get; set; }

		float HalfWidth => orthographicSize * Screen.width / Screen.height;

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 at = transform.position;
			float x = at.x + (position.x / Screen.width * 2 - 1) * HalfWidth;
			float y = at.y + (position.y / Screen.height * 2 - 1) * orthographicSize;
			return new Ray(new Vector3(x, y, at.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 at = transform.position;
			float x = ((position.x - at.x) / HalfWidth + 1) / 2 * Screen.width;
			float y = ((position.y - at.y) / orthographicSize + 1) / 2 * Screen.height;
			return new Vector3(x, y, position.z - at.z);
		}
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		/// <summary>
		/// Any name gives a shader here, made on the first request and shared after it; Unity
		/// returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name)
		{
			if (!shaders.TryGetValue(name, out Shader shader))
				shaders[name] = shader = new Shader { name = name };
			return shader;
		}
	}

	public class Texture2D : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Shader shader { get; set; }
		public Texture2D mainTexture { get; set; }

		public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
		public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material[] materials { get; set; } = { new Material(Shader.Find("Diffuse")) };

		/// <summary>
		/// The getter hands back the stored material itself, whereas Unity copies a shared material
		/// for this renderer on first access.
		/// </summary>
		public Material material {
			get => materials[0];
			set => materials[0] = value;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> values = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => values[name] = value;
		public bool GetBool(string name) => values.GetValueOrDefault(name);

		internal override Component Clone()
		{
			var copy = (Animator)base.Clone();
			copy.values = new Dictionary<string, bool>(values);
			return copy;
		}
	}
}
