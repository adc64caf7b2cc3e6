using UnityEngine;

/// <summary>
/// Builds the flat quad the sprites and buttons are drawn on.
/// </summary>
public class QuadMesh {
	
	/// <summary>
	/// zero is the pivot as a fraction of size, so one half centres the quad on the object; the UVs
	/// are the corners of textureCoords, given in 0..1.
	/// </summary>
	public static Mesh CreateMesh(Vector2 size, Vector2 zero, Rect textureCoords) {
		float left = -zero.x * size.x;
		float bottom = -zero.y * size.y;
		float right = left + size.x;
		float top = bottom + size.y;
		
		Mesh mesh = new Mesh();
		mesh.vertices = new Vector3[] { new Vector3(left, bottom, 0), new Vector3(left, top, 0), new Vector3(right, top, 0), new Vector3(right, bottom, 0) };
		mesh.uv = new Vector2[] { new Vector2(textureCoords.xMin, textureCoords.yMin), new Vector2(textureCoords.xMin, textureCoords.yMax), new Vector2(textureCoords.xMax, textureCoords.yMax), new Vector2(textureCoords.xMax, textureCoords.yMin) };
		// Two triangles, clockwise as seen from a camera looking along +z.
		mesh.triangles = new int[] { 0, 1, 2, 0, 2, 3 };
		return mesh;
	}
}
