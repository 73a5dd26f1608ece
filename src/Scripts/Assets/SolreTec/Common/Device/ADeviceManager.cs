/*
 * Maintains a persisted list of player slots bound to connected input devices. Start loads the
 * saved list. Refresh then matches the slots to the current devices by Location, refills freed
 * slots before adding new ones, keeps at most eight, numbers players from 1, saves the list and
 * publishes it through Settings. Button events are passed on to the slot as down or up presses.
 */
using log4net;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Utils;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;

using System;
using System.Collections.Generic;
using System.Linq;
using SolreTec.Common.GameComponents.BalanceOffsetLogic;

using UnityEngine;

namespace SolreTec.Common.Device
{
	public class ADeviceManager : Binder
	{
		public virtual string DevicesPath { get; set; }
		
		public virtual string DeviceFileName { get; set; } = "players.device";
		
		protected static ILog _log = LogManager.GetLogger("PLAYERS_INPUT");
		
		/// <summary>
		/// A slot outlives its device; an empty Location marks a freed slot waiting for a new
		/// device.
		/// </summary>
		protected List<APlayerDevice> playerDevices = new List<APlayerDevice>();

		protected bool DeviceInputAvailable => GlobalModelFields.DeviceInputAvailable;

		/// <summary>
		/// Each freed slot takes the next value, so the earliest freed slot has the smallest
		/// DisableOrder.
		/// </summary>
		protected int disableOrder = 1;

		private bool _isHaveFocus;

		public ADeviceManager()
		{
			AddStart(StartThis);
			AddEnable(EnableThis);
		}

		protected virtual void StartThis()
		{
			_isHaveFocus = Application.isFocused;
			Load();
		}

		protected void EnableThis()
		{
			_isHaveFocus = Application.isFocused;
		}

		protected void OnApplicationFocus(bool hasFocus)
		{
			_isHaveFocus = hasFocus;
		}

		public void Refresh(List<ICustomDevice> devices)
		{
			try
			{
				//Удалить отключившиеся

				playerDevices.ForEach(dev =>
				{
					// Matching is by Location, not Id, so a device that reappears at the same
					// Location keeps its slot.
					if (devices.All(id => id.Location != dev.Location ))
					{
						dev.DeviceId = -1;
						dev.Location = "";
						dev.DisableOrder = disableOrder++;
						dev.Device = null;
					}
				});


				//Обновить существующие

				playerDevices
						.Where(ud => ud.Location != "")
						.ForEach(ud =>
							{
								ICustomDevice device = devices.Find(d => d.Location == ud.Location);
								if (device != null)
								{
									ud.DeviceId = device.Id;
									ud.Name = device.Name;
									ud.Device = new CustomDevice()
									{
										  Name = device.Name, Location = device.Location
									};
								}
							}
						);

				//Обновить новые
				var newDevices = devices.Where(id => playerDevices.All(ud => ud.Location != id.Location)).ToList();
				// Freed slots are queued by DisableOrder; with values 3 and 5, the first new
				// device takes the slot holding 3.
				Queue<APlayerDevice> renderedPlayers = new Queue<APlayerDevice>(
																				playerDevices.Where(ud => ud.Location == "").OrderBy(ud => ud.DisableOrder)
																			   );

				foreach (ICustomDevice device in newDevices)
				{
					if (renderedPlayers.Count > 0)
					{
						APlayerDevice dev = renderedPlayers.Dequeue();
						dev.Location = device.Location;
						dev.DeviceId = device.Id;
						dev.Name = device.Name;
						dev.Device = new CustomDevice()
						{
							  Name = dev.Name, Location = dev.Location
						};
						// Zero marks the slot as occupied again.
						dev.DisableOrder = 0;
					}
					else
					{
						playerDevices.Add(
										  new APlayerDevice()
										  {
												Location = device.Location,
												DeviceId = device.Id,
												Name = device.Name,
												Device = new CustomDevice()
												{
													  Name = device.Name, Location = device.Location
												}
										  }
										 );
					}
				}

				// Slots past the eighth are cut from the end, so the last-added devices lose their
				// slot and get a null PlayerDevice below.
				if (playerDevices.Count > 8)
				{
					playerDevices = playerDevices.Take(8).ToList();
				}

				foreach (var device in newDevices)
				{
					device.PlayerDevice =
							playerDevices.FirstOrDefault(player => player.Location == device.Location);
				}

				// PlayerIndex follows list position, so a freed slot keeps its number and a device
				// that takes it over inherits that number.
				UpdatePlayerIndex();

				Save();
			}
			catch (Exception e)
			{
				_log.Error("UpdateDevice Exception:" + e.Message + "\n" + e.StackTrace);
			}

			// This runs even after a caught exception, so listeners get the list in whatever state
			// it reached.
			Settings.GlobalModel.SilentSet("PlayersDevices", playerDevices);
			Settings.GlobalModel.Refresh("PlayersDevices");
			playerDevices.ForEach(dev => { Settings.Invoke("OnDeviceUpdated", dev.PlayerIndex, dev); });
		}

		private void UpdatePlayerIndex()
		{
			for (int i = 0; i < playerDevices.Count; i++)
			{
				playerDevices[i].PlayerIndex = i + 1;
			}
		}

		public APlayerDevice FindPlayer(long id)
		{
			// A freed slot holds -1, so searching for -1 can return one.
			var player = playerDevices.Find(dev => dev.DeviceId == id);
			return player;
		}

		public void  Load()
		{
			// The path is built only when none is set; Save reuses it.
			if (String.IsNullOrEmpty(DevicesPath))
			{
				DevicesPath = DataSaver.CombineEndPoint(Cfg.PathInfoFolder, DeviceFileName);
			}

			_log.Debug($"Load collection from {DevicesPath}");
			if (DataSaver.IsExists(DevicesPath))
			{
				// If the file is absent the current list is kept, and a null load becomes an empty
				// list.
				playerDevices = DataSaver.Load<List<APlayerDevice>>(DevicesPath, false) ?? new List<APlayerDevice>();
			}

			LoadDeviceComplete();
		}

		public virtual void LoadDeviceComplete()
		{
			
		}

		public void Save()
		{
			// An empty list is never written, so the saved file and PlayersCount keep their
			// previous values.
			if (playerDevices.Count == 0)
			{
				return;
			}
			Settings.Model.Set("PlayersCount", playerDevices.Count);
			DataSaver.Save(playerDevices ?? new List<APlayerDevice>(), DevicesPath, false);
		}

		public virtual void OnDeviceEvent(APlayerDevice device, ECustomInputCode btn, bool down)
		{
			if (down)
			{
				device.Down(btn);
			}
			else
			{
				device.Up(btn);
			}
		}
	}
}
