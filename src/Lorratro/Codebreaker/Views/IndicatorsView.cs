/*
 * Animates a row of strike indicators, gathered in Awake as direct children named
 * "StrikeIndicator" in hierarchy order, by firing on, off or newly-gained triggers on their
 * Animators.
 */
using UnityEngine;
using System.Collections.Generic;
using strange.extensions.mediation.impl;

namespace Lorratro.Codebreaker.Views
{
    public class IndicatorsView : View
    {
		public Sprite NoStrikeSprite;
		public Sprite StrikeSprite;
		public List<Animator> _strikeIndicatorAnims;

		private void Awake()
		{
			GetStrikeIndicatorAnims();
		}

		internal void Init()
		{

		}

		private void GetStrikeIndicatorAnims()
		{
			_strikeIndicatorAnims = new List<Animator>();
			foreach (Transform child in transform)
			{
				if (child.gameObject.name == "StrikeIndicator")
				{
					_strikeIndicatorAnims.Add(child.gameObject.GetComponent<Animator>());
				}
			}
		}

		internal void SetStrikeIndicators(int numStrikes)
		{
			// With three indicators and numStrikes 1, the first gets strikeOn and the other two
			// strikeOff.
			for (int i = 0; i < _strikeIndicatorAnims.Count; i++)
			{
				if (i < numStrikes)
				{
					_strikeIndicatorAnims[i].SetTrigger("strikeOn_trigger");
				}
				else
				{
					_strikeIndicatorAnims[i].SetTrigger("strikeOff_trigger");
				}
			}
		}

		internal void ShowNewStrike(int numStrikes)
		{
			// numStrikes is a 1-based count, so the newest strike sits at index numStrikes-1;
			// counts above the indicator total are skipped, while a count of zero indexes -1 and
			// throws.
			if (numStrikes <= _strikeIndicatorAnims.Count)
			{
				_strikeIndicatorAnims[numStrikes - 1].SetTrigger("strikeGet_trigger");
			}
		}
    }
}
