/*
 * Shows the model's TcpStatsData string in a text field on a 0.05-second loop, and destroys itself
 * in Awake unless the debug_tcp command-line flag is set.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using TMPro;
using UnityEngine;

namespace SolreTec.Common.Tools
{
	public class TcpTestWindow : MonoBehaviourTool
	{
		[SerializeField] private TMP_Text _text;
		
		public TcpTestWindow()
		{
			AddAwake(AwakeThis);
			AddLoop(UpdateInfo, 0.05f);
		}

		private void AwakeThis()
		{
			if (!CommandLineArgs.GetFlagBool("debug_tcp"))
			{
				Destroy(gameObject);
			}
		}
		
		void UpdateInfo()
		{
			_text.text = Model.GetString("TcpStatsData");
		}
	}
}
