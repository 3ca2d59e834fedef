/*
 * Shows a pickup: Show sets its type, sprite, position and count, activates it and refreshes the
 * digit sprites, while Hide deactivates it and Start hides it at first. While a move target is
 * set, FixedUpdate slides it toward that target.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Prop : MonoBehaviour
{
	private int _Type;
	private int _Count;
	private GameObject _MoveTarget;

	public GameObject _Icon;
	public GameObject _Pos1;
	public GameObject _Pos2;
	/// <summary>
	/// Digit sprites indexed by digit value.
	/// </summary>
	public List<Sprite> _Number = new List<Sprite>();

	public int Type { get { return _Type; } set { _Type = value; } }
	public int Count { get { return _Count; } set { _Count = value; } }
	public GameObject MoveTarget { get { return _MoveTarget; } set { _MoveTarget = value; } }

	// Use this for initialization
	void Start()
	{
		Hide();
	}

	public void Show(int type, Sprite icon, Vector3 pos, int count)
	{
		_Type = type;
		_Count = count;
		_Icon.GetComponent<SpriteRenderer>().sprite = icon;
		transform.position = pos;
		gameObject.SetActive(true);
		UpdateCountText();
	}

	void UpdateCountText()
	{
		// 小于4为不需要显示数字
		if (_Type < (int)PropType.PropType_Missile)
		{
			_Pos1.SetActive(false);
			_Pos2.SetActive(false);
			return;
		}

		if (_Count >= 10)
		{
			_Pos1.SetActive(true);
			_Pos2.SetActive(true);
			// Two digits, for example count 37 shows sprite 3 at the first position and sprite 7
			// at the second.
			_Pos1.GetComponent<SpriteRenderer>().sprite = _Number[_Count / 10];
			_Pos2.GetComponent<SpriteRenderer>().sprite = _Number[_Count % 10];
		}
		else
		{
			_Pos1.SetActive(true);
			_Pos2.SetActive(false);
			_Pos1.GetComponent<SpriteRenderer>().sprite = _Number[_Count];
		}
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void FixedUpdate()
	{
		if (_MoveTarget != null)
		{
			// MoveTowards caps each step at 5 units per second, so the prop stops on the target
			// instead of overshooting it.
			this.transform.position = Vector3.MoveTowards(transform.position, _MoveTarget.transform.localPosition, 5f * Time.deltaTime);
		}
	}
}
