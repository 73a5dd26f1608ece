/*
 * One player's entry in the min-bet panel: Id picks the icon and Enable shows it.
 */
namespace SolreTec.GameComponents.Jp
{
    public class MinBetPlayerData
    {
        public int Id;
        public bool Enable;
    }
}
