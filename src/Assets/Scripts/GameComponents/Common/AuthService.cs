/*
 * Wraps the phone-based OTP sign-in endpoints. Each public call normalises the number with
 * FormatPhone, checks it with IsValidPhoneFormat (and, for login and registration, checks the code
 * length), serialises a request model and posts it through the shared RestApiService. Input that
 * fails a check never reaches the network; it comes back as an observable that errors with
 * ArgumentException. Responses are parsed in a Select step that throws when the server reports
 * failure, so callers see that as OnError, and each request is cut off after _requestTimeout
 * seconds. Configure replaces the transport, timeout and debug flag that the default constructor
 * set up.
 */
using System;
using UniRx;
using UnityEngine;
using SolreTec.Common.SystemSrc;
using org.ElvoMex.Tools;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using org.ElvoMex.Internal.Transports;
using Google.Protobuf;

namespace SolreTec.Common.Auth
{
    public class AuthService
    {
        /// <summary>
        /// Transport used by all three requests; the constructor builds one from WebHelper's base
        /// URL with a JSON content type, and Configure may replace it.
        /// </summary>
        private RestApiService _restApiService;
        /// <summary>
        /// Seconds allowed per request before the Timeout operator errors the observable with a
        /// TimeoutException.
        /// </summary>
        private float _requestTimeout = 30f;
        /// <summary>
        /// When true, a debug OTP returned by the send endpoint is appended to the log output.
        /// </summary>
        private bool _debugMode;
        
        // Singleton
        private static AuthService _instance;
        /// <summary>
        /// Created lazily on first access through the parameterless constructor.
        /// </summary>
        public static AuthService Instance => _instance ??= new AuthService();
        
        public AuthService()
        {
            // Базовые настройки по умолчанию
            var baseUrl = WebHelper.GetBaseUrl();
            // Every request sent through this transport declares a JSON body; no other header is
            // added here.
            var headers = new Dictionary<string, string>
            {
                { "Content-Type", "application/json" }
            };
            
            _restApiService = new RestApiService(baseUrl, headers);
        }
        
        /// <summary>
        /// Replaces the transport and settings wholesale; requestTimeout and debugMode fall back to
        /// 30 seconds and off when omitted, even if an earlier call set them differently.
        /// </summary>
        public void Configure(RestApiService restApiService, float requestTimeout = 30f, bool debugMode = false)
        {
            _restApiService = restApiService;
            _requestTimeout = requestTimeout;
            _debugMode = debugMode;
        }

        /// <summary>
        /// Отправка OTP
        /// </summary>
        /// <param name="phone">Форматированный телефон в международном формате</param>
        /// <returns>Observable с ответом отправки</returns>
        public IObservable<OTPResponse> SendOTP(string phone)
        {
            // Форматирование и валидация
            phone = FormatPhone(phone);
            
            // Validation runs on the formatted number, so input like "8 912 345-67-89" is judged
            // as "+79123456789".
            if (!IsValidPhoneFormat(phone))
            {
                // Observable.Throw errors on subscription, so the caller handles bad input on the
                // same OnError path as network failures.
                return Observable.Throw<OTPResponse>(new ArgumentException("Invalid phone format. Use international format (+7XXXXXXXXXX)"));
            }

            var request = new OTPRequest { phone = phone };
            var jsonRequest = JsonUtilityPro.Serialize(request);

            Debug.Log($"Sending OTP to: {phone}");

            // A response that has not arrived within _requestTimeout seconds is replaced by a
            // TimeoutException error.
            return _restApiService
                .Post("/auth/otp/otp", jsonRequest)
                .Timeout(TimeSpan.FromSeconds(_requestTimeout))
                .Select(response =>
                {
                    var otpResponse = JsonUtilityPro.Deserialize<OTPResponse>(response);
                    
                    // A reply with success false becomes an exception inside Select, which Rx
                    // routes to OnError, so subscribers never receive an unsuccessful OTPResponse.
                    if (otpResponse.success)
                    {
                        var message = $"OTP sent to {phone}";
                        
                        // The debug code is logged only when the local debug flag is on and the
                        // server actually included one.
                        if (_debugMode && !string.IsNullOrEmpty(otpResponse.debug))
                        {
                            message += $" [DEBUG] OTP: {otpResponse.debug}";
                            Debug.Log($"[DEBUG] OTP for {phone}: {otpResponse.debug}");
                        }
                        
                        Debug.Log(message);
                    }
                    else
                    {
                        throw new Exception("Failed to send OTP");
                    }
                    
                    return otpResponse;
                });
        }

