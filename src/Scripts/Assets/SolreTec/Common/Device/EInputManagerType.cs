/*
 * Lists the kinds of input manager: mouse, keyboard, both together, or fake.
 */
namespace SolreTec.Common.Device
{
	public enum EInputManagerType
	{
		Mouse,
		Keyboard,
		Multi,
		Fake
	}
}
