/*
 * Switches between a logo animation that includes the name and an icon-only one, based on the
 * Stellar config. It shows icon-only when no config data exists or the config's flag disables the
 * logo name. The state is applied once at start and again on each config change event. One
 * animation is played and the other reset only when the wanted state differs from the current one.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using SolreTec.Common.SystemSrc;
using UnityEngine;

namespace SolreTec.Common.GameComponents.StellarLogo
{
    public class StellarLogo : Binder
    {
        [SerializeField]
        AxAnimBlend _logoWithName;
        [SerializeField]
        AxAnimBlend _logoOnlyIcon;

        /// <summary>
        /// Holds the current state and is serialized, so the scene sets what counts as showing at
        /// start; if it already matches the config, the start applies nothing.
        /// </summary>
        [SerializeField]
        bool _activeLogoWithoutName;

        public StellarLogo()
        {
            AddStart(StartThis);
        }

        void StartThis()
        {
            AutoBind("OnStellarConfigDataChanged", OnStellarConfigDataChanged);
            OnStellarConfigDataChanged();
        }

        void OnStellarConfigDataChanged()
        {
            ApplyLogo(NeedLogoWithoutName());
        }

        void ApplyLogo(bool logoWithoutName)
        {
            if(logoWithoutName != _activeLogoWithoutName)
            {
                _activeLogoWithoutName = logoWithoutName;
                if(_activeLogoWithoutName)
                {
                    _logoWithName.ResetThis();
                    _logoOnlyIcon.Play();
                }
                else
                {
                    _logoWithName.Play();
                    _logoOnlyIcon.ResetThis();
                }
            }
        }

        /// <summary>
        /// True - only icon
        /// false - with logo name
        /// </summary>
        bool NeedLogoWithoutName()
        {
            return StellarConfig.Instance.StellarConfigData == null || StellarConfig.Instance.StellarConfigData.DisableLogoFlag;
        }
    }
}
