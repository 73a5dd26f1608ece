/*
 * Base for a cup visual that can be recoloured by cup colour.
 */
using UnityEngine;

namespace SolreTec.Plinko.Views.GridObjects.Cups {
	public abstract class ACupElement : MonoBehaviour {
		public abstract void SetColor(ECupColor color);
	}
}
