/*
 * Records which of PlayerView's probe rays hit first, horizontally and vertically, along with the
 * hits. It turns those indices into wall, ledge and edge tests, where -1 means no ray hit.
 */
namespace Lorratro.Game.Views.Characters.Players
{
	using UnityEngine;

	public class PlayerCollisionState
	{
		private  RaycastHit2D hRay;
		private RaycastHit2D vRay;
		private int hIndex = -1;
		private int vIndex = -1;
		
		public void SetHorizontal(int index, RaycastHit2D hit)
		{
			hIndex = index;
			hRay = hit;
		}
		
		public void SetVertical(int index, RaycastHit2D hit)
		{
			vIndex = index;
			vRay = hit;
		}
		
		public RaycastHit2D GetHorizontal()
		{
			return hRay;
		}
		
		public RaycastHit2D GetVertical()
		{
			return vRay;
		}
		
		/// <summary>
		/// Index 0 is the top forward ray, so true means the top ray missed and the one just below
		/// it hit.
		/// </summary>
		public bool LedgeGrab()
		{
			if(hIndex == 1)
				return true;
			return false;
		}
		
		public bool OnEdge()
		{
			if(vIndex > 0)
				return true;
			return false;
		}
		
		public bool AgainstWall()
		{
			if(hIndex == 0)
				return true;
			return false;
		}

		public bool AgainstOneHigh()
		{
			if(hIndex == 5)
				return true;
			return false;
		}
	}
}
