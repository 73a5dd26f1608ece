using System;
using UnityEngine;

namespace org.ElvoMex.Internal.Transports
{
    public static class WebHelper
    {
        /// <summary>
        /// Возвращает WebSocket URL относительно текущего Unity WebGL URL
        /// Например: https://localhost:8080/Test/Game/ → wss://localhost:8080/ws
        /// </summary>
        public static string GetWebSocketUrl(string path = "/ws", string url = null)
        {
            try
            {
                string full = url ?? Application.absoluteURL;

if (!full.StartsWith("http")) // простая страховка от схем без указания
    full = "http://" + full;

var uri = new Uri(full);
var scheme = uri.Scheme == "https" ? "wss" : "ws";
var host = uri.Host;
if (uri.Port != -1 && uri.Port != 80 && uri.Port != 443)
    host += ":" + uri.Port;

// Склеиваем WS URL
string wsUrl = $"{scheme}://{host}{path}";
Debug.Log(wsUrl);

                return wsUrl;

            }
            catch (Exception e)
            {
                Debug.LogError($"error create WebSocket URL for {url}: {e.Message}");
                return $"ws://localhost:8080{path}";
            }
        }

        /// <summary>
        /// Возвращает базовый URL для HTTP запросов
        /// </summary>
        public static string GetBaseUrl(string url = null)
        {
            try
            {
                string full = url ?? Application.absoluteURL;

if (!full.StartsWith("http")) // простая страховка от схем без указания
    full = "http://" + full;

var uri = new Uri(full);
var scheme = uri.Scheme; // "http" или "https"
var host = uri.Host;
if (uri.Port != -1 && uri.Port != 80 && uri.Port != 443)
    host += ":" + uri.Port;

string baseUrl = $"{scheme}://{host}";
Debug.Log("Base URL: " + baseUrl);

                return baseUrl;

            }
            catch (Exception e)
            {
                Debug.LogError($"error create base URL: {e.Message}");
                return "";
            }
        }
    }
}
