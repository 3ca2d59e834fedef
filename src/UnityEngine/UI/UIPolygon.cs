/*
 * Draws a polygon UI graphic whose vertices each sit at their own fraction of the radius. Every
 * frame, Update takes the smaller side of the rect as the size, clamps the thickness and marks the
 * mesh dirty. OnPopulateMesh then builds one quad per side, either filled to the centre or as a
 * ring. The DrawPolygon overloads set the sides, distances and rotation.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Extensions/Primitives/UI Polygon")]
    public class UIPolygon : UIPrimitiveBase
    {
        [Range(0, 360)]
        public float rotation = 0.0f;

        float size = 0.0f;

        public bool fill = true;
        //the thickness of the line

        public float thickness = 5;
        [Range(3, 360)]
        public int sides = 3;


        [Range(0f, 1f)]
        public float[] VerticesDistances = new float[3];


        public void DrawPolygon(int _sides)
        {
            sides = _sides;
            // One extra slot is added and left at 0; the mesh pass copies vertex 0 into it to
            // close the shape.
            VerticesDistances = new float[_sides + 1];
            for (int i = 0; i < _sides; i++)
            {
                VerticesDistances[i] = 1f;
            }
            rotation = 0;
        }

        public void DrawPolygon(int _sides, float[] _VerticesDistances)
        {
            sides = _sides;
            VerticesDistances = _VerticesDistances;
            rotation = 0;
        }

        public void DrawPolygon(int _sides, float[] _VerticesDistances, float _rotation)
        {
            sides = _sides;
            VerticesDistances = _VerticesDistances;
            rotation = _rotation;
        }

        void Update()
        {
            size = rectTransform.rect.width;
            if (rectTransform.rect.width > rectTransform.rect.height)
                size = rectTransform.rect.height;
            else
                size = rectTransform.rect.width;

            // With the thickness at most half the size, the inner edge stays on the outer edge's
            // side of the centre. For example, pivot 0.5, size 100 and distance 1 put outer at
            // -50, so inner reaches at most 0.
            thickness = Mathf.Clamp(thickness, 0, size / 2);

            SetVerticesDirty();
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();

            Vector2 prevX = Vector2.zero;
            Vector2 prevY = Vector2.zero;
            Vector2 uv0 = new Vector2(0, 0);
            Vector2 uv1 = new Vector2(0, 1);
            Vector2 uv2 = new Vector2(1, 1);
            Vector2 uv3 = new Vector2(1, 0);

            Vector2 pos0;
            Vector2 pos1;
            Vector2 pos2;
            Vector2 pos3;

            // Three sides give a 120 degree step and four vertices, because the last one repeats
            // the first.
            float delta = 360f / sides;
            int vertices = sides + 1;

            // An array of the wrong length is replaced, and every distance resets to 1.
            if(VerticesDistances.Length != vertices)
            {
                VerticesDistances = new float[vertices];
                for (int i = 0; i < vertices - 1; i++)
                {
                    VerticesDistances[i] = 1f;
                }
            }

            VerticesDistances[vertices - 1] = VerticesDistances[0];


            for (int i = 0; i < vertices; ++i)
            {
                // The radius is the pivot's x fraction of the size, scaled by this vertex's
                // distance. Its minus sign places the vertex opposite the angle i * delta +
                // rotation. For example, pivot 0.5, size 200 and distance 1 give -100.
                float outer = -rectTransform.pivot.x * size * VerticesDistances[i];
                float inner = -rectTransform.pivot.x * size * VerticesDistances[i] + thickness;
                float rad = Mathf.Deg2Rad * (i * delta + rotation);
                float c = Mathf.Cos(rad);
                float s = Mathf.Sin(rad);

                uv0 = new Vector2(0, 1);
                uv1 = new Vector2(1, 1);
                uv2 = new Vector2(1, 0);
                uv3 = new Vector2(0, 0);

                // Each quad joins the previous outer point to the current one. On the first pass
                // prevX and prevY still hold zero, and the repeated final vertex draws the side
                // between the last vertex and the first.
                pos0 = prevX;

                pos1 = new Vector2(outer * c, outer * s);
                if (fill)
                {
                    pos2 = Vector2.zero;
                    pos3 = Vector2.zero;
                }
                else
                {
                    pos2 = new Vector2(inner * c, inner * s);
                    pos3 = prevY;
                }
                
                prevX = pos1;
                prevY = pos2;

                vh.AddUIVertexQuad(SetVbo(new[] { pos0, pos1, pos2, pos3 }, new[] { uv0, uv1, uv2, uv3 }));
            }
        }
    }

}
