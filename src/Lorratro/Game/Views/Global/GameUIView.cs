/*
 * Runs the in-level HUD. After StartLevel hands it the level data, it counts the elapsed time each
 * frame, shows it as mm:ss and takes away a star each time a threshold passes. It also routes
 * gadget counts to the matching gadget button. The win, lose and pause panels are opened through
 * it, each paired with an audio change. PauseBGM and PlayBGM share savedSfxVolume, so sound
 * effects come back at the volume saved by the last pause.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using Lorratro.Game.Behaviours.Gadgets;
using Lorratro.Game.Constants;

namespace Lorratro.Game.Views.Global
{
    public class GameUIView : View
    {
        public WinScreenView winScreen;
        public LoseScreenView loseScreen;
        public PauseView pauseView;
        public Text timeText;
        public StarsBehaviour stars;
        public Text levelNumber;
        public GadgetButtonView grappleButton;
        public GadgetButtonView danceButton;
        public GadgetButtonView concussionButton;
        public GadgetButtonView empButton;
        public GadgetButtonView flashButton;
        public SpriteRenderer background;

        float time;
        bool levelStarted;
        /// <summary>
        /// Counts down from 2 and also picks the threshold to check next,
        /// starTresholds[currentThreshold - 1]; at 0 no more stars can be lost.
        /// </summary>
        int currentThreshold = 2;
        float warningThreshold = 10;
        LevelData levelData;
        AudioSource musicAudio;
        AudioSource buttonAudio;

        float savedSfxVolume = 1;

        public Signal<GadgetBehaviour> equipGadget = new Signal<GadgetBehaviour>();
        public Signal starLost = new Signal();
        public Signal<float> setTimeSignal = new Signal<float>();
        public Signal<int[], string[]> loadLevelSignal = new Signal<int[], string[]>();
        internal void init()
        {
            timeText.text = "00:00";
            // Expects at least two AudioSource components: the first plays the level music and the
            // second plays button clicks.
            var audioSources = GetComponents<AudioSource>();
            musicAudio = audioSources[0];
            buttonAudio = audioSources[1];
        }

        void Update()
        {
            // Runs only after StartLevel has set levelData, and stops while
            // GameConstants.enableTimer is false, which the exit door sets when clicked.
            if (levelStarted && GameConstants.enableTimer)
            {
                time += Time.deltaTime;
                // For example time = 125.7 gives minutes 2 and seconds floor(125.7 - 120) = 5,
                // shown as "02:05".
                timeText.text = string.Format("{0:00}:{1:00}", Mathf.FloorToInt(time / 60), Mathf.FloorToInt(time - Mathf.FloorToInt(time / 60) * 60));
                if (currentThreshold != 0)
                {
                    // Warning is called on every frame inside the last warningThreshold seconds.
                    // With starTresholds {90, 60}, star 2 warns after 50 s and goes off after 60
                    // s, then star 1 warns after 80 s and goes off after 90 s.
                    if (time + warningThreshold > levelData.starTresholds[currentThreshold - 1])
                    {
                        stars.Warning(currentThreshold);
                    }

                    if (time > levelData.starTresholds[currentThreshold - 1])
                    {
                        stars.Off(currentThreshold);
                        starLost.Dispatch();
                        currentThreshold--;
                }
            }
            }
        }

        public void StartLevel(LevelData levelData)
        {
            this.levelData = levelData;
            levelStarted = true;
            background.sprite = levelData.background;
            musicAudio.clip = levelData.bgm;
            musicAudio.volume = GameConstants.musicVolume;
            musicAudio.Play();

            // Buttons for gadgets the level lacks are hidden, and nothing here shows them again.
            if (!levelData.emp)
            {
                empButton.gameObject.SetActive(false);
            }
            if (!levelData.concussion)
            {
                concussionButton.gameObject.SetActive(false);
            }
            if (!levelData.grapple)
            {
                grappleButton.gameObject.SetActive(false);
            }
            if (!levelData.dance)
            {
                danceButton.gameObject.SetActive(false);
            }
            if (!levelData.flash)
            {
                flashButton.gameObject.SetActive(false);
            }

        }

        public void ToggleMusic()
        {
            if (GameConstants.musicVolume == 1)
            {
                musicAudio.volume = 0;
            }
            else
            {
                musicAudio.volume = 1;
            }
        }

        public void GadgetUsed(GadgetBehaviour gadget, int amount)
        {
            // Matches the exact runtime type, so a subclass of these gadgets, or any other gadget,
            // updates no button.
            if(gadget.GetType() == typeof(GrappleBehaviour))
            {
                grappleButton.SetAmount(amount);
            }
            else if(gadget.GetType() == typeof(DanceRayBehaviour))
            {
                danceButton.SetAmount(amount);
            }
            else if(gadget.GetType() == typeof(ConcussionBombBagBehaviour))
            {
                concussionButton.SetAmount(amount);
            }
            else if(gadget.GetType() == typeof(EmpBombBagBehaviour))
            {
                empButton.SetAmount(amount);
            }
            else if (gadget.GetType() == typeof(FlashBehaviour))
            {
                flashButton.SetAmount(amount);
            }
        }

        public void ShowWinScreen()
        {
            // Mutes the other audio sources, then reports the elapsed time before the win screen
            // asks for its stats.
            ChangeAudioVolume(0);
            setTimeSignal.Dispatch(time);
            winScreen.Show();
        }

        public void ShowLoseScreen()
        {
            ChangeAudioVolume(0);
            loseScreen.Show();
        }

        public void EquipGadget(GadgetBehaviour gadget)
        {
            equipGadget.Dispatch(gadget);
        }

        public void Pause()
        {
            ChangeAudioVolume(0);
            pauseView.PauseGame();
        }

        public void UnPause()
        {
            ChangeAudioVolume(GameConstants.sfxVolume);
        }

        public void PlayAgain()
        {
            loadLevelSignal.Dispatch(new int[1] { UnityConstants.Scenes.MainMenu }, new string[1] { string.Empty });
        }

        public void PlayButtonAudio()
        {
            buttonAudio.volume = GameConstants.sfxVolume;
            buttonAudio.Play();
        }

        void ChangeAudioVolume(float volume)
        {
            // Sets the volume on every AudioSource in the scene except the one returned by this
            // component's audio property.
            foreach (var audio in FindObjectsOfType<AudioSource>())
            {
                if (audio != this.audio)
                {
                    audio.volume = volume;
                }
            }
        }

        internal void PlayBGM()
        {
            // Resumes the music only if it stopped, restarts game time and restores the
            // sound-effect volume saved by PauseBGM; before any pause, that saved value is 1.
            if (!musicAudio.isPlaying)
                musicAudio.Play();
            Time.timeScale = 1;
            GameConstants.sfxVolume = savedSfxVolume;
        }

        internal void PauseBGM()
        {
            musicAudio.Pause();
            savedSfxVolume = GameConstants.sfxVolume;
            GameConstants.sfxVolume = 0;
            ChangeAudioVolume(0);
        }
    }
}
