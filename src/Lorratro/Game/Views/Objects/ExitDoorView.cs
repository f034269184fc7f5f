/*
 * Level exit door that the player clicks once to finish the level. The click stops the HUD timer
 * through GameConstants.enableTimer and plays the open animation and sound. Half a second later it
 * reports the goal as "exitDoor", and after another half second it draws the door sprites in front
 * of the player and closes the door. When hasHeadHunter is set, init asks listeners to show the
 * head hunter at the door, and LevelLoaded plays its laugh sequence.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.signal.impl;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using Lorratro.Game.Behaviours.Gadgets;
using Lorratro.Game.Views.Characters.Players;
using Lorratro.Game.Views.Global;

namespace Lorratro.Game.Views.Objects
{
    public class ExitDoorView : ClickableView
    {
        public List<Renderer> sprites;
        public bool hasHeadHunter;
        public bool headHunterRight;
        public Transform headHunter;
        public AudioClip open;
        public AudioClip close;
        public AudioClip headHunterLaugh;

        Animator animator;
        bool clicked;
        public Signal<string> goalClickedSignal = new Signal<string>();
        public Signal<Transform> showHeadHunterSignal = new Signal<Transform>();

        internal void init()
        {
            animator = GetComponent<Animator>();
            if (hasHeadHunter)
            {
                showHeadHunterSignal.Dispatch(transform);
            }
        }

        public void LevelLoaded()
        {
            if (hasHeadHunter)
            {
                StartCoroutine(HeadHunterSequence());
            }
        }

        IEnumerator HeadHunterSequence()
        {
            animator.SetTrigger("headHunter");
            audio.volume = GameConstants.sfxVolume;
            audio.PlayOneShot(headHunterLaugh);
            if (headHunterRight)
            {
                // A negative x scale mirrors the head hunter so it faces the other way.
                headHunter.localScale = new Vector3(-1, 1, 1);
            }
            yield return new WaitForSeconds(2.5f);
            audio.PlayOneShot(close);
        }

        protected override void OnClicked()
        {
            // The clicked flag makes the exit sequence run only once, even if the player clicks
            // again during it.
            if (clicked)
                return;
            base.OnClicked();
            clicked = true;
            StartCoroutine("DelayClick");
        }

        IEnumerator DelayClick()
        {
            GameConstants.enableTimer = false;
            animator.SetTrigger("open");
            audio.volume = GameConstants.sfxVolume;
            audio.PlayOneShot(open);
            // WaitForSeconds counts scaled time, so these pauses stop while Time.timeScale is 0.
            yield return new WaitForSeconds(0.5f);
            goalClickedSignal.Dispatch("exitDoor");
            yield return new WaitForSeconds(0.5f);
            foreach(Renderer sprite in sprites)
            {
                // Sets the sorting layer by its ID.
                sprite.sortingLayerID = UnityConstants.SortingLayers.InFrontOfPlayer;
            }
            animator.SetTrigger("close");
            yield return new WaitForSeconds(0.25f);
            audio.volume = GameConstants.sfxVolume;
            audio.PlayOneShot(close);
        }
    }
}
