/*
 * Holds one value at a time between the controller and the labels. SetData stores a value, and the
 * next GetData takes it and leaves -1, so only one label shows each value. RequestCount counts the
 * takes since the last non-positive SetData.
 */
using org.ElvoMex.Core;
using UnityEngine;


namespace RocketGame.KfLine
{
    public class KfLineDataHolder
    {
        public int LastValue      { get; private set; } = 0;
        public int RequestCount   { get; private set; } = 0;

        private int _holdValue = 0;
        
        public void SetData(int data)
        {
            if (_holdValue > 0)
            {
                Log.Debug($"KfLine hold > 0 = {data}");
            }
            
            _holdValue = data;
            LastValue = _holdValue;

            if (data <= 0)
            {
                RequestCount = 0;
            }
        }
        
        public int GetData()
        {
            RequestCount++;
            
            int holdValue = _holdValue;
            _holdValue = -1;
            return holdValue;
        }
    }
}
