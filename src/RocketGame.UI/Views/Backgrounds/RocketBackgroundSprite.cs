/*
 * Implements the same background hooks for SpriteRenderer objects, writing to shared materials so
 * every renderer using those materials sees the change.
 */
using UnityEngine.UI;
using UnityEngine;

namespace RocketGame.Bg
{
   public class RocketBackgroundSprite: ARocketBackground
    {
       [SerializeField] protected SpriteRenderer m_CloudTop;

       [SerializeField] protected SpriteRenderer m_CloudBottom;

       [SerializeField] protected SpriteRenderer m_Fog;

       protected override void ApplyFogColor(Color color)
       {
           // Color.gamma converts the colour from linear to gamma space before it is assigned.
           m_Fog.color = color.gamma;
       }

       protected override void SetOffsetFogTexture(Vector2 offset, bool addOffset)
       {
           if (addOffset)
           {
               m_Fog.sharedMaterial.mainTextureOffset += offset;
           }
       }

       protected override void SetAlphaToClouds(float alpha)
       {
           // Unity's null check skips setting the cloud alpha when no top cloud renderer is
           // assigned or it has been destroyed.
           if(m_CloudTop)
            m_CloudTop.sharedMaterial.SetFloat(Alpha, alpha);
       }
    }
}
