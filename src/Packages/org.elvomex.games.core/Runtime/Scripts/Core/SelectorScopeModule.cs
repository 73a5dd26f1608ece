/*
 * Maps a Scope to a model in Settings: Global gives GlobalModel and Local gives Model, while
 * GetFsm returns Settings.Fsm for either scope.
 */
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using UnityEngine;

namespace org.ElvoMex.Core
{
    public class SelectorScopeModule
    {
        public Transform TransformCached { get; set; }

        public DynamicModel GetModel(Scope scope) => scope == Scope.Global ? Settings.GlobalModel : Settings.Model;

        public FSM GetFsm(Scope scope) => Settings.Fsm;
    }
}
