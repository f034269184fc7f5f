/*
 * Door that opens while it is unlocked and the player is in its trigger. Entering plays the open
 * animation and disables the door body's collider, and leaving closes it again. A locked door
 * stays shut until Interact unlocks it. A permanently locked door has its indicator hidden and its
 * trigger disabled at init, so it does not detect the player.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace Lorratro.Game.Views.Objects
{
    public class DoorView : InteractiveView
    {
        public GameObject doorBody;
        public tk2dSprite indicator;
        public bool locked;
        public bool permanentlyLocked;
        public AudioClip open;
        public AudioClip close;

        Animator animator;
        bool opened;
        AudioSource audioSource;

        internal void init()
        {
            animator = GetComponent<Animator>();
            audioSource = GetComponent<AudioSource>();
            if(permanentlyLocked)
            {
                indicator.gameObject.SetActive(false);
                collider2D.enabled = false;
            }
            else if(locked)
            {
                indicator.SetSprite("doorLocked");
            }
            else
            {
                indicator.SetSprite("doorUnlocked");
            }
        }

        public override void Interact()
        {
            locked = false;
            indicator.SetSprite("doorUnlocked");
            // Disabling and re-enabling the trigger lets a player already standing in it be
            // reported again through OnTriggerEnter2D, so the door opens without the player
            // stepping out.
            collider2D.enabled = false;
            collider2D.enabled = true;
        }

        void Open()
        {
            animator.SetTrigger("open");
            doorBody.collider2D.enabled = false;
            opened = true;
            audioSource.volume = GameConstants.sfxVolume;
            audioSource.PlayOneShot(open);
        }

        void Close()
        {
            animator.SetTrigger("close");
            doorBody.collider2D.enabled = true;
            opened = false;
            audioSource.volume = GameConstants.sfxVolume;
            audioSource.PlayOneShot(close);
        }

        public void OnTriggerEnter2D(Collider2D other)
        {
            if (other.tag == Constants.TagConstants.PLAYER && !locked)
            {
               Open();
            }
        }

        public void OnTriggerExit2D(Collider2D other)
        {
            // Closing requires the door to have opened, so leaving a door that never opened plays
            // no close sound.
            if (other.tag == Constants.TagConstants.PLAYER && !locked && opened)
            {
                Close();
            }
        }
    }
}
