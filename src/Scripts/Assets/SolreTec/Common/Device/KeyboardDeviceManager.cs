/*
 * Emulates up to eight player devices on one keyboard. LoadDeviceComplete registers the devices
 * returned by GetDevices, gives each player found at a matching location a key map taken from the
 * four tables by slot, records that player's colour, and saves. UpdateThis is added in the
 * constructor; it reads the current keyboard for connected, enabled players that have keys, and
 * turns presses and releases into device events.
 */
using System.Collections.Generic;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.Controls;

namespace SolreTec.Common.Device
{
	public class KeyboardDeviceManager : ADeviceManager
	{
		// Keyboard device n: digit n is its first button, the letter under it its second, the keys
		// of the two rows below scroll down and up.
		private static readonly Key[] FirstKeys =
		{
			Key.Digit1, Key.Digit2, Key.Digit3, Key.Digit4, Key.Digit5, Key.Digit6, Key.Digit7, Key.Digit8
		};

		/// <summary>
		/// Every table must stay as long as FirstKeys, because FirstKeys.Length sets both the
		/// device count and the loop bounds that index these tables.
		/// </summary>
		private static readonly Key[] SecondKeys = { Key.Q, Key.W, Key.E, Key.R, Key.T, Key.Y, Key.U, Key.I };

		private static readonly Key[] ScrollDownKeys = { Key.A, Key.S, Key.D, Key.F, Key.G, Key.H, Key.J, Key.K };

		private static readonly Key[] ScrollUpKeys = { Key.Z, Key.X, Key.C, Key.V, Key.B, Key.N, Key.M, Key.Comma };

		protected virtual string DeviceName => "Keyboard";

		public KeyboardDeviceManager()
		{
			AddUpdate(UpdateThis);
		}

		public override void LoadDeviceComplete()
		{
			Refresh(GetDevices());

			DeviceUtils.PlayerColors = new Dictionary<int, EPlayerColor>();
			for (var i = 0; i < FirstKeys.Length; i++)
			{
				// A location has no space (Keyboard1) while a name does (Keyboard 1), so players
				// are matched by location.
				var player = playerDevices.Find(p => p.Location == $"{DeviceName}{i + 1}");
				if (player == null)
				{
					continue;
				}

				// Existing keyboard data is kept and only its Keys are replaced, so its other
				// settings, such as ColorType, carry over.
				player.DeviceKeyboardData ??= new DeviceKeyboardData();
				player.DeviceKeyboardData.Keys = new Dictionary<ECustomInputCode, Key>
				{
					{ ECustomInputCode.FirstButton, FirstKeys[i] },
					{ ECustomInputCode.SecondButton, SecondKeys[i] },
					{ ECustomInputCode.ScrollMoveDown, ScrollDownKeys[i] },
					{ ECustomInputCode.ScrollMoveUp, ScrollUpKeys[i] }
				};
				// Keyed by player index; the table was newly created above, so it holds only the
				// players mapped on this load.
				DeviceUtils.PlayerColors[player.PlayerIndex] = player.DeviceKeyboardData.ColorType;
			}

			Save();
		}

		protected virtual List<ICustomDevice> GetDevices()
		{
			var devices = new List<ICustomDevice>();
			for (var i = 1; i <= FirstKeys.Length; i++)
			{
				// Ids and locations start at 1, so device i uses the keys at index i - 1.
				devices.Add(new CustomDevice { Id = i, Name = $"{DeviceName} {i}", Location = $"{DeviceName}{i}" });
			}

			return devices;
		}

		protected void ReadButton(APlayerDevice player, ECustomInputCode btn, ButtonControl control)
		{
			// Releases pass while input is off too, so that no button stays held.
			if (control.wasPressedThisFrame && DeviceInputAvailable)
			{
				OnDeviceEvent(player, btn, true);
			}

			if (control.wasReleasedThisFrame)
			{
				OnDeviceEvent(player, btn, false);
			}
		}

		private void UpdateThis()
		{
			var keyboard = Keyboard.current;
			if (keyboard == null)
			{
				return;
			}

			foreach (var player in playerDevices)
			{
				var data = player.DeviceKeyboardData;
				if (!player.IsConnected || data?.Keys == null || !data.IsEnable)
				{
					continue;
				}

				foreach (var pair in data.Keys)
				{
					// The keyboard indexer returns the key control for the mapped key.
					ReadButton(player, pair.Key, keyboard[pair.Value]);
				}
			}
		}
	}
}
