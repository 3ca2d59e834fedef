/*
 * Recolors a UI graphic's mesh with a vertical two-color gradient, with an option to make both
 * colors gray. ModifyMesh pulls the triangle vertex stream and hands it to ModifyVertices. That
 * method finds the lowest and highest y and lerps each vertex color from the bottom color to the
 * top color by its height. The stream is then written back. The BottomColor and IsGray setters
 * call Reflush, which marks the vertices dirty so Unity rebuilds the mesh and runs ModifyMesh
 * again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
    [SerializeField]
    private Color _TopColor = Color.white;
    [SerializeField]
    private Color _BottomColor = Color.black;
    /// <summary>
    /// Rec. 601 luma weights for red, green and blue; a dot product with a color's RGB gives its
    /// gray level, e.g. pure red (1,0,0) becomes 0.299.
    /// </summary>
    private Vector3 _NowColor = new Vector3(0.299f, 0.587f, 0.114f);
    private bool _IsGray = false;

    //渐变起始色
    public Color TopColor
    {
        get { return _TopColor; }
        // Unlike BottomColor and IsGray, this setter does not mark the mesh dirty, so a new top
        // color only shows after the next rebuild.
        set {  _TopColor = value; }
    }

    //渐变结束色
    public Color BottomColor
    {
        get { return _BottomColor; }
        set { _BottomColor = value; Reflush(); }
    }

    //变灰
    public bool IsGray{
        get { return _IsGray; }
        set { _IsGray = value; Reflush(); }
    }

    public void Reflush()
    {
        this.graphic.SetVerticesDirty();
    }

    //修改网格顶点
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;

        List<UIVertex> Vertexs = new List<UIVertex>();
        vh.GetUIVertexStream(Vertexs);

        ModifyVertices(Vertexs);

        vh.Clear();
        vh.AddUIVertexTriangleStream(Vertexs);
    }

    public void ModifyVertices(List<UIVertex> vertexList)
    {
        if (!IsActive())
            return;

        int count = vertexList.Count;
        if (count > 0)
        {
            float _bottomY = vertexList[0].position.y;
            float _topY = vertexList[0].position.y;
            for (int i = 1; i < count; i++)
            {
                float y = vertexList[i].position.y;
                if (y > _topY)
                {
                    _topY = y;
                }
                else if(y < _bottomY)
                {
                    _bottomY = y;
                }
            }

            float _uiElementHeight = _topY - _bottomY;
            Color top = _TopColor;
            Color bottom = _BottomColor;
            if (_IsGray)
            {
                Vector3 testNowColor = new Vector3(_TopColor.r, _TopColor.g, _TopColor.b);
                float dot = Vector3.Dot(testNowColor, _NowColor);
                top = new Vector4(dot, dot, dot, _TopColor.a);

                testNowColor = new Vector3(_BottomColor.r, _BottomColor.g, _BottomColor.b);
                dot = Vector3.Dot(testNowColor, _NowColor);
                bottom = new Vector4(dot, dot, dot, _BottomColor.a);
            }
            for (int j = 0; j < count; j++)
            {
                UIVertex uiVertex = vertexList[j];
                // The fraction is the vertex's share of the height: a vertex at the bottom gets
                // the bottom color, one at the top gets the top color, and one halfway gets an
                // even mix.
                uiVertex.color = Color32.Lerp(bottom, top, (uiVertex.position.y - _bottomY) / _uiElementHeight);
                vertexList[j] = uiVertex;
            }
        }
    }
}
