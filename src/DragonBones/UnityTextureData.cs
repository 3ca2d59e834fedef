/*
 * Texture data subtype that adds nothing beyond the base TextureData behavior.
 */
using UnityEngine;

namespace DragonBones
{
    public class UnityTextureData : TextureData
    {
        public UnityTextureData() : base()
        {
        }
    }
}
