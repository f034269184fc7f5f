/*
 * Base for objects the player clicks when standing near them. A player-tagged trigger contact sets
 * playerInRange and player and lights the glow, and leaving clears them. Update turns a left click
 * on the object into a call to OnClicked, which subclasses override.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Characters.Players;
using Lorratro.Game.Views.Global;
using Lorratro.Game.Constants;

namespace Lorratro.Game.Views.Objects
{
    public class ClickableView : View
    {
        public GameObject glow;
        public BoxCollider2D clickArea;
        public LayerMask layerMask;
        protected bool playerInRange;
        protected PlayerView player;

        internal void init()
        {
            
        }

        protected virtual void Update()
        {
            // Clicks count only while a player is in range and standing on the ground.
            if(playerInRange && player != null && player.controller.isGrounded)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    
                    // A zero direction makes the ray test only the point under the mouse, limited
                    // to layerMask.
                    RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, 1f, layerMask);

                    // Either the separate click area or the object's own collider accepts the
                    // click.
                    if (hit.collider == clickArea || hit.collider == collider2D)
                    {
                        OnClicked();
                    }

                }
            }
        }

        protected virtual void OnClicked()
        {

        }

        protected virtual void OnTriggerEnter2D(Collider2D other)
        {
            if (other.tag == TagConstants.PLAYER)
            {
                // The PlayerView is searched for on the collider's object and its parents.
                PlayerEnterRange(other.GetComponentInParent<PlayerView>());
            }
        }

        protected virtual void OnTriggerExit2D(Collider2D other)
        {
            if (other.tag == TagConstants.PLAYER)
            {
                PlayerExitRange();
            }
        }

        protected void PlayerEnterRange(PlayerView playerView)
        {
            playerInRange = true;
            player = playerView;
            if (glow != null)
                glow.SetActive(true);

        }

        protected void PlayerExitRange()
        {
            playerInRange = false;
            player = null;
            if (glow != null)
                glow.SetActive(false);
        }
    }
}
