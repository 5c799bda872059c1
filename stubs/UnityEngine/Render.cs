// Stand-in for the Unity engine: cameras, renderers, materials, meshes and sound as data. Nothing is drawn or played.
using System;

namespace UnityEngine
{
	public class Texture : Object { }

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public sealed class Renderer : Component
	{
		public bool enabled = true;
		// Each renderer has its own material, as the engine's material property gives.
		public Material material = new Material();
		internal override Component Copy()
		{
			Renderer r = (Renderer)base.Copy();
			r.material = material.Copy();
			return r;
		}
	}

	public class Mesh : Object
	{
		Vector3[] _Vertices = new Vector3[0], _Normals = new Vector3[0];
		Vector2[] _Uv = new Vector2[0];
		int[] _Triangles = new int[0];
		public Vector3[] vertices { get { return (Vector3[])_Vertices.Clone(); } set { _Vertices = (Vector3[])value.Clone(); } }
		public Vector3[] normals { get { return (Vector3[])_Normals.Clone(); } set { _Normals = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])_Uv.Clone(); } set { _Uv = (Vector2[])value.Clone(); } }
		public int[] triangles { get { return (int[])_Triangles.Clone(); } set { _Triangles = (int[])value.Clone(); } }
		internal Mesh Copy() { return (Mesh)MemberwiseClone(); }
	}

	public sealed class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
		internal override Component Copy()
		{
			MeshFilter f = (MeshFilter)base.Copy();
			f.mesh = mesh.Copy();
			return f;
		}
	}

	public sealed class Camera : Component
	{
		const float FieldOfView = 60f;
		// The active camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (Camera c in Scene.Live<Camera>())
					if (c.gameObject.CompareTag("MainCamera")) return c;
				return null;
			}
		}
		// Pixels from the bottom left, and depth in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = Mathf.Tan(FieldOfView * Mathf.Deg2Rad / 2) * p.z, w = h * Screen.width / Screen.height;
			return new Vector3((p.x / w + 1) / 2 * Screen.width, (p.y / h + 1) / 2 * Screen.height, p.z);
		}
	}

	public sealed class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		public void PlayOneShot(AudioClip clip) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
