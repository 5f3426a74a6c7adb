// Stand-in for the game engine: a plain stand-in for what the game reads and sets of rendering. Nothing is drawn;
// materials, texts and particles keep the values the game gives them, renderers and cameras answer with plain
// geometry (a renderer's bounds from its local bounds and transform, an orthographic camera over Screen's pixels).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Shader : Object
	{
	}

	/// <summary>Colour, textures and float values by property name.</summary>
	public class Material : Object
	{
		// The renderer this material was copied for (see Renderer.material).
		internal Renderer m_Owner;
		private Color m_Color = Color.white;
		private Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
		private Dictionary<string, float> m_Floats = new Dictionary<string, float>();

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			m_Color = source.m_Color;
			m_Textures = new Dictionary<string, Texture>(source.m_Textures);
			m_Floats = new Dictionary<string, float>(source.m_Floats);
		}

		public Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		/// <summary>The "_MainTex" texture.</summary>
		public Texture mainTexture
		{
			get
			{
				Texture texture;
				return m_Textures.TryGetValue("_MainTex", out texture) ? texture : null;
			}
			set { m_Textures["_MainTex"] = value; }
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			m_Textures[propertyName] = texture;
		}

		public void SetFloat(string propertyName, float value)
		{
			m_Floats[propertyName] = value;
		}
	}

	public class Font : Object
	{
		public Material material;
	}

	/// <summary>
	/// What draws an object. Its material is the renderer's own: the first read of <c>material</c> copies a material
	/// the renderer shares (set by the host, or copied over by Instantiate), as the engine does.
	/// </summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>The drawn shape's box in the object's own space: scene data the host sets.</summary>
		public Bounds localBounds;
		private Material m_Material;

		public Material material
		{
			get
			{
				if (m_Material != null && m_Material.m_Owner != this)
				{
					m_Material = new Material(m_Material);
					m_Material.m_Owner = this;
				}
				return m_Material;
			}
			set { m_Material = value; }
		}

		/// <summary>The world box around the local bounds.</summary>
		public Bounds bounds
		{
			get { return Collider.WorldBounds(transform, localBounds.center, localBounds.size); }
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public Font font;
		public int fontSize;
	}

	/// <summary>Keeps whether it plays and how many particles it was asked to emit; nothing is simulated.</summary>
	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		[System.NonSerialized] private bool m_IsPlaying;
		[System.NonSerialized] private int m_EmittedCount;

		public void Play()
		{
			m_IsPlaying = true;
		}

		public void Stop()
		{
			m_IsPlaying = false;
		}

		public void Emit(int count)
		{
			m_EmittedCount += count;
		}
	}

	/// <summary>An orthographic camera over the whole screen, looking along its forward axis.</summary>
	public class Camera : Behaviour
	{
		/// <summary>Half the height of the view in world units.</summary>
		public float orthographicSize = 5f;

		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.AllObjects)
				{
					if (go.tag == "MainCamera" && go.activeInHierarchy)
					{
						Camera camera = go.GetComponent<Camera>();
						if (camera != null && camera.enabled)
						{
							return camera;
						}
					}
				}
				return null;
			}
		}

		/// <summary>Screen pixels (origin bottom left) to world; z is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unitsPerPixel = 2f * orthographicSize / Screen.height;
			float x = (position.x - Screen.width * 0.5f) * unitsPerPixel;
			float y = (position.y - Screen.height * 0.5f) * unitsPerPixel;
			return transform.position + transform.right * x + transform.up * y + transform.forward * position.z;
		}
	}

	/// <summary>The screen's size in pixels; the host may set it.</summary>
	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	/// <summary>The immediate-mode debug GUI: nothing is drawn; the text of a text area is kept, and logged when it changes.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix;

		/// <summary>The text the last text area showed.</summary>
		public static string text;

		public static string TextArea(Rect position, string text)
		{
			if (text != GUI.text)
			{
				GUI.text = text;
				Debug.Log("overlay: " + text.Replace("\n", " | "));
			}
			return text;
		}
	}

	/// <summary>Editor drawing aids: nothing is drawn.</summary>
	public static class Gizmos
	{
		public static Color color = Color.white;

		public static void DrawRay(Vector3 from, Vector3 direction)
		{
		}
	}

	/// <summary>Layer names of the project's settings.</summary>
	public struct LayerMask
	{
		private static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
		{
			{ "Default", 0 },
			{ "Basketball", 8 },
		};

		/// <summary>The layer's index, or -1 for an unknown name.</summary>
		public static int NameToLayer(string layerName)
		{
			int layer;
			return s_Layers.TryGetValue(layerName, out layer) ? layer : -1;
		}
	}
}
