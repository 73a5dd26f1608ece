/*
 * Runs a stored action only for values inside a closed range.
 */
using System;

namespace org.ElvoMex.Tools.Actions {
    public class BorderedAction {
        private Action _action;
        private float _borderMin;
        private float _borderMax;

        public BorderedAction(Action action, float borderMin, float borderMax) {
            _action = action;
            _borderMin = borderMin;
            _borderMax = borderMax;
        }

        /// <summary>
        /// Borders are inclusive: with borders 0 and 1, value 1 runs the action and 1.01 does not,
        /// and the return says whether it ran.
        /// </summary>
        public bool ApplyValue(float value) {
            if (value >= _borderMin && value <= _borderMax) {
                _action.Invoke();
                return true;
            }
            return false;
        }
    }
}
