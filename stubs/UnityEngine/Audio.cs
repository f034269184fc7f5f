// Stand-in for the Unity engine (UnityEngine): audio sources and clips as plain state; nothing is heard.
namespace UnityEngine
{
	/// <summary>
	/// A blank placeholder sound, known by its name.
	/// </summary>
	public sealed class AudioClip : Object
	{
		public AudioClip()
		{
		}
	}

	/// <summary>
	/// Plays its clip from Play() until Stop() or Pause() (clips have no length here), or until it is
	/// disabled or its object deactivated.
	/// </summary>
	public sealed class AudioSource : Behaviour
	{
		[SerializeField]
		internal AudioClip m_Clip;
		[SerializeField]
		internal float m_Volume = 1f;
		[SerializeField]
		internal bool m_Loop;

		private bool m_Playing;

		public AudioClip clip
		{
			get { return m_Clip; }
			set { m_Clip = value; }
		}

		public float volume
		{
			get { return m_Volume; }
			set { m_Volume = value < 0f ? 0f : (value > 1f ? 1f : value); }
		}

		public bool loop
		{
			get { return m_Loop; }
			set { m_Loop = value; }
		}

		public bool isPlaying
		{
			get { return m_Playing; }
		}

		// Host-only: the clip given to the last PlayOneShot (null if none yet).
		public AudioClip lastOneShot { get; private set; }

		public void Play()
		{
			// Nothing plays without a clip, or on a source that is off.
			m_Playing = m_Clip != null && isActiveAndEnabled;
		}

		public void Stop()
		{
			m_Playing = false;
		}

		public void Pause()
		{
			m_Playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			lastOneShot = clip;
		}

		internal override void HostDisabled()
		{
			base.HostDisabled();
			m_Playing = false;
		}
	}
}
