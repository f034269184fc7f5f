/*
 * Shows and hides the alert overlay by setting its own GameObject active in EnterAlert and
 * inactive in ExitAlert.
 */
namespace Lorratro.Game.Views.Global
{
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;
	using strange.extensions.mediation.impl;

	public class AlertOverlayView : View
	{
		public List<Image> overlays;

		internal void init()
		{
		}

		public void EnterAlert()
		{
			gameObject.SetActive (true);
		}

		public void ExitAlert()
		{
			gameObject.SetActive (false);
		}
	}
}
