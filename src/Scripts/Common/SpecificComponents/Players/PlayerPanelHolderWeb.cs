/*
 * When Start runs, assigns the fixed player index 1 to every IIndexed component under this object,
 * inactive ones included.
 */
using System.Collections.Generic;
using SolreTec.Common.Tools.Indexing;
using UnityEngine;

namespace SolreTec.SingleGameCommon.Players
{
	public class PlayerPanelHolderWeb : MonoBehaviour
	{
		protected const int PLAYER_INDEX = 1;		
		
	    protected virtual void Start()
	    {	   
		    GetComponentsInChildren(true, _indexedSubscribers);
		    foreach (var t in _indexedSubscribers)
		    {	    
			    t.Index = PLAYER_INDEX;
		    }
	    }
	    
	    protected List<IIndexed> _indexedSubscribers = new List<IIndexed>();
	}
}
