/*
 * Runs manual and automatic checks of the singleton AuthService from a Unity UI panel, and logs
 * each outcome to the console and to an on-screen text log. Start gets the service, wires the
 * buttons, fills the phone field and builds a RestApiService, which every test entry point needs
 * before it will run. The button handlers subscribe to SendOTP, LoginWithOTP or RegisterWithOTP
 * and report PASS or FAIL from their callbacks. The auto test is a coroutine that runs five steps
 * in order with a pause between them. All subscriptions go into one CompositeDisposable, which is
 * disposed when the object is destroyed.
 */
using System;
using System.Collections;
using SolreTec.Common.Auth;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Common.Tests
{
    /// <summary>
    /// Test script for AuthService functionality
    /// Check Unity Console for test results
    /// </summary>
    public class AuthServiceTest : MonoBehaviour
    {
        [Header("Test UI")]
        [SerializeField] private GameObject testPanel;
        /// <summary>
        /// statusText and logText may be left unassigned, because SetStatus and Log check both for
        /// null.
        /// </summary>
        [SerializeField] private TMP_Text statusText;
        [SerializeField] private TMP_Text logText;
        [SerializeField] private ScrollRect logScrollRect;
        
        /// <summary>
        /// Every field under this header must be assigned, because SetupEventListeners and
        /// InitializeUI use them without null checks.
        /// </summary>
        [Header("Test Controls")]
        [SerializeField] private TMP_InputField phoneInput;
        [SerializeField] private TMP_InputField otpInput;
        [SerializeField] private Button sendOtpButton;
        [SerializeField] private Button loginButton;
        [SerializeField] private Button registerButton;
        [SerializeField] private Button clearLogsButton;
        [SerializeField] private Button runAutoTestButton;
        [SerializeField] private Button configureButton;
        
        [Header("Test Settings")]
        [SerializeField] private string testPhone = "+79001234567";
        /// <summary>
        /// Fallback, used only when WebHelper.GetBaseUrl returns null or an empty string.
        /// </summary>
        [SerializeField] private string defaultBaseUrl = "https://your-api-domain.com";
        /// <summary>
        /// Controls only Debug.Log; the on-screen log is written either way.
        /// </summary>
        [SerializeField] private bool enableDebugLogs = true;
        /// <summary>
        /// Seconds waited after each step of AutoTestCoroutine, the last one included.
        /// </summary>
        [SerializeField] private float autoTestDelay = 2f;
        
        private AuthService authService;
        /// <summary>
        /// Null until ConfigureServices runs. The send, login, register and auto-test entry points,
        /// and the direct RestApi test, refuse to run while it is null.
        /// </summary>
        private SolreTec.Common.SystemSrc.RestApiService restApiService;
        /// <summary>
        /// Holds every subscription made here so that OnDestroy can end them. Subscriptions are
        /// never removed one by one, including those whose wait loops time out.
        /// </summary>
        private CompositeDisposable disposables = new CompositeDisposable();
        /// <summary>
        /// Last value taken from a send response's debug field; the same value is also written into
        /// the OTP input.
        /// </summary>
        private string currentOtp = "";
        /// <summary>
        /// Stays true for the whole of AutoTestCoroutine, so a second click on the auto-test button
        /// is rejected.
        /// </summary>
        private bool testInProgress = false;

        private void Start()
        {
            // Must be set before ConfigureServices below, which calls authService.Configure.
            authService = AuthService.Instance;
            
            SetupEventListeners();
            InitializeUI();
            // Configures at startup, so the tests work without first clicking Configure.
            ConfigureServices();
            
            Log("=== Auth Service Test Started ===");
            Log($"Test Phone: {testPhone}");
            Log($"Current Domain: {GetCurrentDomain()}");
        }

        private void SetupEventListeners()
        {
            sendOtpButton.onClick.AddListener(TestSendOTP);
            loginButton.onClick.AddListener(TestLogin);
            registerButton.onClick.AddListener(TestRegister);
            clearLogsButton.onClick.AddListener(ClearLogs);
            runAutoTestButton.onClick.AddListener(RunAutoTest);
            // Configure can be clicked again at any time; each click builds a new RestApiService
            // and passes it to the auth service.
            configureButton.onClick.AddListener(ConfigureServices);
        }

        private void OnDestroy()
        {
            // Ends any outstanding request subscriptions so that their callbacks cannot reach this
            // component after it is destroyed.
            disposables.Dispose();
        }

        private void InitializeUI()
        {
            phoneInput.text = testPhone;
            SetStatus("Ready for testing");
        }

        /// <summary>
        /// Finds a base URL, builds a RestApiService with a JSON Content-Type header and passes it
        /// to AuthService.Configure with fixed arguments. TestServiceConfiguration also calls this
        /// to restore the default setup after its custom configuration.
        /// </summary>
        private void ConfigureServices()
        {
            var baseUrl = org.ElvoMex.Internal.Transports.WebHelper.GetBaseUrl(null);
            if (string.IsNullOrEmpty(baseUrl))
            {
                baseUrl = defaultBaseUrl;
            }
            
            var headers = new System.Collections.Generic.Dictionary<string, string>
            {
                ["Content-Type"] = "application/json"
            };
            
            // Replaces the reference held here; the null checks in the test handlers look only at
            // this field.
            restApiService = new SystemSrc.RestApiService(baseUrl, headers);
            
            authService.Configure(restApiService, 30f, true);
            
            Log($"Services configured with base URL: {baseUrl}");
            SetStatus("Services configured");
        }

        private void TestSendOTP()
        {
            if (restApiService == null)
            {
                Log("ERROR: Services not configured. Click Configure first.");
                return;
            }
            
            // Trimmed first, so a phone made only of spaces is rejected as empty.
            var phone = phoneInput.text.Trim();
            if (string.IsNullOrEmpty(phone))
            {
                Log("ERROR: Phone is empty");
                return;
            }
            
            Log($"Sending OTP to: {phone}");
            SetStatus("Sending OTP...");
            
            // Starts one request. The result comes back in one of the two callbacks below, not as
            // a return value.
            authService.SendOTP(phone)
                .Subscribe(
                    response =>
                    {
                        Log($"PASS: OTP Sent: success={response.success}");
                        SetStatus("OTP sent successfully");
                        
                        // When the response has a non-empty debug value, that value goes into the
                        // OTP field, so Login or Register can be clicked next without typing.
                        if (!string.IsNullOrEmpty(response.debug))
                        {
                            currentOtp = response.debug;
                            otpInput.text = currentOtp;
                            Log($"Auto-filled OTP: {currentOtp}");
                        }
                    },
                    error =>
                    {
                        Log($"FAIL: OTP Send Failed: {error.Message}");
                        SetStatus($"OTP failed: {error.Message}");
                    }
                )
                .AddTo(disposables);
        }

        private void TestLogin()
        {
            if (restApiService == null)
            {
                Log("ERROR: Services not configured. Click Configure first.");
                return;
            }
            
            var phone = phoneInput.text.Trim();
            var otp = otpInput.text.Trim();
            
            if (string.IsNullOrEmpty(phone) || string.IsNullOrEmpty(otp))
            {
                Log("ERROR: Phone or OTP is empty");
                return;
            }
            
            Log($"Login attempt - Phone: {phone}, OTP: {otp}");
            SetStatus("Logging in...");
            
            authService.LoginWithOTP(phone, otp)
                .Subscribe(
                    response =>
                    {
                        // A response that arrives can still report failure. Only success true
                        // counts as a pass, and transport errors come through the error callback
                        // instead.
                        if (response.success)
                        {
                            // MaskToken keeps the token out of the log and records only whether it
                            // was empty.
                            Log("PASS: Login Success: token=" + MaskToken(response.token));
                            SetStatus("Login successful");
                        }
                        else
                        {
                            Log("FAIL: Login Failed: success=false");
                            SetStatus("Login failed: Invalid response");
                        }
                    },
                    error =>
                    {
                        Log($"FAIL: Login Failed: {error.Message}");
                        SetStatus($"Login failed: {error.Message}");
                    }
                )
                .AddTo(disposables);
        }

        private void TestRegister()
        {
            if (restApiService == null)
            {
                Log("ERROR: Services not configured. Click Configure first.");
                return;
            }
            
            var phone = phoneInput.text.Trim();
            var otp = otpInput.text.Trim();
            
            if (string.IsNullOrEmpty(phone) || string.IsNullOrEmpty(otp))
            {
                Log("ERROR: Phone or OTP is empty");
                return;
            }
            
            Log($"Register attempt - Phone: {phone}, OTP: {otp}");
            SetStatus("Registering...");
            
            // Same flow as TestLogin but with the registration call; this path logs no token.
            authService.RegisterWithOTP(phone, otp)
                .Subscribe(
                    response =>
                    {
                        if (response.success)
                        {
                            Log($"PASS: Register Success: success={response.success}");
                            SetStatus($"Registration successful");
                        }
                        else
                        {
                            Log("FAIL: Register Failed: success=false");
                            SetStatus($"Registration failed: Invalid response");
                        }
                    },
                    error =>
                    {
                        Log($"FAIL: Register Failed: {error.Message}");
                        SetStatus($"Registration failed: {error.Message}");
                    }
                )
                .AddTo(disposables);
        }

        private void RunAutoTest()
        {
            // Prevents overlapping runs, because the steps share the auth service and one of them
            // reconfigures it.
            if (testInProgress)
            {
                Log("ERROR: Test already in progress");
                return;
            }
            
            if (restApiService == null)
            {
                Log("ERROR: Services not configured. Click Configure first.");
                return;
            }
            
            Log("Starting Auto Test...");
            StartCoroutine(AutoTestCoroutine());
        }

        /// <summary>
        /// Runs the five checks strictly one after another. Each yield return of a nested
        /// IEnumerator makes Unity finish that step before the autoTestDelay pause starts. The
        /// button is disabled for the run, and it is re-enabled and testInProgress cleared only
        /// after the last step.
        /// </summary>
        private IEnumerator AutoTestCoroutine()
        {
            testInProgress = true;
            runAutoTestButton.interactable = false;
            
            Log("=== Testing Phone Format Validation ===");
            yield return TestPhoneFormatValidation();
            
            yield return new WaitForSeconds(autoTestDelay);
            
            Log("=== Testing Service Configuration ===");
            // This step swaps in a test service and then restores the default one, so the OTP
            // steps that follow use the URL chosen by ConfigureServices.
            yield return TestServiceConfiguration();
            
            yield return new WaitForSeconds(autoTestDelay);
            
            Log("=== Testing OTP Sending ===");
            yield return TestOTPSending();
            
            yield return new WaitForSeconds(autoTestDelay);
            
            Log("=== Testing Invalid OTP Login ===");
            yield return TestInvalidOTPLogin();
            
            yield return new WaitForSeconds(autoTestDelay);
            
            Log("=== Testing Observable Chaining ===");
            yield return TestObservableChaining();
            
            yield return new WaitForSeconds(autoTestDelay);
            
            
            Log("PASS: Auto Test Completed!");
            SetStatus("Auto test completed");
            
            testInProgress = false;
            runAutoTestButton.interactable = true;
        }

        private IEnumerator TestPhoneFormatValidation()
        {
            // Inputs are empty, too short, national prefix, spaced, dashed, compact international
            // and non-numeric. AuthService.FormatPhone and IsValidPhoneFormat decide each verdict;
            // this list does not.
            var testCases = new string[]
            {
                "",
                "123",
                "89001234567",
                "+7 900 123 45 67",
                "+7-900-123-45-67",
                "+79001234567",
                "abc123"
            };
            
            foreach (var phone in testCases)
            {
                var formatted = authService.FormatPhone(phone);
                var isValid = authService.IsValidPhoneFormat(formatted);
                Log($"Phone: '{phone}' → '{formatted}' → Valid: {isValid}");
                // Spreads the cases over frames, one case per frame.
                yield return null;
            }
        }

        private IEnumerator TestServiceConfiguration()
        {
            var customHeaders = new System.Collections.Generic.Dictionary<string, string>
            {
                ["Content-Type"] = "application/json",
                ["X-Test-Header"] = "test-value"
            };
            
            var customApiService = new SolreTec.Common.SystemSrc.RestApiService("https://test-api.com", customHeaders);
            // Calls Configure with 15 and false, where ConfigureServices uses 30 and true.
            authService.Configure(customApiService, 15f, false);
            
            Log($"PASS: Service Configuration: Custom RestApiService configured");
            
            yield return new WaitForSeconds(0.5f);
            
            // Restores the default base URL and settings; without this, later steps would go to
            // the test host.
            ConfigureServices();
            Log("PASS: Service Configuration: Default configuration restored");
        }

        private IEnumerator TestOTPSending()
        {
            bool otpSent = false;
            bool otpFailed = false;
            string resultMessage = "";
            
            authService.SendOTP(testPhone)
                .Subscribe(
                    response =>
                    {
                        otpSent = true;
                        resultMessage = $"success={response.success}, debug={response.debug}";
                    },
                    error =>
                    {
                        otpFailed = true;
                        resultMessage = $"{error.Message}";
                    }
                )
                .AddTo(disposables);
            
            // Waits up to 15 seconds of accumulated frame time, and whichever callback fires first
            // ends the loop.
            float timeout = 15f;
            float elapsed = 0f;
            
            // Checks once per frame. At 60 frames per second deltaTime is about 0.0167, so the
            // timeout comes after about 900 frames. On timeout the request is left running inside
            // disposables.
            while (!otpSent && !otpFailed && elapsed < timeout)
            {
                elapsed += Time.deltaTime;
                yield return null;
            }
            
            // otpSent is set for any response that arrives, whatever its success value, so this
            // step reports only whether a response came back.
            if (otpSent)
            {
                Log($"PASS: OTP Sending: SUCCESS - {resultMessage}");
            }
            else if (otpFailed)
            {
                Log($"FAIL: OTP Sending: FAILED - {resultMessage}");
            }
            else
            {
                Log("TIMEOUT: OTP Sending: TIMEOUT");
            }
        }

        private IEnumerator TestInvalidOTPLogin()
        {
            bool loginSuccess = false;
            bool loginFailed = false;
            string resultMessage = "";
            
            // Sends a fixed wrong code. Here an error is the expected result, and a response is
            // reported as FAIL.
            authService.LoginWithOTP(testPhone, "00000")
                .Subscribe(
                    response =>
                    {
                        loginSuccess = true;
                        resultMessage = $"success={response.success}, token={MaskToken(response.token)}";
                    },
                    error =>
                    {
                        loginFailed = true;
                        resultMessage = $"{error.Message}";
                    }
                )
                .AddTo(disposables);
            
            // Shorter 10-second limit than the send step.
            float timeout = 10f;
            float elapsed = 0f;
            
            while (!loginSuccess && !loginFailed && elapsed < timeout)
            {
                elapsed += Time.deltaTime;
                yield return null;
            }
            
            // Checked in the reverse order from TestOTPSending, because failure is the passing
            // case here.
            if (loginFailed)
            {
                Log($"PASS: Invalid OTP Login: CORRECTLY FAILED - {resultMessage}");
            }
            else if (loginSuccess)
            {
                Log($"FAIL: Invalid OTP Login: UNEXPECTED SUCCESS - {resultMessage}");
            }
            else
            {
                Log("TIMEOUT: Invalid OTP Login: TIMEOUT");
            }
        }

        private IEnumerator TestObservableChaining()
        {
            bool chainCompleted = false;
            bool chainFailed = false;
            string resultMessage = "";
            
            // Chains a real send and a login that uses the code from the send response's debug
            // field.
            authService.SendOTP(testPhone)
                .Where(response => response.success && !string.IsNullOrEmpty(response.debug))
                .SelectMany(otpResponse => 
                    authService.LoginWithOTP(testPhone, otpResponse.debug))
                .Subscribe(
                    loginResponse =>
                    {
                        chainCompleted = true;
                        resultMessage = $"Login success={loginResponse.success}, token={MaskToken(loginResponse.token)}";
                    },
                    error =>
                    {
                        chainFailed = true;
                        resultMessage = $"{error.Message}";
                    }
                )
                .AddTo(disposables);
            
            float timeout = 20f;
            float elapsed = 0f;
            
            // If the send response has success false or an empty debug value, Where drops it. No
            // login is made and neither flag is set, so the step ends as TIMEOUT after 20 seconds
            // rather than FAIL.
            while (!chainCompleted && !chainFailed && elapsed < timeout)
            {
                elapsed += Time.deltaTime;
                yield return null;
            }
            
            if (chainCompleted)
            {
                Log($"PASS: Observable Chaining: SUCCESS - {resultMessage}");
            }
            else if (chainFailed)
            {
                Log($"FAIL: Observable Chaining: FAILED - {resultMessage}");
            }
            else
            {
                Log("TIMEOUT: Observable Chaining: TIMEOUT");
            }
        }

        /// <summary>
        /// Reached only from its context menu entry, not from the auto test. It expects SendOTP to
        /// fail for a string that is not a phone number.
        /// </summary>
        private void TestErrorHandling()
        {
            Log("=== Testing Error Handling ===");
            
            authService.SendOTP("invalid_phone")
                .Subscribe(
                    response => Log("FAIL: Error Handling: Should have failed for invalid phone"),
                    error => Log($"PASS: Error Handling: Correctly failed for invalid phone - {error.Message}")
                )
                .AddTo(disposables);
        }

        /// <summary>
        /// Posts directly through the stored RestApiService and bypasses AuthService. It is reached
        /// only from its context menu entry, and an error is logged as INFO rather than FAIL.
        /// </summary>
        private void TestRestApiDirectly()
        {
            Log("=== Testing RestApi Directly ===");
            
            if (restApiService == null)
            {
                Log("ERROR: RestApiService not configured");
                return;
            }
            
            var testData = JsonUtility.ToJson(new { data = DateTime.UtcNow.ToString() });
            restApiService.Post("/test/endpoint", testData)
                .Subscribe(
                    response => Log($"PASS: RestApi Direct Test: SUCCESS - {response}"),
                    error => Log($"INFO: RestApi Direct Test: Expected failure - {error.Message}")
                )
                .AddTo(disposables);
        }

        /// <summary>
        /// Returns one of two fixed placeholders, so no part of a real token reaches the log.
        /// </summary>
        private static string MaskToken(string token)
        {
            return string.IsNullOrEmpty(token) ? "<empty>" : "<hidden>";
        }

        /// <summary>
        /// Updates the status label when one is assigned, and always copies the status into the log
        /// with a STATUS prefix.
        /// </summary>
        private void SetStatus(string status)
        {
            if (statusText != null)
            {
                statusText.text = $"Status: {status}";
            }
            Log($"[STATUS] {status}");
        }

        private void Log(string message)
        {
            // Local clock time to the second.
            var timestamp = DateTime.Now.ToString("HH:mm:ss");
            var logMessage = $"[{timestamp}] {message}";
            
            if (enableDebugLogs)
            {
                Debug.Log(logMessage);
            }
            
            if (logText != null)
            {
                // Appends text, so the on-screen log keeps growing until ClearLogs empties it.
                logText.text += logMessage + "\n";
                
                if (logScrollRect != null)
                {
                    // Forces a layout pass first so the content height includes the new line. A
                    // normalized position of 0 then scrolls to the bottom of the ScrollRect.
                    Canvas.ForceUpdateCanvases();
                    logScrollRect.verticalNormalizedPosition = 0f;
                }
            }
        }

        private void ClearLogs()
        {
            if (logText != null)
            {
                logText.text = "";
            }
            // Logged after clearing, so the new log starts with this marker.
            Log("=== Logs Cleared ===");
        }

        private string GetCurrentDomain()
        {
            // Fixed text; it does not look at the configured base URL.
            return "localhost (Editor)";
        }

        /// <summary>
        /// The context menu entries below run the same checks from the Inspector without using the
        /// UI buttons.
        /// </summary>
        [ContextMenu("Test Phone Validation")]
        private void DebugTestPhoneValidation()
        {
            // Runs as a coroutine so the per-case frame yields work. testInProgress does not guard
            // it.
            StartCoroutine(TestPhoneFormatValidation());
        }

        [ContextMenu("Show Current Status")]
        private void DebugShowStatus()
        {
            Log("=== Current Status ===");
            Log($"Current Domain: {GetCurrentDomain()}");
            Log($"RestApi Configured: {restApiService != null}");
        }

        [ContextMenu("Test Error Handling")]
        private void DebugTestErrorHandling()
        {
            TestErrorHandling();
        }

        [ContextMenu("Test RestApi Directly")]
        private void DebugTestRestApiDirectly()
        {
            TestRestApiDirectly();
        }

        [ContextMenu("Configure Services")]
        private void DebugConfigureServices()
        {
            ConfigureServices();
        }
    }
}
