// Stand-in of the Unity engine: render data. It is held for the scripts and the host to read;
// nothing is drawn.
namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class Sprite : Object
	{
		Rect _rect;
		Vector2 _pivot;
		float _pixelsPerUnit;

		public Texture2D texture { get; private set; }
		public Vector2[] vertices { get; private set; }
		public Vector2[] uv { get; private set; }
		public ushort[] triangles { get; private set; }

		// Makes a quad over rect; pivot is given as a fraction of the rect.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Sprite sprite = new Sprite { texture = texture, _rect = rect, _pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), _pixelsPerUnit = pixelsPerUnit };
			sprite.OverrideGeometry(
				new Vector2[] { new Vector2(0, 0), new Vector2(rect.width, 0), new Vector2(0, rect.height), new Vector2(rect.width, rect.height) },
				new ushort[] { 0, 2, 1, 2, 3, 1 });
			return sprite;
		}

		// Vertices are given in pixels inside the sprite's rect.
		public void OverrideGeometry(Vector2[] vertices, ushort[] triangles)
		{
			this.vertices = new Vector2[vertices.Length];
			this.uv = new Vector2[vertices.Length];
			for (int i = 0; i < vertices.Length; i++) {
				this.vertices[i] = (vertices[i] - this._pivot) * (1f / this._pixelsPerUnit);
				this.uv[i] = new Vector2((this._rect.x + vertices[i].x) / this.texture.width, (this._rect.y + vertices[i].y) / this.texture.height);
			}
			this.triangles = triangles;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	// The engine keeps its own copy of each array it is given.
	public class Mesh : Object
	{
		Vector3[] _vertices = new Vector3[0];
		Vector2[] _uv = new Vector2[0];
		int[] _triangles = new int[0];
		Color[] _colors = new Color[0];

		public Vector3[] vertices { get { return this._vertices; } set { this._vertices = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return this._uv; } set { this._uv = (Vector2[])value.Clone(); } }
		public int[] triangles { get { return this._triangles; } set { this._triangles = (int[])value.Clone(); } }
		public Color[] colors { get { return this._colors; } set { this._colors = (Color[])value.Clone(); } }

		// Normals only light what is drawn, and nothing is.
		public void RecalculateNormals()
		{
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
	}

	public class MeshRenderer : Component
	{
		public Material sharedMaterial { get; set; }
	}
}
