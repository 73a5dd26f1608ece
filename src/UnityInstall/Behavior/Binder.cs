/*
 * MonoBehaviourTool component that binds delegates to the event manager of the DynamicModel picked
 * by its Scope. Model and Fsm are resolved on every access through SelectorScopeModule, which is
 * given this transform lazily. The constructor registers BindOnStart and UnBindAll with the base
 * start and destroy hooks. Subclasses override BindOnStart and call AutoBind, and each binding is
 * recorded per event name so UnBindAll can undo all of them.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using UnityEngine;

namespace org.ElvoMex.Core
{
    public class Binder : MonoBehaviourTool
    {
        private SelectorScopeModule _selectorScopeModule = new SelectorScopeModule();

        [Tooltip("Model Scope")] [SerializeField]
        private Scope _scope;

        private Dictionary<string, List<Delegate>> _bindings = new Dictionary<string, List<Delegate>>();

        public Binder()
        {
            AddStart(BindOnStart);
            AddDestroy(UnBindAll);
        }

        protected override DynamicModel Model
        {
            get
            {
                // The transform is assigned on first access rather than in the constructor, where
                // Unity's API cannot be used.
                InitSelectorScopeModule();
                // The model is looked up on each access, so UnBindAll works against the model of
                // the Scope set at destroy time.
                return _selectorScopeModule.GetModel(this.Scope);
            }
        }

        protected override FSM Fsm
        {
            get
            {
                InitSelectorScopeModule();
                return _selectorScopeModule.GetFsm(this.Scope);
            }
        }

        public Scope Scope
        {
            get => _scope;
            set => _scope = value;
        }


        private void InitSelectorScopeModule()
        {
            if (_selectorScopeModule.TransformCached == null)
            {
                _selectorScopeModule.TransformCached = base.transform;
            }
        }

        /// <summary>
        /// All overloads funnel into Bind; the typed delegates keep handler signatures checked at
        /// compile time.
        /// </summary>
        protected void AutoBind(string eventName, System.Action method)
        {
            Bind(eventName, method);
        }

        protected void AutoBind<A>(string eventName, DEventMethod<A> method)
        {
            Bind(eventName, method);
        }

        protected void AutoBind<A, B>(string eventName, DEventMethod<A, B> method)
        {
            Bind(eventName, method);
        }

        protected void AutoBind<A, B, C>(string eventName, DEventMethod<A, B, C> method)
        {
            Bind(eventName, method);
        }

        protected void AutoBind<A, B, C, D>(string eventName, DEventMethod<A, B, C, D> method)
        {
            Bind(eventName, method);
        }

        protected void AutoBind<A, B, C, D, E>(string eventName, DEventMethod<A, B, C, D, E> method)
        {
            Bind(eventName, method);
        }

        protected void AutoBind<A, B, C, D, E, F>(string eventName, DEventMethod<A, B, C, D, E, F> method)
        {
            Bind(eventName, method);
        }

        protected virtual void BindOnStart()
        {
        }

        protected void UnBindAll()
        {
            foreach (var binds in _bindings)
            {
                foreach (var method in binds.Value)
                {
                    Model.EventManager.UnBind(binds.Key, method);
                }
            }

            // Clearing the record makes a second UnBindAll call do nothing.
            _bindings.Clear();
        }

        private void Bind<T>(string eventName, T method) where T : Delegate
        {
            if (!_bindings.ContainsKey(eventName))
            {
                _bindings.Add(eventName, new List<Delegate>());
            }

            // Delegate equality stops the same method on the same target from being bound twice
            // for one event: calling AutoBind("Hit", OnHit) twice leaves one binding.
            if (!_bindings[eventName].Contains(method))
            {
                _bindings[eventName].Add(method);
                Model.EventManager.Bind(eventName, method);
            }
        }
    }
}
