/*
 * Contract for objects that receive a player state through SetState, together with a bool flag.
 */
namespace SolreTec.Plinko.Base {
    public interface IPlinkoPlayerStateSubscriber {
        void SetState(EPlinkoPlayerStateType state, bool hard);
    }
}
