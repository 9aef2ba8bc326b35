/*
 * Wraps a tk2d button whose texture is chosen by its number. A click sends ClickAreaButton with a
 * one-based number to a target object. Scale changes are made relative to the size captured in
 * Awake.
 */
using UnityEngine;

public class AreaButton : MonoBehaviour
{
	private GameObject mSendTarget;
	private int mButtonNo;
	private tk2dButtonController mButton;

	private Vector2	mDefScale;

	void Awake()
	{
		mButton = GetComponent<tk2dButtonController>();
		mButtonNo = 0;

		// Captured once, so repeated ButtonExpansion calls multiply the original scale rather than
		// compounding.
		mDefScale = mButton.Scale;
	}

	public void SetSendTarget(GameObject _target)
	{
		mSendTarget = _target;
	}

	public void SetButtonNo(int _no)
	{
		mButtonNo = _no;
		mButton.TextureName = "btn_area" + _no;
	}

	public tk2dButtonController GetButton()
	{
		return mButton;
	}

	public void ClickAreaButton()
	{
		// Adds 1, so button 0 sends 1; Scene_StageSelect.ClickAreaButton subtracts it again to get
		// area 0.
		mSendTarget.SendMessage("ClickAreaButton", mButtonNo + 1);
	}

	public void ButtonExpansion(float _mag)
	{
		mButton.Scale = mDefScale * _mag;
	}

	public void ResetScale()
	{
		mButton.Scale = mDefScale;
	}

	public void SetColor(Color _color)
	{
		mButton.ColorA = _color.a;

		mButton.ColorR = _color.r;
		mButton.ColorG = _color.g;
		mButton.ColorB = _color.b;
	}

	public void SetColor(float _r, float _g, float _b, float _a)
	{
		mButton.ColorR = _r;
		mButton.ColorG = _g;
		mButton.ColorB = _b;
		mButton.ColorA = _a;
	}
}
