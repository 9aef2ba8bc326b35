using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows a number with sprites. One digit sprite per character, named after the font
/// ("number_blue_" + the character), in a row centred on this object.
/// </summary>
public class NumberSpriteManager : MonoBehaviour
{
	public enum FONT_TYPE
	{
		TYPE_BLUE,
		TYPE_RED,
		TYPE_YELLOW,

		/// <summary>
		/// Keeps the current font.
		/// </summary>
		MAX,
	}

	private static readonly string[] FONT_NAME = { "number_blue_", "number_red_", "number_yellow_" };

	[SerializeField] private FONT_TYPE mFontType = FONT_TYPE.TYPE_BLUE;
	// 1文字の幅
	[SerializeField] private float mDigitWidth = 40.0f;
	[SerializeField] private List<tk2dSprite> mDigits = new List<tk2dSprite>();
	[SerializeField] private string mNumber = "";
	[SerializeField] private float mSpace = 1.0f;
	[SerializeField] private float mWidthScale = 1.0f;
	[SerializeField] private float mAlpha = 1.0f;

	/// <summary>
	/// _space is the distance between digits in digit widths (below 0: as it is). Called every
	/// frame for the score, so nothing is redone when nothing changed.
	/// </summary>
	public void SetNumber(string _number, float _space = -1.0f, FONT_TYPE _font = FONT_TYPE.MAX)
	{
		bool changed = _number != mNumber || (_space >= 0.0f && _space != mSpace) || (_font != FONT_TYPE.MAX && _font != mFontType);
		if (!changed)
		{
			return;
		}
		mNumber = _number;
		if (_space >= 0.0f)
		{
			mSpace = _space;
		}
		if (_font != FONT_TYPE.MAX)
		{
			mFontType = _font;
		}
		UpdateDigits();
	}

	public void SetFont(FONT_TYPE _font)
	{
		if (_font != FONT_TYPE.MAX)
		{
			mFontType = _font;
			UpdateDigits();
		}
	}

	public void SetAlpha(float _alpha)
	{
		mAlpha = Mathf.Clamp01(_alpha);
		UpdateDigits();
	}

	// 文字の横幅の倍率（1、2桁なら0.5）
	public void SetWidthScale(float _scale)
	{
		mWidthScale = _scale;
		UpdateDigits();
	}

	private void UpdateDigits()
	{
		while (mDigits.Count < mNumber.Length)
		{
			GameObject digit = new GameObject("Digit");
			digit.transform.SetParent(transform, false);
			mDigits.Add(digit.AddComponent<tk2dSprite>());
		}

		for (int i = 0; i < mDigits.Count; ++i)
		{
			tk2dSprite digit = mDigits[i];
			digit.gameObject.SetActive(i < mNumber.Length);
			if (i >= mNumber.Length)
			{
				continue;
			}
			digit.SetSprite(FONT_NAME[(int)mFontType] + mNumber[i]);
			digit.scale = new Vector3(mWidthScale, 1.0f, 1.0f);
			Color color = digit.color;
			color.a = mAlpha;
			digit.color = color;
			// 中央揃え
			digit.transform.localPosition = new Vector3((i - (mNumber.Length - 1) * 0.5f) * mDigitWidth * mWidthScale * mSpace, 0.0f, 0.0f);
		}
	}
}
