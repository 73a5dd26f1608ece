namespace SolreTec.GameComponents.Jp
{
    // Off until the first jackpot data arrives.
    public enum EJackpotItemState
    {
        Off,
        Ready,
        Win
    }
}
