/*
 * Shows the TopWins model list as pooled plates and keeps it fresh. It redraws when TopWins
 * changes and, while the list is non-empty, again every 60 seconds through a Path wait that
 * schedules itself. While the object is enabled, a coroutine runs glow waves over the visible
 * plates.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Lists;
using SolreTec.Common.Internal.Middleware;
using UnityEngine;

namespace SolreTec.Plinko.Views.TopWins
{
    public class TopWinPlatesList : RectScaledItemsLinkedListPool<TopWinPlate, MwPlinkoTopWinData>
    {
        private const float REFRESH_PANEL_TIME = 60f;

        [Header("Glow Options")]
        [SerializeField]
        private float _glowDelay = 0.3f;

        [SerializeField]
        private float _glowBetweenWaveBack = 0.3f;

        [SerializeField]
        private float _glowPause = 1f;

        public TopWinPlatesList()
        {
            AddEnable(OnEnableThis);
            AddDisable(OnDisableThis);
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();

            AutoBind(Constants.OnChanged("TopWins"), UpdateList);

            UpdateList();
        }

        /// <summary>
        /// Stops Path first so the pending refresh is dropped before this call schedules a new
        /// 60-second wait.
        /// </summary>
        protected void UpdateList()
        {
            List<MwPlinkoTopWinData> list = Model.Get("TopWins", (List<MwPlinkoTopWinData>)null);

            Path.StopPath();

            // An empty list hides the panel and schedules no further refresh, so only a later
            // TopWins change can show it again.
            if (list == null || list.Count == 0)
            {
                Hide();
                return;
            }

            Show();

            RefreshList(list);

            Path.Wait(REFRESH_PANEL_TIME).Action(UpdateList);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Hide deactivates the object, which stops the glow through OnDisableThis. The glow starts
        /// again on the next enable.
        /// </summary>
        private void OnEnableThis()
        {
            StartCoroutine(AnimGlow());
        }

        private void OnDisableThis()
        {
            StopAllCoroutines();
        }

        /// <summary>
        /// Runs an endless loop. It plays each active plate's glow in list order with _glowDelay
        /// between plates, then waits _glowBetweenWaveBack. If more than one plate is active, it
        /// plays them again in reverse, then waits _glowPause. With 3 active plates and the default
        /// timings, plates 0, 1 and 2 glow 0.3 s apart, then after 0.3 s plates 2, 1 and 0 glow,
        /// then it pauses 1 s. Inactive plates are skipped without any wait.
        /// </summary>
        private IEnumerator AnimGlow()
        {
            while (true)
            {
                List<TopWinPlate> itemsList = GetListUI;

                for (int i = 0; i < itemsList.Count; i++)
                {
                    if (itemsList[i].GameObject.activeSelf)
                    {
                        if (itemsList[i].GlowAnim != null)
                        {
                            itemsList[i].GlowAnim.Play();
                        }

                        yield return new WaitForSeconds(_glowDelay);
                    }
                }

                yield return new WaitForSeconds(_glowBetweenWaveBack);

                if (itemsList.Count(obj => obj.GameObject.activeSelf) > 1)
                {
                    for (int i = itemsList.Count - 1; i >= 0; i--)
                    {
                        if (itemsList[i].GameObject.activeSelf)
                        {
                            if (itemsList[i].GlowAnim != null)
                            {
                                itemsList[i].GlowAnim.Play();
                            }

                            yield return new WaitForSeconds(_glowDelay);
                        }
                    }
                }

                yield return new WaitForSeconds(_glowPause);
            }
        }
    }
}
