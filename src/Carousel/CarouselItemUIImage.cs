/*
 * Shows one sprite from an array on the required Image, chosen by the element index. Init shows
 * the first sprite, so the array must be non-empty.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace org.ElvoMex.Tools.Carousel
{
	[RequireComponent(typeof(Image))]
	public class CarouselItemUIImage : CarouselItem
	{
		public Sprite[] sprites;

		protected Image Image;

		protected int index = 0;

		public CarouselItemUIImage()
		{
			AddAwake(Init);
		}

		public void Init()
		{
			Image = GetComponent<Image>();
			Image.sprite = sprites[0];
		}

		public override int ElementIndex
		{
			get => index;
			set
			{
				// Any negative index maps to the last sprite. With 3 sprites, -1 and -5 both give
				// 2, and 4 wraps to 1.
				if (value < 0)
				{
					value = sprites.Length - 1;
				}

				index = Math.Abs(value % sprites.Length);
				Image.sprite = sprites[index];
			}
		}

		public override int ElementCount => sprites.Length;
	}
}
