// Stand-in for the Unity engine (UnityEngine): the UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems)
// as plain state — nothing is laid out or drawn; a button is pressed by invoking its onClick.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight
	}

	public struct UIVertex
	{
		public Vector3 position;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	/// <summary>
	/// Calls its listeners, in the order added, when invoked.
	/// </summary>
	public class UnityEvent
	{
		private readonly List<UnityAction> m_Listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			if (call != null)
				m_Listeners.Add(call);
		}

		public void RemoveListener(UnityAction call)
		{
			m_Listeners.Remove(call);
		}

		public void Invoke()
		{
			foreach (UnityAction call in m_Listeners.ToArray())
				call();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive()
		{
			return isActiveAndEnabled;
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;
	using UnityEngine.EventSystems;

	public abstract class Graphic : UIBehaviour
	{
		[SerializeField]
		internal Color m_Color = new Color(1f, 1f, 1f, 1f);

		public Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public virtual void SetVerticesDirty()
		{
		}

		/// <summary>
		/// Sets the colour's alpha at once (no fade over time here).
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			Color c = m_Color;
			c.a = alpha;
			m_Color = c;
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Text : MaskableGraphic
	{
		[SerializeField]
		internal string m_Text = "";
		[SerializeField]
		internal int m_FontSize = 14;
		[SerializeField]
		internal TextAnchor m_Alignment = TextAnchor.UpperLeft;

		public string text
		{
			get { return m_Text; }
			set { m_Text = value ?? ""; }
		}

		public int fontSize
		{
			get { return m_FontSize; }
			set { m_FontSize = value; }
		}

		public TextAnchor alignment
		{
			get { return m_Alignment; }
			set { m_Alignment = value; }
		}
	}

	public class Image : MaskableGraphic
	{
		[SerializeField]
		internal Sprite m_Sprite;

		public Sprite sprite
		{
			get { return m_Sprite; }
			set { m_Sprite = value; }
		}

		/// <summary>
		/// Sizes the image to its sprite; there is no layout here, so nothing changes.
		/// </summary>
		public void SetNativeSize()
		{
		}
	}

	public class Selectable : UIBehaviour
	{
		[SerializeField]
		internal bool m_Interactable = true;

		public bool interactable
		{
			get { return m_Interactable; }
			set { m_Interactable = value; }
		}
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick
		{
			get { return m_OnClick; }
			set { m_OnClick = value; }
		}
	}

	public abstract class LayoutGroup : UIBehaviour
	{
	}

	public class GridLayoutGroup : LayoutGroup
	{
		[SerializeField]
		internal Vector2 m_CellSize = new Vector2(100f, 100f);
		[SerializeField]
		internal Vector2 m_Spacing = new Vector2(0f, 0f);

		public Vector2 cellSize
		{
			get { return m_CellSize; }
			set { m_CellSize = value; }
		}

		public Vector2 spacing
		{
			get { return m_Spacing; }
			set { m_Spacing = value; }
		}
	}

	/// <summary>
	/// An effect that changes the vertices of the Graphic beside it (never called here: nothing is
	/// drawn).
	/// </summary>
	public abstract class BaseVertexEffect : UIBehaviour
	{
		protected Graphic graphic
		{
			get { return GetComponent<Graphic>(); }
		}

		public abstract void ModifyVertices(List<UIVertex> verts);
	}
}
