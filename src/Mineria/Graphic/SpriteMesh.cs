using UnityEngine;

namespace Mineria.Graphic
{
	/// <summary>
	/// Buffers of one mesh and the texture it shows. Update copies the buffers into Mesh, and
	/// Material always shows Texture.
	/// </summary>
	public sealed class SpriteMesh
	{
		public ArrayBuffer<Vector3> Vertexs;
		public ArrayBuffer<Vector2> Uvs;
		public ArrayBuffer<int> Triangles;

		public readonly Mesh Mesh = new Mesh();
		public readonly Material Material = new Material();

		public Texture Texture
		{
			get { return Material.mainTexture; }
			set { Material.mainTexture = value; }
		}

		/// <summary>
		/// Flags: 1 vertices, 2 UVs, 4 triangles.
		/// </summary>
		public void Update(int flags)
		{
			if((flags & 1) != 0)
			{
				Mesh.vertices = Vertexs.ToArray();
			}
			if((flags & 2) != 0)
			{
				Mesh.uv = Uvs.ToArray();
			}
			if((flags & 4) != 0)
			{
				Mesh.triangles = Triangles.ToArray();
			}
		}
	}
}
