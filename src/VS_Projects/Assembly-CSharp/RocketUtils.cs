/*
 * Helpers for the rocket game: random vectors, a multiplier that grows with the square of a time
 * gap, and building RoundBetInfo rows from bets. CreatePlayerBot turns the local device's bet into
 * a row with localized naming, while BotToRocketBetInfo names other players through
 * CreateOtherPlayerName. SortBotsByWinState then orders rows by their Time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core.Utils;
using SolreTec.Common;
using SolreTec.Common.Internal.Middleware;
using UnityEngine;

namespace org.ElvoMex.Core.Games.Common
{
    public static class RocketUtils
    {
        public static Vector3 RandomVector(Vector3 min, Vector3 max)
        {
            return new Vector3(UnityEngine.Random.Range(min.x, max.x), UnityEngine.Random.Range(min.y, max.y), UnityEngine.Random.Range(min.z, max.z));
        }
        public static Vector3 RandomVectorRate(Vector3 dir, Vector2 randomRates, bool invert = false)
        {
            return dir * UnityEngine.Random.Range(randomRates.x, randomRates.y) * (invert ? -1f : 1f);
        }
        public static Vector3 GetVector3FromNum(float num)
        {
            return new Vector3(num, num, num);
        }
        /// <summary>
        /// Divides the time gap by 10,000,000 and squares it, so the sign of the gap does not
        /// matter. Example: a gap of 20,000,000 with multiAccel 0.05 gives flyTime 2 and 100 +
        /// 0.05*4*100/2 = 110. A multiAccel below 0.0001, including a negative one, is reset to
        /// 0.05, and the ulong cast drops the fraction.
        /// </summary>
        public static ulong InterpolateKF(long startTimeUTC, long cTimeUTC, double multiAccel = 0.05)
        {
            if (multiAccel < 0.0001)
            {
                multiAccel = 0.05;
            }

            float flyTime = (startTimeUTC - cTimeUTC) / 10000000f;
            return (ulong)(100 + multiAccel * flyTime * flyTime * 100 / 2);
        }

        public static RoundBetInfo CreatePlayerBot(this MwBet bet)
        {
            var info = new RoundBetInfo();
            info.Name = org.ElvoMex.Core.Translation.Text.Get("app.game.player_num", bet.Place);
            info.Bet = bet.Bet;
            info.Win = bet.Win;
            // Time is Time.time in whole milliseconds.
            info.Time = (long)(Time.time * 1000);
            info.IsPlayer = true;
            info.IsCurrentDevice = true;
            info.Place = bet.Place;
            return info;
        }

        /// <summary>
        /// Despite the name, orders only by Time ascending (stable, so ties keep input order) into
        /// a new list. Null or empty input yields a new empty list.
        /// </summary>
        public static List<RoundBetInfo> SortBotsByWinState(this List<RoundBetInfo> bots)
        {
            if (bots == null || bots.Count == 0)
                return new List<RoundBetInfo>();
            return bots.OrderBy(delegate (RoundBetInfo bot)
            {
                return bot.Time;
            }).ToList<RoundBetInfo>();
        }

        /// <summary>
        /// Bots ignore playerName and take the localized generic name, as does an empty name. The
        /// id always follows a dash, and "#place" is added only when place &gt; 0: name X, place 3,
        /// id 7 gives "X-7#3", and place 0 gives "X-7".
        /// </summary>
        public static string CreateOtherPlayerName(string playerName, int place, bool isBot, ulong id)
        {
            var name = isBot ? null : playerName;
            if (string.IsNullOrEmpty(name))
                name = org.ElvoMex.Core.Translation.Text.Get("app.game.other_player_num");
            name += string.Format("-{0}", id);

            if (place > 0)
            {
                name += string.Format("#{0}", place);
            }
            return name;
        }
        public static RoundBetInfo BotToRocketBetInfo(this MwRoundBet bot, string name)
        {
            return new RoundBetInfo
            {
                Name = CreateOtherPlayerName(name, bot.Place, !bot.IsPlayer, bot.DeviceId),
                Win = bot.Win,
                Bet = bot.Bet,
                IsCurrentDevice = false,
                IsPlayer = bot.IsPlayer,
                Time = bot.WinTime > 0 ? bot.WinTime : bot.CreatedTime,
                IsMobile = (bot.ClientId == ZalmeNo.Internal.Proto.Stellar.PClient.Mobile),
            };
        }
    }
}
