/*
 * A uGUI graphic that builds no geometry of its own and instead hands an externally supplied mesh
 * to its CanvasRenderer, both every frame and during the pre-render rebuild. The drawn texture
 * falls back to the material's main texture when none is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DragonBones {
    [DisallowMultipleComponent]
    [ExecuteInEditMode]
    [RequireComponent(typeof(CanvasRenderer), typeof(RectTransform))]
    public class UnityUGUIDisplay : MaskableGraphic
    {
        [HideInInspector]
        public Mesh sharedMesh;
        private Texture _Texture;

        public override Texture mainTexture
        {
            get
            {
                return _Texture == null ? material.mainTexture : _Texture;
            }
        }

        public Texture texture
        {
            get
            {
                return _Texture;
            }

            set
            {
                // Skipping an unchanged value avoids marking the material dirty, which would
                // trigger a canvas rebuild for nothing.
                if (_Texture == value)
                {
                    return;
                }

                _Texture = value;
                SetMaterialDirty();
            }
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            // Leaves the vertex helper empty so the base graphic contributes no vertices; the
            // visible mesh comes only from sharedMesh.
            vh.Clear();
        }

        public override void Rebuild(CanvasUpdate update)
        {
            base.Rebuild(update);

            if (canvasRenderer.cull)
            {
                return;
            }

            if (update == CanvasUpdate.PreRender)
            {
                this.canvasRenderer.SetMesh(this.sharedMesh);
            }
        }

        private void Update()
        {
            this.canvasRenderer.SetMesh(this.sharedMesh);
        }
    }
}
