/*
 * Registers the mouse as a single device when one is present. On each update it turns left and
 * right button presses and releases into device events for the player at the mouse location.
 */
using System.Collections.Generic;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.Controls;

namespace SolreTec.Common.Device
{
	// The Input System's mouse as one player device: left button first, right button second.
	public class MouseRbDeviceManager : ADeviceManager
	{
		private const string MouseLocation = "Mouse";

		public MouseRbDeviceManager()
		{
			AddUpdate(UpdateThis);
		}

		public override void LoadDeviceComplete()
		{
			var devices = new List<ICustomDevice>();
			if (Mouse.current != null)
			{
				devices.Add(new CustomDevice { Id = 1, Name = MouseLocation, Location = MouseLocation });
			}

			Refresh(devices);
			// A new, empty colour table, so the mouse player gets no colour entry.
			DeviceUtils.PlayerColors = new Dictionary<int, EPlayerColor>();
		}

		private void UpdateThis()
		{
			var mouse = Mouse.current;
			// With no player at the mouse location, for example before LoadDeviceComplete, nothing
			// is read.
			var player = playerDevices.Find(p => p.Location == MouseLocation);
			if (mouse == null || player == null)
			{
				return;
			}

			ReadButton(player, ECustomInputCode.FirstButton, mouse.leftButton);
			ReadButton(player, ECustomInputCode.SecondButton, mouse.rightButton);
		}

		private void ReadButton(APlayerDevice player, ECustomInputCode btn, ButtonControl control)
		{
			// A press is dropped while device input is unavailable, but a release is not, so a
			// button cannot stay held.
			if (control.wasPressedThisFrame && DeviceInputAvailable)
			{
				OnDeviceEvent(player, btn, true);
			}

			if (control.wasReleasedThisFrame)
			{
				OnDeviceEvent(player, btn, false);
			}
		}
	}
}
