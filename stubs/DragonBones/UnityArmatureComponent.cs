// Stand-in for the DragonBones Unity runtime: the armature component and its animation, playing blank animations on the game clock.
using System.Collections.Generic;
using UnityEngine;

namespace DragonBones
{
	public class UnityArmatureComponent : MonoBehaviour
	{
		/// <summary>The play count that the (blank) animation data gives, used when Play asks for -1; 0 loops.</summary>
		public int playTimes;

		private Animation _Animation;
		internal readonly List<ListenerDelegate<EventObject>> _Complete = new List<ListenerDelegate<EventObject>>();

		public Animation animation
		{
			get
			{
				if (_Animation == null) _Animation = new Animation(this);
				return _Animation;
			}
		}

		public void AddEventListener(string type, ListenerDelegate<EventObject> listener)
		{
			if (type == "complete") _Complete.Add(listener);
		}

		private void Update()
		{
			if (_Animation != null) _Animation.AdvanceTime(Time.deltaTime);
		}
	}

	public class Animation
	{
		/// <summary>Length in seconds of every blank animation.</summary>
		public const float Length = 1f;

		private readonly UnityArmatureComponent _Owner;
		private float _Left;
		private bool _Loop;

		public Animation(UnityArmatureComponent owner)
		{
			_Owner = owner;
		}

		public bool isPlaying { get; private set; }

		public AnimationState Play(string animationName = null, int playTimes = -1)
		{
			if (playTimes < 0) playTimes = _Owner.playTimes;
			_Loop = playTimes <= 0;
			_Left = Length * (_Loop ? 1 : playTimes);
			isPlaying = true;
			return new AnimationState { name = animationName };
		}

		internal void AdvanceTime(float passedTime)
		{
			if (!isPlaying || _Loop) return;
			_Left -= passedTime;
			if (_Left > 0) return;
			isPlaying = false;
			foreach (var listener in _Owner._Complete.ToArray()) listener("complete", new EventObject());
		}
	}

	public class AnimationState
	{
		public string name;
	}

	public class EventObject
	{
	}

	public class Armature
	{
	}

	public class WorldClock
	{
	}

	public class TextureData
	{
	}
}
