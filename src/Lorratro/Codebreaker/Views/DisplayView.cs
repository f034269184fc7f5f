/*
 * Shows a row of code characters as sprites on child Image components. Awake collects the direct
 * children named "Character" and, by a scene-wide search, the "Placement" children of
 * PlacementPanel, both in hierarchy order. LoadCharacterSprites must supply the sprite list before
 * SetDisplayCharacters maps ids to sprites by list position. Init hides every image, and
 * ShowCharacter then reveals one slot and its placement object at a time.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using System;

namespace Lorratro.Codebreaker.Views
{
	[Serializable]
	public class CharacterMapping
	{
		public int id;
		public Sprite sprite;
	}

    public class DisplayView : View
    {

		[HideInInspector]
		public List<Sprite> CharacterSprites;

		private List<Image> _characterImages;
		private List<GameObject> _placementGOs;
		private AudioSource _codeAppearSound;

		private void Awake()
		{
			GetCharacterImages();
			GetPlacementGOs();
			_codeAppearSound = GetComponent<AudioSource>();
		}

		internal void Init()
		{
			HideCharacters();
		}

		internal void SetDisplayCharacters(List<int> characterIds)
		{
			var index = 0;
			foreach (var charId in characterIds)
			{
				// Ids index CharacterSprites and fill slots left to right, so ids {3, 0} put the
				// fourth sprite in slot 0 and the first in slot 1; more ids than "Character"
				// children throws ArgumentOutOfRangeException.
				_characterImages[index].sprite = CharacterSprites[charId];
				_characterImages[index].gameObject.SetActive(true);
				index++;
			}
		}

		internal void ShowCharacter(int characterIndex)
		{
			_placementGOs[characterIndex].SetActive(true);
			_characterImages[characterIndex].enabled = true;
		}

		internal void HideCharacters()
		{
			foreach (Image img in _characterImages)
			{
				img.enabled = false;
			}
		}

		private void GetCharacterImages()
		{
			_characterImages = new List<Image>();
			foreach (Transform child in transform)
			{
				if (child.gameObject.name == "Character")
				{
					_characterImages.Add(child.gameObject.GetComponent<Image>());
				}
			}
		}

		private void GetPlacementGOs()
		{
			_placementGOs = new List<GameObject>();
			// GameObject.Find searches the scene for an active object of that name; if none is
			// found the list stays empty and any ShowCharacter call throws on the index.
			var placementPanel = GameObject.Find("PlacementPanel");

			if (placementPanel != null)
			{
				foreach (Transform child in placementPanel.transform)
				{
					if (child.gameObject.name == "Placement")
					{
						_placementGOs.Add(child.gameObject);
					}
				}
			}
		}

		internal void LoadCharacterSprites(List<Sprite> characterSprites)
		{
			CharacterSprites = characterSprites;
		}

		internal void PlayCodeAppearSound()
		{
			_codeAppearSound.volume = GameConstants.sfxVolume;
			_codeAppearSound.Play();
		}
    }
}
