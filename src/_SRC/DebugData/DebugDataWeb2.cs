/*
 * Drives a debug launch screen that fills dropdowns from StreamingAssets text files and then
 * starts the game scene with the chosen session settings. Start applies command-line flags, wires
 * the dropdowns and calls Load. LoadAll fills the API path list and lists billing files, then
 * starts loading the selected billing, whose parsed rows go into _currentBillingRows and the token
 * dropdown in the same order, so a token option index is a row index. Apply copies the selected
 * token, billing, API path, currency and multi-balance flag into the token service and global
 * model before switching scenes.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using SolreTec.Common;
using TMPro;

using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace SolreTec.RocketGameWL._SRC.DebugData
{
    public class DebugDataWeb2 : MonoBehaviour
    {
        [Header("UI")]
        [SerializeField] private TMP_Dropdown _tokensDropdown;
        [SerializeField] private TMP_Dropdown _billingsDropdown;
        [SerializeField] private TMP_Dropdown _apiPathDropdown;
        [SerializeField] private TMP_Text _infoText;
        [SerializeField] private TMP_Text _baseUrlText;
        [SerializeField] private Button _applyButton;

        /// <summary>
        /// Snapshot of what Apply hands to the game; a new one is built on each Apply and not kept
        /// afterwards.
        /// </summary>
        [Serializable]
        public struct DebugSelection
        {
            public string token;
            public string billing;
            public string apiPath;
            public string currency;
            public bool isMultiHands;
        }

        // StreamingAssets: /StreamingAssets/...
        private string _apiPathFile = "DebugConfig/api_path.txt";
        /// <summary>
        /// Folder under StreamingAssets whose top-level .txt files are the billing choices; a file
        /// name minus its extension becomes the billing name.
        /// </summary>
        private string _billingsFolder = "DebugBillings";

        // Один билинг-файл = список строк токенов
        private readonly List<BillingRow> _currentBillingRows = new List<BillingRow>();

        private void Start()
        {
            CommandLineArgs.RepackCommandArgs();
            string baseUrl = CommandLineArgs.GetFlagString("base_url");
            Log.Debug("flag baseUrl=" + baseUrl);

            // A base_url flag overrides the address of the first connection for the current URL
            // type, otherwise a fixed local default is used; the label then shows whichever
            // address was set.
            Cfg.AvailableConnectionsWeb[Cfg.CurrentUrlType][0].Address = string.IsNullOrEmpty(baseUrl) ? "http://localhost:8076/" : baseUrl;
            _baseUrlText.text = Cfg.AvailableConnectionsWeb[Cfg.CurrentUrlType][0].Address;
            GlobalModelFields.Audio.MuteAllSound = CommandLineArgs.GetFlagBool("mute_sounds");
            GlobalModelFields.Windows.LoadingWindow = false;

            if (_applyButton)
                _applyButton.onClick?.AddListener(Apply);

            // Changing billing reloads the token list, while changing token or API path only
            // refreshes the info text.
            if (_billingsDropdown)
                _billingsDropdown.onValueChanged.AddListener(_ => OnBillingChanged());

            if (_tokensDropdown)
                _tokensDropdown.onValueChanged.AddListener(_ => OnTokenRowChanged());

            if (_apiPathDropdown)
                _apiPathDropdown.onValueChanged.AddListener(_ => OnTokenRowChanged());

            Load();
        }

        private void OnDestroy()
        {
            if (_applyButton)
                _applyButton.onClick?.RemoveListener(Apply);

            if (_billingsDropdown)
                _billingsDropdown.onValueChanged.RemoveAllListeners();

            if (_tokensDropdown)
                _tokensDropdown.onValueChanged.RemoveAllListeners();

            if (_apiPathDropdown)
                _apiPathDropdown.onValueChanged.RemoveAllListeners();
        }

        public void Load()
        {
            // Apply stays disabled until LoadAll has filled the API path and billing lists.
            if (_applyButton)
                _applyButton.interactable = false;

            StartCoroutine(LoadAll());
        }

        public void Apply()
        {
            // The billing dropdown holds file names, so the extension is stripped to get the
            // billing name.
            string selectedBillingName = Path.GetFileNameWithoutExtension(GetSelected(_billingsDropdown));
            // With no rows loaded this is the default row: null token and currency, multi off.
            var row = GetSelectedRow();
            var debugSelection = new DebugSelection
            {
                token = row.token,
                billing = selectedBillingName,
                apiPath = GetSelected(_apiPathDropdown),
                currency = row.currency,
                isMultiHands = row.isMulti
            };
            Debug.Log($"DebugSelection: billing={debugSelection.billing}; apiPath={debugSelection.apiPath}; currency={debugSelection.currency}; isMultiHands={debugSelection.isMultiHands}");

            // The token has to be set first, because LoadGameScene reads it back from the token
            // service to derive the device key.
            GlobalModelFields.Services.TokenService.HardSetToken(debugSelection.token);
            GlobalModel.Set("BillingName", debugSelection.billing);
            GlobalModel.Set("Currency", debugSelection.currency);
            GlobalModel.Set("ApiPath", debugSelection.apiPath);
            GlobalModelFields.Windows.LoadingWindow = true;
            // SinglePlayerMode is the inverse of the row's multi flag, and the mode label follows
            // the same flag.
            GlobalModel.Set("SinglePlayerModeText", debugSelection.isMultiHands ? "Multi Balance" : "Single Balance");
            GlobalModelFields.Web.SinglePlayerMode = !debugSelection.isMultiHands;

            LoadGameScene();
        }

        private void LoadGameScene()
        {
            CompleteLoadToken(GlobalModelFields.Services.TokenService.Token.ToByteArray());
        }

        private void CompleteLoadToken(byte[] token)
        {
            // Test mode, device key and internal game data are all set before ChangeScene, which
            // is the last step.
            Cfg.TestMode = true;
            KeyUtils.SetDeviceKey(token);
            GlobalModelFields.Internal.CurrentInternalData = new SolreTec.Common.Internal.Client.GameInternalData("crash", "default");
            SceneLogger.ChangeScene("GAME_Rocket");
        }

        private IEnumerator LoadAll()
        {
            yield return LoadToDropdown(_apiPathFile, _apiPathDropdown);
            yield return LoadBillingsList(); // только список файлов
            // OnBillingChanged only starts another coroutine and does not wait for it, so the
            // button becomes interactable while token rows may still be loading.
            OnBillingChanged(); // грузим выбранный билинг автоматически
            if (_applyButton)
                _applyButton.interactable = true;
        }

        // ------------------- BILLINGS LIST -------------------

        private IEnumerator LoadBillingsList()
        {
            // Without a billing dropdown there is nothing to fill; the token load that follows
            // also exits early in that case.
            if (!_billingsDropdown)
                yield break;

            var options = GetBillingFilesLocal();
            if (options.Count > 0)
                SetOptions(_billingsDropdown, options);
            else
            {
                // A placeholder option is shown instead of an empty list, and the token load
                // recognizes this exact text and skips loading.
                SetOptions(_billingsDropdown, new List<string> { "(no billing files)" });
                if (_infoText)
                    _infoText.text = "No billing files found.";
            }

            yield break;
        }

       private List<string> GetBillingFilesLocal()
        {
            var files = new List<string>();

            // The folder is listed through the file system rather than UnityWebRequest; a missing
            // folder yields an empty list.
            string dir = System.IO.Path.Combine(UnityEngine.Application.streamingAssetsPath, _billingsFolder);
            if (!System.IO.Directory.Exists(dir))
                return files;

            // берем только имя файла
            foreach (var path in System.IO.Directory.GetFiles(dir, "*.txt", System.IO.SearchOption.TopDirectoryOnly))
            {
                string name = System.IO.Path.GetFileName(path); // "krasnoe_1.txt"
                if (!string.IsNullOrEmpty(name))
                    files.Add(name);
            }

            // Sorted case-insensitively so the dropdown order, and thus the billing picked by
            // default at index 0, does not depend on directory order.
            files.Sort(StringComparer.OrdinalIgnoreCase);
            return files;
        }


        private void OnBillingChanged()
        {
            StartCoroutine(LoadSelectedBillingFileAndFill());
        }

        private void OnTokenRowChanged()
        {
            var row = GetSelectedRow();

            if (_infoText)
                _infoText.text =
                    $"Billing: {GetSelectedBillingName()}\n" +
                    $"Token: {row.token}\n" +
                    $"Currency: {row.currency}\n" +
                    $"MultiBalance: {(row.isMulti ? "YES" : "NO")}";
        }

        /// <summary>
        /// Returns the selected file name without extension for display, mapping an empty selection
        /// or the placeholder to an empty string.
        /// </summary>
        private string GetSelectedBillingName()
        {
            string b = GetSelected(_billingsDropdown);
            if (string.IsNullOrEmpty(b)) return "";
            if (b == "(no billing files)") return "";
            return Path.GetFileNameWithoutExtension(b);
        }

        private IEnumerator LoadSelectedBillingFileAndFill()
        {
            // Cleared before any early exit so a failed or empty load leaves no rows from the
            // previous billing, and GetSelectedRow then returns the default row.
            _currentBillingRows.Clear();

            if (!_billingsDropdown || !_tokensDropdown)
                yield break;

            string fileName = GetSelected(_billingsDropdown); // ТЕПЕРЬ тут реально имя файла
            if (string.IsNullOrEmpty(fileName) || fileName == "(no billing files)")
            {
                SetOptions(_tokensDropdown, new List<string> { "(empty)" });
                if (_infoText)
                    _infoText.text = "Select billing file.";
                yield break;
            }

            // Joined with a forward slash, the same separator StreamingUrl normalizes to.
            string relativePath = _billingsFolder.TrimEnd('/', '\\') + "/" + fileName;
            string url = StreamingUrl(relativePath);

            using (var www = UnityWebRequest.Get(url))
            {
                yield return www.SendWebRequest();

                if (www.result != UnityWebRequest.Result.Success)
                {
                    Debug.LogError($"Failed to load billing file {relativePath}: {www.error} (url={url})");
                    // On failure the token dropdown shows an error entry while _currentBillingRows
                    // stays empty.
                    SetOptions(_tokensDropdown, new List<string> { $"ERR: {fileName}" });
                    if (_infoText)
                        _infoText.text = $"Failed to load: {fileName}";
                    yield break;
                }

                ParseBillingRows(www.downloadHandler.text, _currentBillingRows);
            }

            if (_currentBillingRows.Count == 0)
            {
                SetOptions(_tokensDropdown, new List<string> { "(empty)" });
                if (_infoText)
                    _infoText.text = $"Billing '{GetSelectedBillingName()}' is empty.";
                yield break;
            }

            // Пересобираем Token dropdown (сырой row)
            var rowsFormated = new List<string>(_currentBillingRows.Count);
            // Options are the cleaned raw lines in row order, so option index i is row i.
            for (int i = 0; i < _currentBillingRows.Count; i++)
                rowsFormated.Add(_currentBillingRows[i].raw);

            SetOptions(_tokensDropdown, rowsFormated);

            // Обновляем Info сразу
            OnTokenRowChanged();
        }

        private struct BillingRow
        {
            public string token;
            public string currency;
            public bool isMulti;
            public string raw;
        }

        /// <summary>
        /// Each kept line needs at least token and currency separated by ';'. A third field turns
        /// multi on when it is 1, true, yes or y in any case. For example 'abc;EUR;Yes' gives token
        /// abc, currency EUR and multi on, 'abc;EUR' gives multi off, and 'abc' and ';EUR' are
        /// dropped.
        /// </summary>
        private static void ParseBillingRows(string text, List<BillingRow> outRows)
        {
            outRows.Clear();

            var lines = ParseLines(text);
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i];
                var parts = line.Split(';');

                // формат всегда: token;currency;multi
                if (parts.Length < 2)
                    continue;

                string token = parts[0].Trim();
                string currency = parts[1].Trim();

                // multi optional
                bool isMulti = false;
                if (parts.Length >= 3)
                {
                    string m = parts[2].Trim();
                    if (!string.IsNullOrEmpty(m))
                    {
                        if (string.Equals(m, "1", StringComparison.OrdinalIgnoreCase)) isMulti = true;
                        else if (string.Equals(m, "true", StringComparison.OrdinalIgnoreCase)) isMulti = true;
                        else if (string.Equals(m, "yes", StringComparison.OrdinalIgnoreCase)) isMulti = true;
                        else if (string.Equals(m, "y", StringComparison.OrdinalIgnoreCase)) isMulti = true;
                    }
                }

                if (string.IsNullOrEmpty(token))
                    continue;

                // raw keeps the whole cleaned line, which is what the token dropdown shows.
                outRows.Add(new BillingRow
                {
                    token = token,
                    currency = currency,
                    isMulti = isMulti,
                    raw = line
                });
            }
        }

        // ------------------- BASIC DROPDOWNS (tokens/apiPath) -------------------

        private IEnumerator LoadToDropdown(string relativePath, TMP_Dropdown dd)
        {
            if (!dd) yield break;

            string url = StreamingUrl(relativePath);
            using (var www = UnityWebRequest.Get(url))
            {
                yield return www.SendWebRequest();

                if (www.result != UnityWebRequest.Result.Success)
                {
                    Debug.LogError($"Failed to load {relativePath}: {www.error} (url={url})");
                    // The error entry becomes the selected option, so GetSelected returns its
                    // text.
                    SetOptions(dd, new List<string> { "ERR: " + relativePath });
                    yield break;
                }

                var lines = ParseLines(www.downloadHandler.text);
                // An empty file still gets one placeholder, so the dropdown always has an option
                // to select.
                if (lines.Count == 0) lines.Add("(empty)");
                SetOptions(dd, lines);
            }
        }

        private static string StreamingUrl(string relativePath)
        {
            string rel = relativePath.Replace("\\", "/");
            string combined = System.IO.Path.Combine(Application.streamingAssetsPath, rel);
            // Uri turns the absolute local path into a file URI that UnityWebRequest can fetch;
            // backslashes are replaced first so relative paths may use either separator.
            return new Uri(combined).AbsoluteUri;
        }

        /// <summary>
        /// Normalizes CRLF and CR to LF, then trims each line, skips blanks and lines starting with
        /// '#', drops one leading '-' and strips one pair of matching outer quotes. For example '
        /// - "abc;EUR"  ' becomes abc;EUR, and a line that is only '-' ends up empty and is
        /// dropped.
        /// </summary>
        private static List<string> ParseLines(string text)
        {
            var list = new List<string>();
            if (string.IsNullOrEmpty(text)) return list;

            var lines = text.Replace("\r\n", "\n").Replace("\r", "\n").Split('\n');
            foreach (var raw in lines)
            {
                string s = raw.Trim();
                if (string.IsNullOrEmpty(s)) continue;
                if (s.StartsWith("#")) continue;

                if (s.StartsWith("-")) s = s.Substring(1).Trim();
                if ((s.StartsWith("\"") && s.EndsWith("\"")) || (s.StartsWith("'") && s.EndsWith("'")))
                    s = s.Substring(1, s.Length - 2).Trim();

                if (!string.IsNullOrEmpty(s))
                    list.Add(s);
            }

            return list;
        }

        private static void SetOptions(TMP_Dropdown dd, List<string> options)
        {
            dd.ClearOptions();
            dd.AddOptions(options);
            // Selection is reset to the first option after every refill.
            dd.value = 0;
            dd.RefreshShownValue();
        }

        private static string GetSelected(TMP_Dropdown dd)
        {
            if (!dd || dd.options == null || dd.options.Count == 0)
                return "";
            // Clamped so a stale index still picks an existing option; for example value 5 with 3
            // options reads option 2.
            int index = Mathf.Clamp(dd.value, 0, dd.options.Count - 1);
            return dd.options[index].text ?? "";
        }

        private BillingRow GetSelectedRow()
        {
            if (_currentBillingRows.Count == 0)
                return default;

            // The token option index maps to the row at the same position. It is clamped like in
            // GetSelected, and 0 is used when there is no token dropdown.
            int index = _tokensDropdown
                ? Mathf.Clamp(_tokensDropdown.value, 0, _currentBillingRows.Count - 1)
                : 0;

            return _currentBillingRows[index];
        }
    }
}
