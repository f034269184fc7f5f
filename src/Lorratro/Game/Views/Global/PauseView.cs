/*
 * Pause menu with music, sound-effect and captions toggles, plus replay, menu and tutorial
 * actions. init draws the off state for each setting that starts disabled and then hides the
 * panel. PauseGame and UnpauseGame show or hide the panel while stopping or restarting game time.
 * Each toggle reads its current state from the sprite on its image, flips the sprite and label,
 * then sends a signal that carries no value, so listeners must keep their own setting in step.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace Lorratro.Game.Views.Global
{
    public class PauseView : View
    {
        public Image musicToggleImage;
        public Text musicText;
        public Image sfxToggleImage;

        public Text sfxText;

        public Image captionsToggleImage;
        public Text captionsToggleText;

        public Text levelNumber;

        public Sprite toggleOnSprite;
        public Sprite toggleOffSprite;

        public Signal replayLevelSignal = new Signal();
        public Signal<int[], string[]> loadLevelSignal = new Signal<int[], string[]>();
        public Signal toggleMusicSignal = new Signal();
        public Signal toggleSFXSignal = new Signal();
        public Signal toggleCaptionsSignal = new Signal();
        public Signal tutorialSignal = new Signal();

        internal void init(bool musicMuted, bool sfxMuted, bool captionsOn)
        {
            // Only the off look is set here; the on look comes from the sprites and labels the
            // images start with. Only the music image is resized to its new sprite.
            if (musicMuted)
            {
                musicToggleImage.sprite = toggleOffSprite;
                musicToggleImage.SetNativeSize();
                musicText.text = "Music Off";
            }

            if (sfxMuted)
            {
                sfxToggleImage.sprite = toggleOffSprite;
                sfxText.text = "Sound FX Off";
            }


            if (!captionsOn)
            {
                captionsToggleImage.sprite = toggleOffSprite;
                captionsToggleText.text = "Captions Off";
            }

            gameObject.SetActive(false);
        }

        public void PauseGame()
        {
            Time.timeScale = 0;
            gameObject.SetActive(true);
        }

        public void UnpauseGame()
        {
            Time.timeScale = 1;
            gameObject.SetActive(false);
        }

        public void Replay()
        {
            // Time scale goes back to 1 before replaying, since PauseGame left it at 0.
            Time.timeScale = 1;
            replayLevelSignal.Dispatch();
        }

        

        public void Menu()
        {
            Time.timeScale = 1;
            loadLevelSignal.Dispatch(new int[1] { UnityConstants.Scenes.MainMenu }, new string[1] { string.Empty });
        }

        public void MuteMusic()
        {
            // The image's sprite holds the state: when it is toggleOnSprite the toggle turns off,
            // and with any other sprite it turns on.
            if (musicToggleImage.sprite == toggleOnSprite)
            {
                musicToggleImage.sprite = toggleOffSprite;
                musicText.text = "Music Off";
            }
            else
            {
                musicToggleImage.sprite = toggleOnSprite;
                musicText.text = "Music On";
            }

            // Sent after every flip, so each click counts as exactly one toggle for the listener.
            toggleMusicSignal.Dispatch();
        }

        public void MuteSFX()
        {
            if (sfxToggleImage.sprite == toggleOnSprite)
            {
                sfxToggleImage.sprite = toggleOffSprite;
                sfxText.text = "Sound FX Off";
            }
            else
            {
                sfxToggleImage.sprite = toggleOnSprite;
                sfxText.text = "Sound FX On";
            }

            toggleSFXSignal.Dispatch();
        }

        public void ToggleCaptions()
        {
            if(captionsToggleImage.sprite == toggleOnSprite)
            {
                captionsToggleImage.sprite = toggleOffSprite;
                captionsToggleText.text = "Captions Off";
            }
            else
            {
                captionsToggleImage.sprite = toggleOnSprite;
                captionsToggleText.text = "Captions On";
            }

            toggleCaptionsSignal.Dispatch();
        }

        public void Tutorial()
        {
            tutorialSignal.Dispatch();
        }
    }
}
