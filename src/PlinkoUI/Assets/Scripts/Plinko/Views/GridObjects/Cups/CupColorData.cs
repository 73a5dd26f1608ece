/*
 * Serializable pair that links one cup colour to a value of any type, such as a sprite, so lists
 * of it can be edited in the inspector.
 */
using System;
using UnityEngine;

namespace SolreTec.Plinko.Views.GridObjects.Cups {
	[Serializable]
	public class CupColorData<T> {
		#region EDITOR

		[SerializeField] protected ECupColor _type;

		[SerializeField] protected T _data;

		#endregion

		public ECupColor Type => _type;
		public T         Data => _data;

		public CupColorData() { }
		
		public CupColorData(ECupColor type, T data) {
			_type = type;
			_data = data;
		}
		
	}
}
