/*
 * Grappling gadget: Fire casts a ray up to 10 units and, on a hit, runs a coroutine that sends the
 * hook to the hit height, then pulls the player up while reeling the hook in, and leaves the
 * player hanging. The transitioning flag blocks Unequip and the detach check until that sequence
 * ends. While hanging, Update probes above the hook and calls EquipGadget on the player once
 * nothing is there. A missed shot calls EquipGadget at once.
 */
using UnityEngine;
using System.Collections;

namespace Lorratro.Game.Behaviours.Gadgets
{
	public class GrappleBehaviour : GadgetBehaviour
	{
		public GameObject hook;
		public GameObject line;
		public AudioClip shoot;
		public AudioClip connect;
		public AudioClip zipUp;
		public AudioClip land;
		public AudioClip disconnect;
		private bool transitioning = false;

		public override void InitializeGadget ()
		{
			hook.SetActive(false);
			line.SetActive(false);
		}
		
		public virtual void Update()
		{
			base.Update();
			if (inUse && !transitioning)
			{
				// A 0.1-unit ray upward from the hook checks it still touches something in
				// layerMask.
				RaycastHit2D hit = Physics2D.Raycast(hook.transform.position, Vector2.up, 0.1f, layerMask);
				if (!hit) player.EquipGadget(this);
			}
		}
		
		public override bool Unequip ()
		{
			if (transitioning) return false;
			base.Unequip();
			audio.PlayOneShot(disconnect);
			ammunition = 0;
			inUse = false;
			hook.SetActive(false);
			hook.transform.localPosition = Vector3.zero;
			return true;
		}
		
		public override void Fire (Vector2 direction)
		{
			// A second shot is ignored while a grapple is active.
			if (inUse) return;
			base.Fire(direction);
			RaycastHit2D hit = Physics2D.Raycast(transform.position, direction, 10.0f, layerMask);
			if (hit)
			{
				ammunition = 1;
				player.body.animator.SetTrigger("grappleStart");
				inUse = true;
				transitioning = true;
				StartCoroutine(Shoot(hit.point));
			}
			else
			{
				player.EquipGadget(this);
			}
		}

		private void FixedUpdate()
		{
			if (inUse)
			{
				// Y scale is hook distance plus the line's local y offset, times 25; e.g. distance
				// 2 and offset 0.2 give 55.
				line.transform.localScale = new Vector3(1, (Vector3.Distance(hook.transform.position, line.transform.position) + line.transform.localPosition.y) * 25, 1);
			}
		}
		
		private IEnumerator Shoot(Vector2 hitPoint)
		{
			// Each leg lasts distance/13 seconds, e.g. 6.5 units gives 0.5 s.
			float time = Vector3.Distance(hitPoint, player.gameObject.transform.position) / 13f;
			audio.volume = GameConstants.sfxVolume;

			yield return new WaitForSeconds(0.1f);

			audio.PlayOneShot(shoot);
			hook.SetActive(true);
			line.SetActive(true);

			Hashtable hookOut = new Hashtable();
			hookOut.Add("y", hitPoint.y);
			hookOut.Add("time", time);
			hookOut.Add("easetype", iTween.EaseType.linear);
			iTween.MoveTo(hook, hookOut);

			yield return new WaitForSeconds(time);
			audio.PlayOneShot(connect);
			audio.clip = zipUp;
			audio.Play();
			hook.GetComponent<Animator>().SetTrigger("hit");

			Hashtable playerUp = new Hashtable();
			// The player stops 1.4 units below the hit point.
			playerUp.Add("y", hitPoint.y - 1.4f);
			playerUp.Add("time", time);
			playerUp.Add("easetype", iTween.EaseType.linear);

			Hashtable hookIn = new Hashtable();
			hookIn.Add("y", -0.51f);
			hookIn.Add("time", time);
			hookIn.Add("islocal", true);
			hookIn.Add("easetype", iTween.EaseType.linear);

			iTween.MoveTo(player.gameObject, playerUp);
			iTween.MoveTo(hook, hookIn);
			player.body.animator.SetTrigger("grappleUp");

			yield return new WaitForSeconds(time);
			audio.Stop();
			audio.PlayOneShot(land);
			line.SetActive(false);
			player.body.animator.SetTrigger("grappleHang");
			// Only from here can Unequip succeed and Update's detach check run.
			transitioning = false;
		}
	}
}
