/*
 * Player colour values; only None is defined.
 */
namespace SolreTec.Common.Device
{
	public enum EPlayerColor
	{
		None
	}
}
