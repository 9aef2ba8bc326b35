/*
 * Caches the TextMesh in Awake; in Start it swaps in mEnglishString when ENGLISH_FLG is set and
 * English is active, then applies mColor.
 */
using UnityEngine;

public class TextController : MonoBehaviour {

	public Color mColor;

	public bool ENGLISH_FLG;
	public string mEnglishString;

	private TextMesh mText;

	void Awake()
	{
		mText = transform.GetComponent<TextMesh>();
	}

	// Use this for initialization
	void Start () {

		if( ENGLISH_FLG == true && Define.IsEnglishLanguage() ) { 
			mText.text = mEnglishString;
		}

		mText.color = mColor;
	}
}
