/*
 * The game kinds; Unknown is listed first, so it is the default value.
 */
namespace SolreTec
{
	public enum EGameType
	{
		Unknown,
		Rocket,
		FruitsSlot,
		MiniApps,
		Mobile,
		Football,
		BlackJack,
		Pig,
		Lobby
	}
}
