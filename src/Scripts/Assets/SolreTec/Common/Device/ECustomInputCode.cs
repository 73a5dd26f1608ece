/*
 * Names the buttons and scroll moves that a player device can report.
 */
namespace SolreTec.Common.Device
{
	public enum ECustomInputCode
	{
		None,
		FirstButton,
		SecondButton,
		DoubleButton,
		BigButton,
		ScrollMoveDown,
		ScrollMoveUp
	}
}
