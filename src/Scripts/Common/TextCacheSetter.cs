/*
 * Sets text on a TMP_Text and replays an optional AxAnim whenever the shown string actually
 * changes. While BlockSetText is true, SetText only stores the latest string. Clearing the block
 * writes that cached string once and then discards it. BlockTime raises the block and schedules
 * its release after the given time.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Anims.AnimCore;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Piggy.Views
{
	[RequireComponent(typeof(TMP_Text))]
	public class TextCacheSetter : MonoBehaviourTool
	{
		private string _cacheStr;
		private bool _blockSetText;
		
		[SerializeField]
		private AxAnim _anim;
		private TMP_Text _text;
		
		public bool BlockSetText
		{
			get => _blockSetText;
			set
			{
				_blockSetText = value;
				if (!value) ApplyCacheText();
			}
		}

		private TMP_Text Text
		{
			get
			{
				if (_text == null)
					_text = GetComponent<TMP_Text>();
				return _text;
			}
		}

		protected TextCacheSetter()
		{
			AddAwake(AwakeThis);
		}

		private void AwakeThis()
		{
			InitComponent();
		}

		public void SetColor(Color clr)
		{
			Text.color = clr;
		}

		protected void InitComponent()
		{
			_text = GetComponent<TMP_Text>();
		}

		protected void SetTextToUI(string text)
		{
			if (_anim != null)
			{
				if (Text.text != text)
					_anim.Play();
			}
			Text.text = text;
		}

		public void SetText(string text)
		{
			if (BlockSetText)
			{
				_cacheStr = text;
				return;
			}

			SetTextToUI(text);
		}

		public void BlockTime(float time)
		{
			BlockSetText = true;
			Path = CPath.Create();
			Path.Wait(time).Action(() => BlockSetText = false);
		}

		private void ApplyCacheText()
		{
			// Only the last string cached during the block is applied; null means no text arrived
			// while blocked.
			if (_cacheStr != null)
				SetTextToUI(_cacheStr);
			_cacheStr = null;
		}
	}
}
