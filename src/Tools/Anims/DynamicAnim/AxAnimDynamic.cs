/*
 * Abstract base for animations whose duration and delay are passed per call, which can also set a
 * value directly; Reset does nothing by default.
 */
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Anims.AnimCore;

namespace org.ElvoMex.Tools.Anims.DynamicAnim {
    public abstract class AxAnimDynamic : AxBaseAnim, IAnimDynamic {
        public abstract void Play(float time, float delay);
        public abstract void Stop(float time, float delay);
        public abstract void SetValue(float value);
        public virtual void Reset() { }
    }
}
