/*
 * Thin wrappers over Unity's Debug class. Debug and Info both go to Debug.Log, Warn goes to
 * LogWarning, and both Error overloads go to LogError.
 */
using System;
using UnityEngine;

namespace org.ElvoMex.Core
{
    public static class Log
    {
        public static void Debug(string message) => UnityEngine.Debug.Log(message);

        public static void Info(string message) => UnityEngine.Debug.Log(message);

        public static void Warn(string message) => UnityEngine.Debug.LogWarning(message);

        public static void Error(string message) => UnityEngine.Debug.LogError(message);

        public static void Error(Exception exception) => UnityEngine.Debug.LogError(exception);
    }
}
