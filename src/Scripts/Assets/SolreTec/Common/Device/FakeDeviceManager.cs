using System.Collections.Generic;
using System.Linq;

namespace SolreTec.Common.Device
{
	// Test devices without player hardware: always all connected, their buttons on the keyboard.
	// Five of them, the fewest seats of a game (the fruit slot's), so that the lobby offers every game.
	public class FakeDeviceManager : KeyboardDeviceManager
	{
		private const int Count = 5;

		protected override string DeviceName => "Fake";

		protected override List<ICustomDevice> GetDevices() => base.GetDevices().Take(Count).ToList();
	}
}
