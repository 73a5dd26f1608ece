/*
 * Tracks one player's input device: serialized identity and slot data, plus a map of pressed flags
 * that turns raw Down and Up calls into key events raised only when a button's state changes.
 * Pressing FirstButton and SecondButton together is merged into a single DoubleButton. Every
 * raised event goes through InvokeKeyDown or InvokeKeyUp, which log it, broadcast it on the
 * model's event manager and stamp the last-input time.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Tools;

using System;
using System.Collections.Generic;
using log4net;
using UnityEngine;
using YamlDotNet.Serialization;
using Settings = org.ElvoMex.Core.Settings;

namespace SolreTec.Common.Device
{
	[Serializable]
	public class APlayerDevice
	{
		[YamlIgnore]
		private static ILog _log = LogManager.GetLogger("PLAYERS_INPUT");
		
		[SerializeField]
		private long id;
		[SerializeField]
		private string name;

		[SerializeField]
		private string path;

		[SerializeField]
		private int playerIndex;

		[SerializeField]
		private long disableOrder;
		[SerializeField]
		private DeviceKeyboardData deviceKbKeys;

		/// <summary>
		/// The constructor sets id to -1, so a new instance reports disconnected until DeviceId is
		/// set to 0 or higher.
		/// </summary>
		[YamlIgnore]
		public bool IsConnected => id > -1;
		[YamlIgnore]
		public ICustomDevice Device;

		/// <summary>
		/// Holds pressed state per code and is not written to YAML; codes other than these five are
		/// added by TryAdd on first use.
		/// </summary>
		[YamlIgnore] 
		private Dictionary<ECustomInputCode, bool> _btns = new()
		{
			{ ECustomInputCode.FirstButton, false},
			{ ECustomInputCode.SecondButton, false},
			{ ECustomInputCode.DoubleButton, false},
			{ ECustomInputCode.ScrollMoveDown, false},
			{ ECustomInputCode.ScrollMoveUp, false},
		};
		
		public long DisableOrder
		{
			get { return disableOrder; }
			set { disableOrder = value; }
		}

		public int PlayerIndex
		{
			get { return playerIndex; }
			set { playerIndex = value; }
		}

		public long DeviceId
		{
			get { return id; }
			set { id = value; }
		}

		public string Location
		{
			get { return path; }
			set { path = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public DeviceKeyboardData DeviceKeyboardData
		{
			get { return deviceKbKeys; }
			set { deviceKbKeys = value; }
		}

		public APlayerDevice()
		{
			id = -1;
			name = "";
			path = "";
		}

		public void Down(ECustomInputCode btn)
		{
			_btns.TryAdd(btn, false);
			if (!_btns[btn])
			{
				_btns[btn] = true;
                
				// Example: Down(FirstButton) raises FirstButton down, then Down(SecondButton)
				// clears both flags and raises only DoubleButton down. No SecondButton down is
				// raised, and later no FirstButton or SecondButton up either.
				if (_btns[ECustomInputCode.FirstButton] && _btns[ECustomInputCode.SecondButton])
				{
					_btns[ECustomInputCode.FirstButton] = false;
					_btns[ECustomInputCode.SecondButton] = false;
					_btns[ECustomInputCode.DoubleButton] = true;
					InvokeKeyDown(ECustomInputCode.DoubleButton);
				}
				else
				{
					InvokeKeyDown(btn);
				}

			}

		}

		public void Up(ECustomInputCode btn)
		{
			_btns.TryAdd(btn, false);
			if (_btns[btn])
			{
				_btns[btn] = false;
				InvokeKeyUp(btn);
			}

			// This runs after any Up call, so releasing either button of the pair, or any other
			// code, ends an active DoubleButton with one up event.
			if (_btns[ECustomInputCode.DoubleButton])
			{
				_btns[ECustomInputCode.DoubleButton] = false;
				InvokeKeyUp(ECustomInputCode.DoubleButton);
			}
		}

		public void InvokeKeyDown(ECustomInputCode btn)
		{
			Log(btn, true);
			
			Settings.Model.EventManager.Invoke($"OnP{playerIndex}DeviceBtn", btn, true);
			Settings.Model.EventManager.Invoke($"OnDeviceEvent", playerIndex, btn, true);
			Settings.GlobalModel.Set("LastPlayerInput", DateTime.UtcNow);
		}

		public void InvokeKeyUp(ECustomInputCode btn)
		{
			Log(btn, false);
			
			Settings.Model.EventManager.Invoke($"OnP{playerIndex}DeviceBtn", btn, false);
			Settings.Model.EventManager.Invoke($"OnDeviceEvent", playerIndex, btn, false);
			Settings.GlobalModel.Set("LastPlayerInput", DateTime.UtcNow);
		}

		/// <summary>
		/// Changes the stored flag without raising events; setting true makes the next Down for
		/// that code raise nothing.
		/// </summary>
		public void HardSetBtnValue(ECustomInputCode btn, bool value = false)
		{
			_btns.TryAdd(btn, false);
			_btns[btn] = value;
		}

		public override string ToString()
		{
			return $"APlayerDevice: {name} {path} {id} {playerIndex} {disableOrder}";
		}

		private void Log(ECustomInputCode btn, bool down)
		{
			// Codes with numeric value 0 to 2 log at Info and all others at Debug; the uint cast
			// sends negative values to Debug.
			if ((uint) btn <= 2)
			{
				_log.Info($"OnDeviceEvent Player:{playerIndex} Btn:{(int) btn} / {down}");
			}
			else
			{
				_log.Debug($"OnDeviceEvent Player:{playerIndex} Btn:{(int) btn} / {down}");
			}
		}
	}
}
