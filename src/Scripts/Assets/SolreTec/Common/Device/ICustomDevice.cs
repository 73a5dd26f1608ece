/*
 * An input device's id, name and location, with the player device bound to it.
 */
namespace SolreTec.Common.Device
{
	public interface ICustomDevice
	{
		long Id { get; }

		string Name { get; }

		string Location { get; }

		APlayerDevice PlayerDevice { get; set; }
	}
}