        /// <summary>
        /// Логин с использованием OTP
        /// </summary>
        /// <param name="phone">Форматированный телефон</param>
        /// <param name="otp">5-значный OTP код</param>
        /// <returns>Observable с результатом входа</returns>
        public IObservable<OTPLoginResponse> LoginWithOTP(string phone, string otp)
        {
            // Валидация
            phone = FormatPhone(phone);
            
            if (!IsValidPhoneFormat(phone))
            {
                return Observable.Throw<OTPLoginResponse>(new ArgumentException("Invalid phone format"));
            }
            
            // Only null, empty and length are checked; the characters themselves are not required
            // to be digits here.
            if (string.IsNullOrEmpty(otp) || otp.Length != 5)
            {
                return Observable.Throw<OTPLoginResponse>(new ArgumentException("OTP must contain 5 digits"));
            }

            var request = new OTPLoginRequest
            {
                phone = phone,
                otp = otp
            };
            
            var jsonRequest = JsonUtilityPro.Serialize(request);

            Debug.Log($"Login attempt for phone: {phone}");

            return _restApiService
                .Post("/auth/otp/login", jsonRequest)
                .Timeout(TimeSpan.FromSeconds(_requestTimeout))
                .Select(response =>
                {
                    var otpLoginResponse = JsonUtilityPro.Deserialize<OTPLoginResponse>(response);
                    
                    // Success alone is not enough: a reply without a token is treated as a failed
                    // login.
                    if (otpLoginResponse.success && !string.IsNullOrEmpty(otpLoginResponse.token))
                    {
                        Debug.Log("Login successful");
                    }
                    else
                    {
                        throw new Exception("Invalid OTP or phone number");
                    }
                    
                    return otpLoginResponse;
                });
        }

        /// <summary>
        /// Регистрация с использованием OTP
        /// </summary>
        /// <param name="phone">Форматированный телефон</param>
        /// <param name="otp">5-значный OTP код</param>
        /// <param name="deviceToken">Токен устройства (опционально)</param>
        /// <returns>Observable с результатом регистрации</returns>
        public IObservable<PhoneResponse> RegisterWithOTP(string phone, string otp, string deviceToken = null)
        {
            // Валидация
            phone = FormatPhone(phone);
            
            if (!IsValidPhoneFormat(phone))
            {
                return Observable.Throw<PhoneResponse>(new ArgumentException("Invalid phone format"));
            }
            
            if (string.IsNullOrEmpty(otp) || otp.Length != 5)
            {
                return Observable.Throw<PhoneResponse>(new ArgumentException("OTP must contain 5 digits"));
            }

            // Генерация токена устройства если не предоставлен
            if (string.IsNullOrEmpty(deviceToken))
            {
                // When the caller supplies no device token, a new key is generated and encoded as
                // a string, so each such registration sends a different token; the generated value
                // is not handed back to the caller.
                deviceToken = KeyGenUtils.ToKeyString(ByteString.CopyFrom(KeyGenUtils.GenerateKey()));
            }

            var request = new PhoneRequest
            {
                phone = phone,
                otp = otp,
                token = deviceToken
            };
            
            var jsonRequest = JsonUtilityPro.Serialize(request);

            Debug.Log($"Registration attempt for phone: {phone}");

            return _restApiService
                .Post("/auth/otp/register", jsonRequest)
                .Timeout(TimeSpan.FromSeconds(_requestTimeout))
                .Select(response =>
                {
                    // Очищаем ответ от лишних символов вокруг JSON
                    var cleanResponse = CleanJsonResponse(response);
                    // Parsing runs on the extracted JSON object, so text before the first '{' or
                    // after its matching '}' does not reach the deserialiser.
                    var phoneResponse = JsonUtilityPro.Deserialize<PhoneResponse>(cleanResponse);
                    
                    // Unlike login, only the success flag is checked; the token in PhoneResponse
                    // is passed through as received.
                    if (phoneResponse.success)
                    {
                        Debug.Log("Registration successful");
                        return phoneResponse;
                    }
                    
                    throw new Exception("Registration failed");
                });
        }

