/*
 * Builds keypad buttons from grandchildren of this object and turns each click into
 * viewButtonPressedSignal carrying that button's position in the collected list. GetKeypadButtons
 * must run before ToggleButtons, which throws while the list is still null. Awake takes the first
 * GridLayoutGroup among the children, used by SetButtonsLayout to shift the pad for the hard
 * layout, and two AudioSources that PlayButtonPressedAudio picks between for correct and incorrect
 * input.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace Lorratro.Codebreaker.Views
{
    public class KeypadView : View
    {
		internal Signal<int> viewButtonPressedSignal = new Signal<int>();

	    private List<Button> _keypadButtons;
		private GridLayoutGroup _gridLayoutGroup;
		private AudioSource _correctInputSound;
		private AudioSource _incorrectInputSound;

		private void Awake()
		{
			var layoutGroups = gameObject.GetComponentsInChildren<GridLayoutGroup>();
			if (layoutGroups != null && layoutGroups.Length > 0)
			{
				_gridLayoutGroup = layoutGroups[0];
			}

			var audioSources = GetComponents<AudioSource>();
			// Component order matters: the first AudioSource plays on correct input, the second on
			// incorrect, and fewer than two throws here.
			_correctInputSound = audioSources[0];
			_incorrectInputSound = audioSources[1];
		}

		internal void Init()
		{

		}

		internal void ToggleButtons(bool isInteractable)
	    {
			foreach (Button button in _keypadButtons)
			{
				button.interactable = isInteractable;
			}
	    }

		internal void SetButtonsLayout(bool shouldUseHardLayout)
		{
			if (shouldUseHardLayout)
			{
				// Half a cell plus half the spacing: a cell width of 100 with spacing 10 moves the
				// pad 55 units left.
				float horizontalOffset = _gridLayoutGroup.cellSize.x + _gridLayoutGroup.spacing.x;
				horizontalOffset *= 0.5f;
				
				this.transform.localPosition = new Vector3(transform.localPosition.x - horizontalOffset, transform.localPosition.y, transform.localPosition.z);
			}
		}

		public void GetKeypadButtons(bool shouldGetHardButtons=false)
		{
			_keypadButtons = new List<Button>();
			var buttonIndex = 0;
			foreach (Transform child in transform)
			{
				foreach (Transform grandchild in child)
				{	
					if ( ( grandchild.gameObject.name == "KeypadButton" ) ||
						( shouldGetHardButtons && grandchild.gameObject.name == "KeypadButtonHard" ) )
					{
						_keypadButtons.Add(grandchild.GetComponent<Button>());
						grandchild.gameObject.SetActive(true);
						// Copied into a fresh local so each lambda captures its own index instead
						// of the shared, still-increasing counter.
						var pressedIndex = buttonIndex;
						_keypadButtons[buttonIndex].onClick.AddListener(() => ButtonPressed(pressedIndex));
						buttonIndex++;
					}
				}
			}
		}

		public void ButtonPressed(int index)
		{
			viewButtonPressedSignal.Dispatch(index);
		}

		internal void PlayButtonPressedAudio(bool isGoodInput)
		{
			_correctInputSound.volume = GameConstants.sfxVolume;
			_incorrectInputSound.volume = GameConstants.sfxVolume;

			if (!isGoodInput)
			{
				_incorrectInputSound.Play();
			}
			else
			{
				_correctInputSound.Play();
			}
		}
    }
}
