/*
 * Contract for objects that accept a new EPiggyPlayerStateType value through SetState.
 */
namespace SolreTec.Piggy.Base {
    public interface IPiggyPlayerStateSubscriber {
        void SetState(EPiggyPlayerStateType state);
    }
}
