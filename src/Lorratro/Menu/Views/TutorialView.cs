/*
 * Pauses the game and shows a paged tutorial, with one indicator image per page that is dimmed
 * except for the current page. ShowTutorial opens either the full tutorial from page 0 with
 * navigation, or a single page with the buttons hidden. Next, Previous and GotoPage switch pages
 * through DeactivePage and ActivatePage, and CloseTutorial restores the saved time scale.
 */
using UnityEngine;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace Lorratro.Menu.Views
{
	public class TutorialView : View
	{
		public GameObject nextButton;
		public GameObject previousButton;
		public List<GameObject> pages;
		public List<Image> pageIndicators;
		public GameObject buttons;
		private int currentPage;
		private float cachedTimeScale;

		internal void init() {
			// Hides the object after a short delay rather than at once.
			this.Invoke("DisableFix", 0.01f);
		}

		private void DisableFix() {
			gameObject.SetActive (false);
		}

		public void ShowTutorial(int page)
		{
			// Saved so that CloseTutorial can restore the earlier speed after the pause.
			cachedTimeScale = Time.timeScale;
			Time.timeScale = 0;
			gameObject.SetActive (true);
			for (int i = 0; i < pages.Count; i++) {
				pages[i].SetActive(false);
				// The last argument makes the fade ignore time scale, so it still runs while
				// paused; pageIndicators needs at least as many entries as pages.
				pageIndicators[i].CrossFadeAlpha(0.5f, 0.1f, true);
			}
			if (page != -1) {
				currentPage = page;
				if(page==4) {
					nextButton.SetActive (true);
					previousButton.SetActive (true);
					buttons.SetActive (false);
				}
				else
				{
					nextButton.SetActive (false);
					previousButton.SetActive (false);
					buttons.SetActive (false);
				}
			} else {
				currentPage = 0;
				nextButton.SetActive (true);
				previousButton.SetActive (true);
				buttons.SetActive (true);
			}
			ActivatePage();
		}

		public void CloseTutorial()
		{
			Time.timeScale = cachedTimeScale;
			gameObject.SetActive (false);
		}

		public void NextPage()
		{
			DeactivePage ();
			currentPage++;
			ActivatePage ();
		}

		public void PreviousPage()
		{
			DeactivePage ();
			currentPage--;
			ActivatePage ();
		}

		public void GotoPage(int pageNumber)
		{
			DeactivePage ();
			currentPage = pageNumber;
			ActivatePage ();
		}

		private void ActivatePage()
		{
			pages [currentPage].SetActive (true);
			pageIndicators [currentPage].CrossFadeAlpha (1.0f, 0.1f, true);
			// With buttons hidden, Previous shows only on page 5 and Next only on page 4, so those
			// two pages link to each other; otherwise the first and last pages hide them.
			if (currentPage == 0 || (!buttons.activeSelf && currentPage!=5)) {
				previousButton.SetActive (false);
			} else {
				previousButton.SetActive (true);
			}
			if (currentPage == pages.Count - 1 || (!buttons.activeSelf && currentPage!=4)) {
				nextButton.SetActive (false);
			} else {
				nextButton.SetActive (true);
			}
		}

		private void DeactivePage()
		{
			pages [currentPage].SetActive (false);
			pageIndicators [currentPage].CrossFadeAlpha (0.5f, 0.1f, true);
		}
	}
}
