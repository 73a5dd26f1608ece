/*
 * Keeps the current referrer id and the history of every referrer id seen, mirrored into the model
 * and saved through DataSaver. SetReferrerId writes the id to all its stores and appends new
 * non-zero ids to the history; HandleReferrerError drops the current id after certain server
 * errors and falls back to the next one from the history.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Internal.Transports;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Middleware;
using UnityEngine;

namespace SolreTec.Common.Utils
{
    public static class ReferrerUtils
    {
        public static long ReferrerId
        {
            get => GlobalModel.GetLong("ReferrerId");
            set => SetReferrerId(value);
        }
        
        public static List<long> ReferrerIds
        {
            // Reads return an empty list when nothing is stored; the setter both updates the model
            // and saves the list.
            get => GlobalModel.GetList<long>("ReferrerAllIds", new List<long>());
            set
            {
                GlobalModel.Set("ReferrerAllIds", value);
                DataSaver.Save(ReferrerIds, "ReferrerAllIds");
            }
        }

        public static void SetReferrerId(long value)
        {
            Model.Set("ReferrerId", value);
            // Zero means no referrer, so the string copies become empty rather than "0", and zero
            // is never added to the history.
            Model.Set("ReferrerIdStr", value == 0 ? "" : value.ToString());
            GlobalModel.Set("ReferrerIdStr", value == 0 ? "" : value.ToString());
            GlobalModelFields.ReferrerId = value;
            DataSaver.Save(value, "ReferrerIdLast");
            var referrerIds = ReferrerIds;
            if (!referrerIds.Contains(value) && value != 0)
            {
                referrerIds.Add(value);
                ReferrerIds = referrerIds;
            }
        }

        public static bool HandleReferrerError(GameTcpException<MwResponseGameStatus> requestError, bool hard = false)
        {
            if (requestError.Message.Contains("record not found") 
                || requestError.Message.Contains("The input value must not exceed 12 digits")
                || hard)
            {
                ReferrerIds.Remove(ReferrerId);
                // FirstOrDefault yields 0 when the history is empty, which SetReferrerId treats as
                // clearing the referrer.
                var first = ReferrerIds.FirstOrDefault();
                ReferrerIds = ReferrerIds;
                SetReferrerId(first);
                Model.EventManager.Invoke(
                    "OnGameEvent", 
                    new MwGameEvent
                    {
                        Type = GameComponents.GameEvent.EGameEventType.ReferrerChanged,
                        Amount = ReferrerId
                    });
                return true;
            }
            
            return false;
        }
    }
}
