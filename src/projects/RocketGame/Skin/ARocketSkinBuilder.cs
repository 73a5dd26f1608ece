/*
 * Defines two skin bases: prefab skins that are initialized and then given skin parameters, and
 * Binder components that rebuild their part of the rocket at Start and whenever "UpdateRocketSkin"
 * fires.
 */
using System.Collections.Generic;
using org.ElvoMex.Core;
using SolreTec.Common.Internal.Middleware;
using UnityEngine;

namespace SolreTec.RocketGame.Skin
{
	public abstract class ARocketSkinBuilder : MonoBehaviour
	{
		public abstract void Initialize();
		public abstract void UpdateSkin(IList<int> skinParams);
	}

	public abstract class ARocketSkinBuilderComponent : Binder
	{
		/// <summary>
		/// Falls back to a freshly built default skin when the model has no "CustomGameSkin".
		/// </summary>
		protected MwGameSkin PilotCustomSkin => Settings.Model.Get<MwGameSkin>("CustomGameSkin") ?? new MwGameSkin();

		public ARocketSkinBuilderComponent()
		{
			AddStart(StartSkinBuilderComponent);
		}

		protected void StartSkinBuilderComponent()
		{
			UpdateSkin();
		}

		protected abstract void UpdateSkin();

		protected override void BindOnStart()
		{
			base.BindOnStart();
			AutoBind("UpdateRocketSkin", UpdateSkin);
		}

		protected T CreateObject<T>(T prefab, Transform parent) where T : Object => Instantiate(prefab, parent, false);

		/// <summary>
		/// Returns default(T) when the new instance has no T component, yet the instance is still
		/// created.
		/// </summary>
		protected T CreateObject<T>(GameObject prefab, Transform parent)
		{
			Instantiate(prefab, parent, false).TryGetComponent<T>(out var result);
			return result;
		}
	}
}
