/*
 * A mutable value type holding one bet record's fields, tagged by ELastBetDataType. Because it is
 * a struct, each assignment copies it, so changing a copy leaves the original unchanged.
 */
using System;

namespace SolreTec.Plinko.Data {
    public struct LastBetStatisticalData {
        public Guid Guid;
        public DateTime Time;
        public ELastBetDataType Type;
        public long Bet;
        public bool OnEnd;
        public long PayKf;

        public long Profit;
    }

    public enum ELastBetDataType {
        BET,
        JP,
        GLOBAL_JP,
        FINAL
    }
}
