/*
 * Plays a sprite flipbook on a timer. Each tick copies the next sprite's vertices into world
 * space, along with its UVs and triangle indices, into one reused mesh, which is handed to
 * TextureMesh only once.
 */
using UnityEngine;

namespace Mineria.Graphic
{
	public sealed class SpriteMeshAnimation : MonoBehaviour
	{
		public Sprite[] Sprites;
		public float FramePerSecond;
		public TextureMeshRenderer TextureMesh;
		int _frame = 0;
		SpriteMesh _mesh = null;

		void Start()
		{
			// Starts ticking immediately and repeats every 1/FramePerSecond seconds, e.g. 0.1 s at
			// 10 frames per second.
			InvokeRepeating("_UpdateFrame", 0, 1 / FramePerSecond);
		}

		void _UpdateFrame()
		{
			if(enabled)
			{
				Sprite sprite = Sprites[_frame];

				SpriteMesh mesh = _mesh;
				// The buffers are sized for a quad: 4 vertices, 4 UVs and 6 indices.
				if(mesh == null)
				{
					mesh = new SpriteMesh();
					mesh.Vertexs = new ArrayBuffer<Vector3>(4);
					mesh.Uvs = new ArrayBuffer<Vector2>(4);
					mesh.Triangles = new ArrayBuffer<int>(6);
				}
				mesh.Texture = sprite.texture;

				// A sprite with another vertex count is only logged, and the previous frame's
				// vertices stay in place.
				if(sprite.vertices.Length == mesh.Vertexs.Count())
				{
					for(int i = 0; i < mesh.Vertexs.Count(); i++)
					{
						// Scale first, then rotate about the origin, then translate, giving
						// world-space positions.
						mesh.Vertexs[i] = new Vector3(
							sprite.vertices[i].x * transform.lossyScale.x,
							sprite.vertices[i].y * transform.lossyScale.y,
							0);
						mesh.Vertexs[i] = mesh.Vertexs[i].RotateAroundPoint(Vector3.zero, transform.rotation);
						mesh.Vertexs[i] += transform.position;
					}
				}
				else
				{
					Debug.LogWarning(string.Format("sprite.vertices: {0}, mesh.Vertexs: {1}", sprite.vertices.Length, mesh.Vertexs.Count()));
				}

				if(sprite.uv.Length == mesh.Uvs.Count())
				{
					for(int i = 0; i < mesh.Uvs.Count(); i++)
					{
						mesh.Uvs[i] = sprite.uv[i];
					}
				}
				else
				{
					Debug.LogWarning(string.Format("sprite.uv: {0}, mesh.uv: {1}", sprite.uv.Length, mesh.Uvs.Count()));
				}

				if(sprite.triangles.Length == mesh.Triangles.Count())
				{
					for(int i = 0; i < mesh.Triangles.Count(); i++)
					{
						mesh.Triangles[i] = sprite.triangles[i];
					}
				}
				else
				{
					Debug.LogWarning(string.Format("sprite.triangles: {0}, mesh.triangles: {1}", sprite.triangles.Length, mesh.Triangles.Count()));
				}
				mesh.Update(7);

				if(_mesh == null)
				{
					_mesh = mesh;
					TextureMesh.SetMesh(_mesh);
				}
				// Wraps around, so with 3 sprites the frames run 0, 1, 2, 0.
				_frame = (_frame + 1)%Sprites.Length;
			}
		}
	}
}
