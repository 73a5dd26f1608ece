/*
 * Abstract player panel that exposes a player index set by subclasses, takes device updates, and
 * by default ignores border layout settings.
 */
using org.ElvoMex.Core;
using SolreTec.Common.Device;

namespace SolreTec.SingleGameCommon.Players
{
    public abstract class APlayerMainBase : Binder
    {
        public int Index { get; protected set; }

        public abstract void UpdateDeviceData(int index, APlayerDevice device = null);
        public virtual void SetBorderSettings(int all, int current, float areaWidth){}
    }
}
