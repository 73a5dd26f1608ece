/*
 * Chooses an input device manager component and attaches it to a GameObject. Init stores that
 * GameObject first, because every Create method adds its component to it. It then picks Fake when
 * the test_devices command-line flag is set, and otherwise maps the system type. Finally it hands
 * the manager the scope and keeps the object alive across scene loads.
 */
using log4net;

using org.ElvoMex.Core;
using org.ElvoMex.Tools;

using System;

using SolreTec.Common.SystemSrc;

using UnityEngine;

namespace SolreTec.Common.Device
{
	[Serializable]
	public class DevicePlatformSelector
	{
		private GameObject _gameObject;
		public void Init(GameObject gameObject, Scope scope)
		{
			_gameObject = gameObject;
			var useTestDevice = false;
			var inputType = EInputManagerType.Mouse;

			if (CommandLineArgs.GetFlagBool("test_devices"))
			{
				useTestDevice = true;
				inputType = EInputManagerType.Fake;
			}

			// Each Init call adds a new manager component, so calling it twice on one object
			// leaves two managers.
			ADeviceManager adm = useTestDevice ? GetDeviceManagerByInputType(inputType) : GetDeviceManagerBySystemType(SystemUtils.GetSystemType());
			adm.Scope = scope;

			GameObject.DontDestroyOnLoad(gameObject);
		}

		private ADeviceManager GetDeviceManagerBySystemType(ESystemType systemType)
		{
			switch (systemType)
			{
				case ESystemType.Undefined: break;
				case ESystemType.Win: return GetDeviceManagerByInputType(EInputManagerType.Mouse);
				case ESystemType.N200: return GetDeviceManagerByInputType(EInputManagerType.Mouse);
				case ESystemType.Mac: break;
				case ESystemType.Lin: return GetDeviceManagerByInputType(EInputManagerType.Mouse);
				default: break;
			}
			// Undefined, Mac and any unlisted system type fall through to the fake manager.
			return GetDeviceManagerByInputType(EInputManagerType.Fake);
		}

		private ADeviceManager GetDeviceManagerByInputType(EInputManagerType inputType)
		{
			Log.Info($"Init Devices = {inputType}");

			// An input type other than the four listed falls back to the mouse manager.
			ADeviceManager adm = inputType switch
			{
				EInputManagerType.Mouse => CreateMouseManager(),
				EInputManagerType.Keyboard => CreateKeyboardManager(),
				EInputManagerType.Multi => CreateMultiManager(),
				EInputManagerType.Fake => CreateFakeManager(),
				_ => CreateMouseManager()
			};

			return adm;
		}

		private ADeviceManager CreateMouseManager()
		{
			ADeviceManager adm =  _gameObject.AddComponent<MouseRbDeviceManager>();
			return adm;
		}

		private ADeviceManager CreateKeyboardManager()
		{
			return _gameObject.AddComponent<KeyboardDeviceManager>();
		}

		private ADeviceManager CreateFakeManager()
		{
			return _gameObject.AddComponent<FakeDeviceManager>();
		}

		private ADeviceManager CreateMultiManager()
		{
			return _gameObject.AddComponent<MultiDeviceManager>();
		}
	}
}
