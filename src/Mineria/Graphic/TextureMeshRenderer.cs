/*
 * Attaches a SpriteMesh's Mesh and Material to this object's MeshFilter and MeshRenderer, adding
 * either component first when it is missing.
 */
using UnityEngine;

namespace Mineria.Graphic
{
	/// <summary>
	/// Shows a SpriteMesh through this object's MeshFilter and MeshRenderer.
	/// </summary>
	public sealed class TextureMeshRenderer : MonoBehaviour
	{
		public void SetMesh(SpriteMesh mesh)
		{
			MeshFilter filter = GetComponent<MeshFilter>();
			if(filter == null)
			{
				filter = gameObject.AddComponent<MeshFilter>();
			}
			MeshRenderer render = GetComponent<MeshRenderer>();
			if(render == null)
			{
				render = gameObject.AddComponent<MeshRenderer>();
			}
			// The filter holds the SpriteMesh's own Mesh, so later Update calls on that SpriteMesh
			// reach this filter without calling SetMesh again.
			filter.mesh = mesh.Mesh;
			render.sharedMaterial = mesh.Material;
		}
	}
}