        #region Validation Methods

        /// <summary>
        /// Проверка формата телефона
        /// </summary>
        /// <param name="phone">Телефон для проверки</param>
        /// <returns>true если формат валидный</returns>
        public bool IsValidPhoneFormat(string phone)
        {
            // Empty input and anything without a leading '+' fail before any prefix matching.
            if (string.IsNullOrEmpty(phone))
                return false;
            
            // Базовая проверка начала с +
            if (!phone.StartsWith("+"))
                return false;
            
            // Выбираем правильный паттерн на основе начальной последовательности
            string startFormat = "";
            // StartFormats is scanned in order and the first matching prefix wins, so a longer
            // prefix must be listed before a shorter one it extends.
            for (int i = 0; i < StartFormats.Length; i++)
            {
                if (phone.StartsWith(StartFormats[i]))
                {
                    startFormat = StartFormats[i];
                    break;
                }
            }
            
            // Если подходящий формат найден, используем его паттерн
            if (!string.IsNullOrEmpty(startFormat))
            {
                // At least three characters must follow the prefix so the Substring below stays in
                // range; "+25471" fails here.
                if (phone.Length < startFormat.Length + 3)
                    return false;
                
                // Проверяем, что после префикса идет один из допустимых кодов региона
                string remaining = phone.Substring(startFormat.Length, 3); // Берем 3 цифры (код региона)
                // StartsWith lets two-character codes match too: for "+254712345678" the slice is
                // "712", matching "712"; for "+254101..." it is "101", matching "10". Only these
                // three characters are examined in this branch.
                return RegionCodes.Any(s => remaining.StartsWith(s));
            }
            else
            {
                // Если страновой код не найден, проверяем общую структуру (от 9 до 15 цифр)
                var remaining = phone.Substring(1);
                // Numbers without a known prefix need 9 to 15 digits after '+'; "+79123456789"
                // passes with 11 digits, while "+" alone leaves an empty string and fails.
                return remaining.Length >= 9 && remaining.Length <= 15 && Regex.IsMatch(remaining, @"^\d+$");
            }
        }
        

        /// <summary>
        /// Получить стартовый код телефона по умолчанию
        /// </summary>
        /// <returns>Стартовый код телефона</returns>
        public string GetDefaultStartPhone()
        {
            // With several prefixes there is no single default, so an empty string is returned;
            // with exactly one, that prefix is returned.
            if (StartFormats.Length > 1)
            {
                return ""; // Для случайного формирования возвращаем пустую строку
            }
            
            return StartFormats[0];
        }

        /// <summary>
        /// Форматирование телефона
        /// </summary>
        /// <param name="phone">Исходный телефон</param>
        /// <returns>Форматированный телефон</returns>
        public string FormatPhone(string phone)
        {
            // Удаляем все пробелы, дефисы и скобки
            phone = phone.Replace(" ", "").Replace("-", "").Replace("(", "").Replace(")", "");

            // Добавляем + если его нет
            if (!phone.StartsWith("+"))
            {
                // Если номер начинается с 8 (российский формат), заменяем на +7
                if (phone.StartsWith("8") && phone.Length == 11)
                {
                    // An 11-character number starting with 8 becomes +7 plus the remaining ten
                    // digits: "89123456789" becomes "+79123456789".
                    phone = "+7" + phone.Substring(1);
                }
                else if (!phone.StartsWith("+"))
                {
                    // Any other number just gets a '+' prepended; digit and length checks are left
                    // to IsValidPhoneFormat.
                    phone = "+" + phone;
                }
            }

            return phone;
        }
        
