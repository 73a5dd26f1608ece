namespace SolreTec.Common.Device
{
	// Test devices without player hardware: always all connected, their buttons on the keyboard.
	public class FakeDeviceManager : KeyboardDeviceManager
	{
		protected override string DeviceName => "Fake";
	}
}
