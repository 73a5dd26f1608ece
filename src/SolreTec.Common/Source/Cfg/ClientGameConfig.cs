/*
 * Holds the client's launcher and update settings. Changing the game type publishes it to
 * GlobalModel as "CurrentSelectedGame", and the staged update URL falls back to the main one while
 * unset.
 */
using System.IO;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Core.Utils;
using org.ElvoMex.Tools.Internal;
using org.ElvoMex.Tools.Internal.Misc;
using UnityEngine;

namespace SolreTec
{
	public class ClientGameConfig
	{
		private string _updateUrlStage;
		private EGameType _gameType;
		
		public EGameType GameType
		{
			get => _gameType;
			set
			{
				if (_gameType == value) return;
				_gameType = value;
				GlobalModel.Set("CurrentSelectedGame", _gameType);
			}
		}
		
		public string LauncherName { get; set; }

		public string LastLogPostfix { get; set; }

		public string UpdateUrl { get; set; }
		
		public string FolderForUniqueData { get; set; }
		
		public string UpdateUrlStage
		{
			get => _updateUrlStage ?? UpdateUrl;
			set => _updateUrlStage = value;
		}
		
		public string GetPathInfoFolderUnique()
		{
			// With no subfolder configured, the persistent data path is used directly. Otherwise
			// the subfolder under it is created if missing.
			if (string.IsNullOrEmpty(FolderForUniqueData)) return Application.persistentDataPath;
			
			var pathInfoLogs = DataSaver.CombineEndPoint(Application.persistentDataPath, FolderForUniqueData);
			if (!DataSaver.IsExistsDirectory(pathInfoLogs))
			{
				DataSaver.CreateDirectory(pathInfoLogs);
			}
			
			return pathInfoLogs;
		}
	}
}
