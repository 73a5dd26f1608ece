/*
 * Implements the ARocketBackground hooks for UI Image elements: fog tint, fog texture scrolling
 * and cloud transparency, all written through the Images' materials.
 */
using UnityEngine.UI;
using UnityEngine;

namespace RocketGame.Bg
{
   public class RocketBackground: ARocketBackground
    {
       [SerializeField] protected Image m_CloudTop;

       [SerializeField] protected Image m_CloudBottom;

       [SerializeField] protected Image m_Fog;

       protected override void ApplyFogColor(Color color)
       {
           m_Fog.color = color;
       }

       protected override void SetOffsetFogTexture(Vector2 offset, bool addOffset)
       {
           if (addOffset)
           {
               // With addOffset the offset accumulates on each call, scrolling the texture;
               // otherwise it replaces the current offset.
               m_Fog.material.mainTextureOffset += offset;
           }
           else
           {
               m_Fog.material.mainTextureOffset = offset;
           }
       }

       protected override void SetAlphaToClouds(float alpha)
       {
           m_CloudTop.material.SetFloat(Alpha, alpha);
           // Both cloud materials receive the same value under the Alpha property name, which is
           // defined outside this class.
           m_CloudBottom.material.SetFloat(Alpha, alpha);
       }
    }
}
