/*
 * An enum with no named members, so its default value is zero.
 */
namespace SolreTec.Common.Device
{
	public enum EDeviceType
	{
	}
}
