/*
 * Adds the mouse as an extra device ahead of the keyboard devices. The base update reads the keys,
 * while this class's own update reads the mouse buttons through the inherited ReadButton.
 */
using System.Collections.Generic;
using UnityEngine.InputSystem;

namespace SolreTec.Common.Device
{
	// The keyboard devices and the Input System's mouse together; the mouse takes the first slot.
	public class MultiDeviceManager : KeyboardDeviceManager
	{
		private const string MouseLocation = "Mouse";

		public MultiDeviceManager()
		{
			AddUpdate(UpdateThis);
		}

		protected override List<ICustomDevice> GetDevices()
		{
			var devices = base.GetDevices();
			if (Mouse.current != null)
			{
				// Id 0 keeps the mouse apart from the keyboard ids 1 to 8, and its location
				// matches no keyboard slot, so it gets no key map.
				devices.Insert(0, new CustomDevice { Id = 0, Name = MouseLocation, Location = MouseLocation });
			}

			return devices;
		}

		private void UpdateThis()
		{
			var mouse = Mouse.current;
			var player = playerDevices.Find(p => p.Location == MouseLocation);
			if (mouse == null || player == null)
			{
				return;
			}

			ReadButton(player, ECustomInputCode.FirstButton, mouse.leftButton);
			ReadButton(player, ECustomInputCode.SecondButton, mouse.rightButton);
		}
	}
}
