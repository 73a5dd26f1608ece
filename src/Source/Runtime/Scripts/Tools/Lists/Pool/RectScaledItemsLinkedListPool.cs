/*
 * Matches pooled linked items to new data by identity rather than by position. Active items that
 * EqualsItem an entry are reused and moved to that entry's slot. Other entries take an inactive
 * pool item or a newly created one, and these scale in on the open curve. Items that match no
 * entry get default data and shrink on the close curve, then are deactivated once that path ends.
 */
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace org.ElvoMex.Tools.Lists
{
    public abstract class RectScaledItemsLinkedListPool<T, TK> : RectItemsLinkedListPool<T, TK> where T : IPoolableLinkedItem<TK>
    {
        [Header("Panels Scale Options")]
        [SerializeField] private Vector3 _panelStartScale = Vector3.zero;
        [SerializeField] private Vector3 _panelEndScale = Vector3.one;
        [Space(5), SerializeField] private AnimationCurve _panelOpenScaleCurve;
        [SerializeField] private float _panelOpenScaleTime = 0.25f;
        [Space(5), SerializeField] private AnimationCurve _panelCloseScaleCurve;
        [SerializeField] private float _panelCloseScaleTime = 0.25f;
        
        private readonly List<T> _activeUIList = new();

        public override void RefreshList(List<TK> itemsData)
        {
            CountDataToSetObj = itemsData.Count;
            _activeUIList.Clear();
            // Only items active before this refresh count as candidates for reuse by identity.
            _activeUIList.AddRange(GetListUI.Where(l=>l.GameObject.activeSelf));
            // Clearing every Linked flag lets the sweep after the loop find the items no entry
            // claimed.
            GetListUI.ForEach(l => l.Linked = false);

            for (int index = 0; index < itemsData.Count; index++)
            {
                T item = _activeUIList.FirstOrDefault(item => item.EqualsItem(itemsData[index]));
                bool created = false;

                if (item == null)
                {
                    T itemObj = GetListUI.FirstOrDefault(ui => !ui.GameObject.activeSelf);
                    // The item chosen here is activated at the end of this iteration, so a later
                    // entry cannot take the same inactive item.
                    item = itemObj != null ? itemObj : CreateItemUI();
                    // This is set for reused inactive items too, so they also get the open
                    // animation and MoveTo is called with created true.
                    created = true;
                }

                item.Data = itemsData[index];
                item.Linked = true;
                
                item.Moveable.MoveTo(GetPosItem(index), created, index);
                SetInfo(item, itemsData[index], index);
                SetActiveObject(item, true, created);
            }

            GetListUI.ForEach(delegate(T item)
            {
                if (!item.Linked)
                {
                    item.Data = GetDefaultNullData();
                    SetActiveObject(item, false);
                }
            });
        }
        
        /// <summary>
        /// Callers that pass no created flag get no open animation when showing an item, but the
        /// close animation still plays when hiding one.
        /// </summary>
        protected override void SetActiveObject(T obj, bool active) => SetActiveObject(obj, active, false);
        
        protected void SetActiveObject(T obj, bool active, bool created)
        {
            Transform objectTransform = obj.GameObject.transform;

            if (active)
            {
                obj.GameObject.SetActive(active);

                if (created)
                {
                    // The item starts at the start scale; with the defaults it grows from zero to
                    // one over 0.25 seconds.
                    objectTransform.localScale = _panelStartScale;
                    EasingPath.EasingLinear(CreateNewPath(false), _panelOpenScaleTime, 0, 1, progress =>
                    {
                        float scale = _panelOpenScaleCurve.Evaluate(progress);
                        // LerpUnclamped lets curve values above 1 overshoot the end scale.
                        objectTransform.localScale = Vector3.LerpUnclamped(_panelStartScale, _panelEndScale, scale);
                    });
                }
            }
            else
                EasingPath.EasingLinear(CreateNewPath(false), _panelCloseScaleTime, 0, 1, progress =>
                {
                    float scale = _panelCloseScaleCurve.Evaluate(progress);
                    // A curve value of 0 gives the start scale and 1 gives the end scale, so a
                    // curve falling from 1 to 0 shrinks the panel.
                    objectTransform.localScale = Vector3.LerpUnclamped(_panelStartScale, _panelEndScale, scale);
                }).Action(() => obj.GameObject.SetActive(active));
        }

    }
}
