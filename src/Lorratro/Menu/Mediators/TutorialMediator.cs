/*
 * Calls init on the tutorial view when the mediator registers. From then until removal, it opens
 * the view at the page carried by each ShowTutorialSignal.
 */
using strange.extensions.mediation.impl;
using Lorratro.Main.Signals;
using Lorratro.Menu.Views;

namespace Lorratro.Menu.Mediators
{
	public class TutorialMediator : Mediator
	{
		[Inject] public TutorialView view { get; set; }

		[Inject] public ShowTutorialSignal showTutorialSignal { get; set; }

		public override void OnRegister()
		{
			view.init();
			showTutorialSignal.AddListener(ShowTutorial);
		}

		public override void OnRemove()
		{
			// The signal is a shared singleton, so without this it would keep calling this
			// mediator after removal.
			showTutorialSignal.RemoveListener(ShowTutorial);
		}

		private void ShowTutorial(int page)
		{
			view.ShowTutorial(page);
		}
	}
}
