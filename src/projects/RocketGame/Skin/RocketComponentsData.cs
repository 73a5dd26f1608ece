/*
 * Maps each component element type to its list of sprites. Initialize must build the map before
 * lookups; counting logs an error and returns 0 when a type is missing.
 */
using System.Collections.Generic;
using org.ElvoMex.Core;
using UnityEngine;

namespace SolreTec.RocketGame.Skin
{
	[CreateAssetMenu(menuName = "ZalmeNo/Skin/ComponentsCollection", fileName = "SkinComponentsCollection")]
	public class RocketComponentsData : ScriptableObject
	{
		[SerializeField]private List<ComponentElements> _componentElements;

		private Dictionary<int, List<Sprite>> _componentsMap;
	
		public void Initialize()
		{
			GenerateComponentsMap();
		}
	
		private void GenerateComponentsMap()
		{
			_componentsMap = new Dictionary<int, List<Sprite>>();
			foreach (var componentElement in _componentElements)
			{
				// The key is the element type as an int; Dictionary.Add throws if two entries
				// share a type.
				_componentsMap.Add((int)componentElement.Type, componentElement.Sprites);
			}
		}
	
		public int CountComponentsByElement(int indexElement)
		{
			// Also returns 0 when Initialize has not yet built the map.
			if (_componentsMap is null || !_componentsMap.ContainsKey(indexElement))
			{
				Debug.LogError($"IndexElement {indexElement} is not exist in the ComponentsMap!");
				return 0;
			}
			return _componentsMap[indexElement].Count;
		}

		public bool ContainsKey(int elementType)
		{
			return _componentsMap.ContainsKey(elementType);
		}

		public Sprite GetSpriteElement(int elementType, int indexSprite)
		{
			// Valid types are taken as 0 to Count−1, e.g. with three entries type 3 or a sprite
			// index past its list returns the first sprite of type 0.
			if (elementType < 0 || elementType >= _componentsMap.Count || indexSprite >= _componentsMap[elementType].Count)
			{
				Log.Debug($"Incorrect ElementType -={elementType}=- or indexSprite -={indexSprite}=- ");
				return _componentsMap[0][0];
			}
			return _componentsMap[elementType][indexSprite];
		}
	}
}
