/*
 * Keeps balance offsets keyed by place and then by type, and publishes their grand total to one
 * field of a dynamic model. Entries are created on first access, and every mutating call rewrites
 * the total. The silent flag chooses SilentSet over Set.
 */
using System.Collections.Generic;
using System.Linq;

using org.ElvoMex.Core.Model;

namespace SolreTec.Common.GameComponents.BalanceOffsetLogic
{
    public class BalanceOffsetStorage
    {
        private DynamicModel _model;
        private string _field;
        /// <summary>
        /// The outer key is place and the inner key is type, while the public methods take type
        /// before place.
        /// </summary>
        private Dictionary<int, Dictionary<int, BalanceOffsetItem>> _dictionary = new Dictionary<int, Dictionary<int, BalanceOffsetItem>>();

        public BalanceOffsetStorage(DynamicModel model, string fieldBalanceOffset)
        {
            _model = model;
            _field = fieldBalanceOffset;
        }

        public void ChangeBalanceOffset(int type, long value, int place, bool silentSet = false)
        {
            CheckContainsType(type, place);
            _dictionary[place][type].ChangeBalance(value);
            UpdateBalanceOffsetModel(silentSet);
        }

        public void SetBalanceOffset(int type, long value, int place, bool silentSet = false)
        {
            CheckContainsType(type, place);
            _dictionary[place][type].SetBalance(value);
            UpdateBalanceOffsetModel(silentSet);
        }

        public void Reset(int type, int place)
        {
            CheckContainsType(type, place);
            _dictionary[place][type].Reset();
            // Reset and ResetPlace always publish with Set, never silently.
            UpdateBalanceOffsetModel();
        }

        public void ResetPlace(int place)
        {
            // An unknown place gets an empty entry and nothing is reset, but the total is still
            // published.
            CheckContainsPlace(place);
            foreach (var item in _dictionary[place])
            {
                item.Value.Reset();
            }
            UpdateBalanceOffsetModel();
        }

        public long GetBalanceOffset(int type, int place)
        {
            // Reading an unknown pair creates a zero item and returns 0 without updating the
            // model.
            CheckContainsType(type, place);
            return _dictionary[place][type].BalanceOffset;
        }

        private void UpdateBalanceOffsetModel(bool silentSet = false)
        {
            // Example: place 1 type 0 at 50 and place 2 type 3 at -20 publish 30. Enumerable.Sum
            // over long throws OverflowException if the total leaves the long range.
            var sum = _dictionary.Sum(place => place.Value.Sum(type => type.Value.BalanceOffset));
            if (silentSet)
            {
                _model.SilentSet(_field, sum);
            }
            else
            {
                _model.Set(_field, sum);
            }
        }

        private void CheckContainsPlace(int place)
        {
            if (!_dictionary.ContainsKey(place))
            {
                _dictionary.Add(place, new Dictionary<int, BalanceOffsetItem>());
            }
        }

        private void CheckContainsType(int type, int place)
        {
            CheckContainsPlace(place);
            if (!_dictionary[place].ContainsKey(type))
            {
                _dictionary[place].Add(type, new BalanceOffsetItem());
            }
        }
    }
}
