/*
 * Feeds each ping into a SampleWindow of maxCount entries and reads its average and maximum back.
 */
using System;

namespace org.ElvoMex.Tools.Internal
{
    // Round-trip times of the last requests, in milliseconds.
    public class PingHandler
    {
        private readonly SampleWindow _samples;

        public double AveragePing => _samples.Average;
        public int MaxPing => _samples.Max;

        public PingHandler(int maxCount = 100)
        {
            _samples = new SampleWindow(maxCount);
        }

        public void AddPing(TimeSpan ping)
        {
            // Casting to int drops the fraction, so 12.7 ms is stored as 12.
            _samples.Add((int)ping.TotalMilliseconds);
        }

        public void Reset()
        {
            _samples.Reset();
        }
    }
}
