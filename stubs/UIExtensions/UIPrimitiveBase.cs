// Stand-in for UIPrimitiveBase of Unity UI Extensions: the base graphic of the project's UIPolygon.
namespace UnityEngine.UI
{
	public class UIPrimitiveBase : MaskableGraphic
	{
		/// <summary>One vertex per corner, placed at the given position and tinted with the graphic's colour (nothing is drawn here, so the uvs are not kept).</summary>
		protected UIVertex[] SetVbo(Vector2[] vertices, Vector2[] uvs)
		{
			UIVertex[] vbo = new UIVertex[4];
			for (int i = 0; i < vertices.Length; i++)
			{
				var vert = new UIVertex();
				vert.color = color;
				vert.position = vertices[i];
				vbo[i] = vert;
			}
			return vbo;
		}
	}
}
