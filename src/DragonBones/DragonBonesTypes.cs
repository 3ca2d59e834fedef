/*
 * Shared enums and interfaces for the DragonBones animation runtime: display, blend, armature and
 * bounding-box kinds, fade-out modes, and the event dispatch contract that armature proxies
 * implement.
 */
using UnityEngine;

namespace DragonBones
{
	public enum ActionType
	{
		None = -1,
		Play = 0,
	}

	public enum BlendMode
	{
		None = -1,
		Normal = 0,
		Add = 1,
		Alpha = 2,
		Darken = 3,
		Difference = 4,
		Erase = 5,
		HardLight = 6,
		Invert = 7,
		Layer = 8,
		Lighten = 9,
		Multiply = 10,
		Overlay = 11,
		Screen = 12,
		Subtract = 13,
	}

	public enum ArmatureType
	{
		None = -1,
		Armature = 0,
		MovieClip = 1,
		Stage = 2,
	}

	internal enum BoneTransformDirty
	{
		None = 0,
		Self = 1,
		All = 2,
	}

	public enum BoundingBoxType
	{
		None = -1,
		Rectangle = 0,
		Ellipse = 1,
		Polygon = 2,
	}

	public enum DisplayType
	{
		None = -1,
		Image = 0,
		Armature = 1,
		Mesh = 2,
		BoundingBox = 3,
	}

	public enum EventType
	{
		None = -1,
		Frame = 10,
		Sound = 11,
	}

	/// <summary>
	/// Values are distinct bits, so codes for one point can be OR-ed together, with 0 meaning
	/// inside.
	/// </summary>
	internal enum OutCode
	{
		InSide = 0,
		Left = 1,
		Right = 2,
		Top = 4,
		Bottom = 8,
	}

	/// <summary>
	/// Implementers hold a WorldClock reference and advance by the time passed to AdvanceTime.
	/// </summary>
	public interface IAnimatable
	{
		WorldClock clock { get; set; }

		void AdvanceTime(float passedTime);
	}

	/// <summary>
	/// Listeners receive the event type string along with the payload.
	/// </summary>
	public delegate void ListenerDelegate<T>(string type, T eventObject);

	public enum AnimationFadeOutMode
	{
		None = 0,
		SameLayer = 1,
		SameGroup = 2,
		SameLayerAndGroup = 3,
		All = 4,
	}

	public interface IEventDispatcher<T>
	{
		bool HasEventListener(string type);

		void AddEventListener(string type, ListenerDelegate<T> listener);

		void RemoveEventListener(string type, ListenerDelegate<T> listener);

		void DispatchEvent(string type, T eventObject);
	}

	public interface IArmatureProxy : IEventDispatcher<EventObject>
	{
		Armature armature { get; }

		Animation animation { get; }

		void _onClear();

		void Dispose(bool disposeProxy);
	}
}
