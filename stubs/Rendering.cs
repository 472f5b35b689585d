// Stand-in for the Unity engine's cameras, renderers, materials and textures: they hold the values set
// and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public int cullingMask;
		public float nearClipPlane, farClipPlane;
		/// <summary>The face mask of the last RenderToCubemap call (0 before any).</summary>
		public int renderedFaceMask;

		// The enabled camera whose object is tagged MainCamera.
		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects) {
					Camera c = go.GetComponent<Camera> ();
					if (go.tag == "MainCamera" && c != null && c.enabled && go.activeInHierarchy)
						return c;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray ();
		}

		public bool RenderToCubemap (RenderTexture cubemap, int faceMask)
		{
			renderedFaceMask = faceMask;
			return true;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];

		public Material material {
			// Returns the shared material itself; Unity instead hands this renderer its own copy
			// on first read.
			get { return sharedMaterials.Length > 0 ? sharedMaterials [0] : null; }
			set { sharedMaterials = new Material[] { value }; }
		}
	}

	public class Material : Object
	{
		readonly List<string> properties;
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture> ();
		public Color color = new Color (1, 1, 1, 1);

		public Material (params string[] propertyNames)
		{
			properties = new List<string> (propertyNames);
		}

		public bool HasProperty (string propertyName)
		{
			return properties.Contains (propertyName);
		}

		public void SetTexture (string propertyName, Texture texture)
		{
			textures [propertyName] = texture;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Cubemap : Texture
	{
	}

	public class RenderTexture : Texture
	{
		public int width, height, depth;
		public bool isPowerOfTwo, isCubemap;

		public RenderTexture (int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
			this.depth = depth;
		}
	}
}
