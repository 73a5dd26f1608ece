/*
 * Holds the data for one input device and a link back to the player slot it drives; ToString
 * prints every property.
 */
using org.ElvoMex.Core;

namespace SolreTec.Common.Device
{
	public class CustomDevice : ICustomDevice
	{
		public virtual long Id { get; set; }

		public virtual string Name { get; set; }

		public virtual string Location { get; set; }

		public EDeviceType DeviceType { get; set; }
		
		public virtual APlayerDevice PlayerDevice { get; set; }

		public override string ToString()
		{
			return $"{nameof(Id)}: {Id}, {nameof(Name)}: {Name}, {nameof(Location)}: {Location}, {nameof(DeviceType)}: {DeviceType}, {nameof(PlayerDevice)}: {PlayerDevice}";
		}
	}
}
