/*
 * Runs one external executable at a time and reports its exit on the main thread. LoadExternalApp
 * checks the path, forwards this app's command-line arguments and keeps the started Process.
 * Exited fires on another thread, so the exit code is read there and HandleExternalGameClosed is
 * posted to the context captured in Awake. That handler cleans up and raises GameClosed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Process = System.Diagnostics.Process;

namespace SolreTec.Lobby {
    public partial class ExternalGameLauncher : MonoBehaviour {
        private Process _currentProcess;
        /// <summary>
        /// Captured in Awake; exits are posted through it so GameClosed subscribers run on that
        /// thread.
        /// </summary>
        private SynchronizationContext _unityContext;

        public event Action<int> GameClosed;

        public bool IsGameRunning => _currentProcess != null && !_currentProcess.HasExited;

        private void Awake() {
            _unityContext = SynchronizationContext.Current;
        }

        public bool LoadExternalApp(string path) {
            if (IsGameRunning) {
                Debug.LogWarning("External game is already running");
                return false;
            }

            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path)) {
                Debug.LogError($"External app not found: {path}");
                return false;
            }

            try {
                // Element 0 is this program's own path, so only the rest is forwarded, each passed
                // through QuoteArg and joined with spaces.
                var arguments = Environment.GetCommandLineArgs()
                    .Skip(1)
                    .Select(QuoteArg);

                // Runs the file directly, without the shell, from the folder that contains it.
                var startInfo = new ProcessStartInfo {
                    FileName = path,
                    WorkingDirectory = Path.GetDirectoryName(path),
                    UseShellExecute = false,
                    Arguments = string.Join(" ", arguments)
                };

                // Exited fires only with EnableRaisingEvents set.
                var process = new Process {
                    StartInfo = startInfo,
                    EnableRaisingEvents = true
                };

                process.Exited += OnExternalGameExited;

                // If Start reports no new process, the handler is detached and the Process
                // disposed.
                if (!process.Start()) {
                    process.Exited -= OnExternalGameExited;
                    process.Dispose();

                    Debug.LogError($"Can't start external app: {path}");
                    return false;
                }

                _currentProcess = process;

                Debug.Log($"External app started. Path={path}, PID={process.Id}");
                return true;
            }
            catch (Exception e) {
                Debug.LogError($"Can't start {path} {e.Message}\n{e.StackTrace}");
                return false;
            }
        }

        private void OnExternalGameExited(object sender, EventArgs e) {
            if (sender is not Process process)
                return;

            int exitCode = -1;
            int pid = -1;

            try {
                pid = process.Id;

                if (process.HasExited) {
                    exitCode = process.ExitCode;
                }
            }
            catch {
                // ignored
            }

            // The exit code stays -1 when it cannot be read. The post still happens, so the exit
            // is reported.
            _unityContext.Post(_ => { HandleExternalGameClosed(process, pid, exitCode); }, null);
        }

        private void HandleExternalGameClosed(Process process, int pid, int exitCode) {
            // An exit from a process that is no longer current is only cleaned up and raises no
            // GameClosed.
            if (_currentProcess != process) {
                CleanupProcess(process);
                return;
            }

            Debug.Log($"External game closed. PID={pid}, ExitCode={exitCode}");

            CleanupProcess(process);
            _currentProcess = null;

            GameClosed?.Invoke(exitCode);
        }

        private void CleanupProcess(Process process) {
            try {
                process.Exited -= OnExternalGameExited;
                process.Dispose();
            }
            catch {
                // ignored
            }
        }

        /// <summary>
        /// Disposing releases the handle without ending the child process.
        /// </summary>
        private void OnDestroy() {
            if (_currentProcess != null) {
                CleanupProcess(_currentProcess);
                _currentProcess = null;
            }
        }
    }
}
