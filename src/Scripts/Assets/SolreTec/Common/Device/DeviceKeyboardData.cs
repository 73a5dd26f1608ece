/*
 * Serializable per-device keyboard settings: an enabled flag that starts true, a player color, and
 * a map from input codes to Input System keys.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;

namespace SolreTec.Common.Device
{
	[Serializable]
	public class DeviceKeyboardData
	{
		[SerializeField]
		private bool _isEnable = true;
		public bool IsEnable
		{
			get => _isEnable;
			set => _isEnable = value;
		}
		
		[SerializeField]
		private EPlayerColor _colorType;

		/// <summary>
		/// Not marked for serialization, and null until Keys is assigned.
		/// </summary>
		private Dictionary<ECustomInputCode, Key> _keys;

		public Dictionary<ECustomInputCode, Key> Keys
		{
			get => _keys;
			set => _keys = value;
		}

		public EPlayerColor ColorType
		{
			get => _colorType;
			set => _colorType = value;
		}
	}
}
