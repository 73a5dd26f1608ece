/*
 * Service-level helpers shared by game scenes. They register the update, blocked, language-reload
 * and disconnect states on a state machine, and choose which service state a reload should enter
 * from global flags. They also build per-player event and field names and map the selected game
 * type to a protocol client id. Finally, they copy middleware game info into a model and raise
 * "OnFormatRefresh" once the new value format is stored.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Path;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal.Misc;
using org.ElvoMex.Tools.SceneModule;
using org.ElvoMex.Tools.SceneModule.ConcreteModules.FSM;
using SolreTec.Common.InputSystem;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Proto.Provider;
using SolreTec.Common.SystemSrc;
using SolreTec.Common.SystemSrc.States;
using ZalmeNo.Internal.Proto.Stellar;
using UniRx;
using UnityEngine;
using PClient = ZalmeNo.Internal.Proto.Stellar.PClient;

namespace SolreTec
{
    public static class CommonUtils
    {
        public static void AddServiceStates(this FSM fsm, DynamicModel model, IGameClient client)
        {
            fsm.Add(new SUpdate(), "");
            fsm.Add(new SGameBlocked(), "");
            fsm.Add(new SLangUpdateReload(), "");
            fsm.Add(new SDisconnect(model, client), "");
        }
        
        public static string GetReloadStateName()
        {
            // Flags are checked in priority order: any block flag wins over a finished client
            // update, which wins over a pending language reload. Null means no service state is
            // needed.
            if (GlobalModel.GetBool("MobileClientDisable", false)) return "GameBlocked";
            if (GlobalModel.GetBool("Maintenance", false)) return "GameBlocked";
            if (GlobalModel.GetBool("BlockDevice", false)) return "GameBlocked";
            if (GlobalModel.GetBool("ClientUpdateIsComplete", false)) return "Update";
            if (Settings.Model.GetBool("NeedLangUpdate")) return "LangUpdateReload";
            
            return null;
        }

        public static string GetReturnSceneAndClear(string defaultScene)
        {
            // The stored scene is read and then reset, so each stored return target is used once.
            // The default applies when none was stored.
            var returnScene = GlobalModel.GetString("ReturnGameScene", defaultScene);
            GlobalModel.Set("ReturnGameScene");
            return returnScene;
        }

        public static string Event(int index, string nameEvent)
        {
            // Event names follow "OnP{index}{name}" and field names follow "P{index}{field}". For
            // example, Event(2, "Win") gives "OnP2Win" and Field(2, "Bet") gives "P2Bet".
            return $"OnP{index}{nameEvent}";
        }
        
        public static string Field(int index, string field)
        {
            return $"P{index}{field}";
        }

        public static bool BalanceOffsetMode => GlobalModel.GetBool("BalanceOffsetMode");
        
        public static bool SinglePlayerMode => GlobalModelFields.Web.SinglePlayerMode;
        
        public static string EventBalance(int index, string field)
        {
            // In single-player mode every index collapses to player 1, so EventBalance(3, "Win")
            // still gives "OnP1Win".
            if (!SinglePlayerMode) return Event(index, field);
            return Event(1, field);
        }
        
        public static string FieldBalance(int index, string field)
        {
            if (!SinglePlayerMode) return Field(index, field);
            return Field(1, field);
        }
        
        public static PClient GetClientId()
        {
            // A missing config falls back to Rocket.
            var type = GlobalModelFields.ClientCfg.ClientGameConfig?.GameType ?? EGameType.Rocket;

            // For the lobby, the game currently open in the games service decides the id. With no
            // game open, Lobby reaches the default arm and yields PClient.Unknown.
            if (type == EGameType.Lobby)
            {
                if (GlobalModelFields.Services.GamesService.CurrentGame != null) type = GlobalModelFields.Services.GamesService.CurrentGame.GameInfo.GameType;
            }
            
            return type switch
            {
                EGameType.Unknown => PClient.Unknown,
                EGameType.Rocket => PClient.Pilot,
                EGameType.FruitsSlot => PClient.FruitSlots,
                EGameType.MiniApps => PClient.MiniGames,
                EGameType.Mobile => PClient.Mobile,
                EGameType.Football => PClient.Football,
                EGameType.BlackJack => PClient.Blackjack,
                EGameType.Pig => PClient.Piggy,
                _ => PClient.Unknown
            };
        }

        public static void ApplyInfo(this DynamicModel model, MwGameInfo info)
        {
            Log.Debug($"<color=yellow>Info</color> {info}");
            model.Set("BetDefault", info.DefaultBet);
            // A null or empty bet list is replaced with a single bet of 1000.
            model.Set("BetArray", info.AvailableBets?.Length > 0 ? info.AvailableBets : new [] { 1000 });
            model.Set("ValueFormat", info.ValueFormat);
            model.Set("Messages", info.Messages);

            // Spaces are stripped before the comparison, so a URL that differs only by spaces is
            // not treated as new and is not written again.
            if (info.LogoUrl != null) info.LogoUrl = info.LogoUrl.Replace(" ", "");
            if (model.GetString("LogoUrl") != info.LogoUrl)
            {
                if(!string.IsNullOrEmpty(info.LogoUrl)) Log.Info($"<color=blue>Logo new Url</color> Logo:{info.LogoUrl}");
                model.Set("LogoUrl", info.LogoUrl);
            }
            
            // This event is raised after "ValueFormat" is stored, so listeners that reformat
            // values get the new format.
            Settings.Invoke("OnFormatRefresh");
        }
    }
}