        // Выделение JSON объекта из ответа с отбрасыванием лишних символов
        private string CleanJsonResponse(string response)
        {
            // Null and empty responses are returned unchanged for the deserialiser to deal with.
            if (string.IsNullOrEmpty(response))
                return response;
            
            // Удаляем пробелы в начале и конце
            response = response.Trim();
            
            // Находим первый символ { для JSON объекта
            int jsonStart = response.IndexOf('{');
            if (jsonStart == -1)
                return response; // Если не JSON, возвращаем как есть

            // Brace depth counter: the first '{' raises it to 1 and the object ends where it falls
            // back to 0.
            int openBraces = 0;
            int jsonEnd = jsonStart;
            
            // Example: for "ok {"a":{"b":1}} end" the depth goes 1, 2, 1, 0 and the loop stops on
            // the outer '}', yielding {"a":{"b":1}}.
            for (int i = jsonStart; i < response.Length; i++)
            {
                if (response[i] == '{')
                    openBraces++;
                else if (response[i] == '}')
                    openBraces--;
                
                if (openBraces == 0)
                {
                    jsonEnd = i;
                    break;
                }
            }

            // If the braces never balance, jsonEnd stays at jsonStart and only the single '{' is
            // returned.
            return response.Substring(jsonStart, jsonEnd - jsonStart + 1);
        }

        /// <summary>
        /// Known international prefixes checked by IsValidPhoneFormat; GetDefaultStartPhone returns
        /// the sole entry while there is only one.
        /// </summary>
        public readonly string[] StartFormats =
        {
            "+254"
        };
        /// <summary>
        /// Codes that must begin the digits right after a matched prefix; entries are tested with
        /// StartsWith, so the two-character entries accept any third digit.
        /// </summary>
        public readonly string[] RegionCodes =
        {
             "10",
             "11",
             "701",
             "702",
             "703",
             "704",
             "705",
             "706",
             "707",
             "708",
             "709",
             "710",
             "711",
             "712",
             "713",
             "714",
             "715",
             "716",
             "717",
             "718",
             "719",
             "720",
             "721",
             "722",
             "723",
             "724",
             "725",
             "726",
             "727",
             "728",
             "729",
             "740",
             "741",
             "742",
             "743",
             "745",
             "746",
             "748",
             "757",
             "758",
             "759",
             "768",
             "769",
             "790",
             "791",
             "792",
             "793",
             "794",
             "795",
             "796",
             "797",
             "798",
             "799",
             "730",
             "731",
             "732",
             "733",
             "734",
             "735",
             "736",
             "737",
             "738",
             "739",
             "750",
             "751",
             "752",
             "753",
             "754",
             "755",
             "756",
             "762",
             "780",
             "781",
             "782",
             "783",
             "784",
             "785",
             "786",
             "787",
             "788",
             "789",
             "770",
             "771",
             "772",
             "773",
             "774",
             "775",
             "776",
             "777",
             "778",
             "779",
             "763",
             "764",
             "765",
             "766",
             "747",
             "760",
             "767",
             "744",
             "761",
        };

        #endregion
    }

    #region Request/Response Models

    /// <summary>
    /// Body of the send-OTP request; it carries only the formatted phone.
    /// </summary>
    [System.Serializable]
    public class OTPRequest
    {
        public string phone;
    }

    [System.Serializable]
    public class OTPResponse
    {
        public bool success;
        /// <summary>
        /// Read only when _debugMode is on and the value is non-empty; it is then written to the
        /// log.
        /// </summary>
        public string debug;
    }

    [System.Serializable]
    public class OTPLoginRequest
    {
        public string phone;
        public string otp;
    }

    [System.Serializable]
    public class OTPLoginResponse
    {
        public bool success;
        /// <summary>
        /// LoginWithOTP rejects a reply whose token is null or empty even when success is true.
        /// </summary>
        public string token;
    }

    /// <summary>
    /// Registration body; token is either the caller's device token or one generated in
    /// RegisterWithOTP.
    /// </summary>
    [System.Serializable]
    public class PhoneRequest
    {
        public string phone;
        // 5 цифр
        public string otp;
        
        public string token; // Device token
    }

    [System.Serializable]
    public class PhoneResponse
    {
        public bool success;
        /// <summary>
        /// Not inspected by RegisterWithOTP; it reaches the caller as received.
        /// </summary>
        public string token;
    }

    #endregion
}
