/*
 * Wraps a tk2dSprite for color, texture, scale and position changes; the sprite is fetched once
 * and cached. Color and scale are structs, so each single-channel setter copies the value, changes
 * one field and writes it back whole. Start can swap the texture up to four times, for the English
 * suffix, the baseball field, the blackboard field and two-player. Each later swap that applies
 * overwrites the name set before it. Each collection swap is followed by TextureName, because
 * SetCollectionData alone shows sprite 0.
 */
using UnityEngine;


public class tk2dSpriteController : MonoBehaviour {

	public bool ENGLISH_CHANGE_FLG;
	public bool BaseBallFieldFlg;
	public bool BlackNoChangeFlg;
	public bool TwoPlayFlg;

	public tk2dSpriteCollectionData BaseBallField;
	public tk2dSpriteCollectionData BlackField;
	public string mTexName;

	public string mTwoPlayName;
	public tk2dSpriteCollectionData TwoPlayCollection;

	//------------------------------------//
	///	Tk2dSpriteを取得
	/// </summary>
	//------------------------------------//
	protected tk2dSprite mThisSprite;

	//------------------------------------//
	///	テクスチャ情報を取得
	/// </summary>
	//------------------------------------//
	protected string mTextureName;

	//------------------------------------//
	///	Tk2dSpriteを取得
	/// </summary>
	//------------------------------------//
	public tk2dSprite Sprite
	{
		get{
			if( null == mThisSprite ) {
				mThisSprite = GetComponent<tk2dSprite>();
			}

			return mThisSprite;
		}
	}

	#region Color

	//------------------------------------//
	///	透明度を取得・設定
	/// </summary>
	//------------------------------------//
	public float ColorA
	{
		// Alpha of the sprite's tint; each channel setter below keeps the other three channels.
		get{ return Sprite.color.a; }
		set{
			Color tSetColor = Sprite.color;
			tSetColor.a = value;
			Sprite.color = tSetColor;
		}
	}

	//------------------------------------//
	///	B値を取得・設定
	/// </summary>
	//------------------------------------//
	public float ColorB
	{
		get{ return Sprite.color.b; }
		set{
			Color tSetColor = Sprite.color;
			tSetColor.b = value;
			Sprite.color = tSetColor;
		}
	}

	//------------------------------------//
	///	G値を取得・設定
	/// </summary>
	//------------------------------------//
	public float ColorG
	{
		get{ return Sprite.color.g; }
		set{
			Color tSetColor = Sprite.color;
			tSetColor.g = value;
			Sprite.color = tSetColor;
		}
	}

	//------------------------------------//
	///	R値を取得・設定
	/// </summary>
	//------------------------------------//
	public float ColorR
	{
		get{ return Sprite.color.r; }
		set{
			Color tSetColor = Sprite.color;
			tSetColor.r = value;
			Sprite.color = tSetColor;
		}
	}

	//------------------------------------//
	///	Colorを取得・設定
	/// </summary>
	//------------------------------------//
	public Color SpriteColor
	{
		get{ return Sprite.color; }
		set{ Sprite.color = value; }
	}

	#endregion

	#region TextureName

	//------------------------------------//
	///	テクスチャ名を取得・設定
	/// </summary>
	//------------------------------------//
	public string TextureName
	{
		get{
			if( null == mTextureName ) 
			{
				// The name is read from the sprite only while nothing is cached; after that the
				// cached string is returned even if the sprite changed elsewhere.
				mTextureName = Sprite.GetTextureName();
			}

			return mTextureName;
		}
		set{
			mTextureName = value;
			// Keeps the cached name and the shown sprite in step by looking the id up in the
			// current collection.
			Sprite.spriteId = Sprite.GetSpriteIdByName( value );
		}
	}

	#endregion

	#region TransformScale
	
	//------------------------------------//
	///	Scaleを設定
	/// </summary>
	//------------------------------------//
	public Vector2 Scale
	{
		// Reading drops z from the sprite's Vector3 scale.
		get{ return Sprite.scale; }
		set{ SetScale( value ); }
	}

	public float ScaleX
	{
		get{ return Sprite.scale.x; }
		set{
			// x changes while y and z keep their values, and the same holds for y in ScaleY.
			Vector3 tSetScale = Sprite.scale;
			tSetScale.x = value;
			Sprite.scale = tSetScale;
		}
	}

	public float ScaleY
	{
		get{ return Sprite.scale.y; }
		set{
			Vector3 tSetScale = Sprite.scale;
			tSetScale.y = value;
			Sprite.scale = tSetScale;
		}
	}

	#endregion

	//------------------------------------//
	///	サイズを取得
	/// </summary>
	//------------------------------------//
	public Vector3 Size
	{
		// Size of the sprite's bounds, the same value GetSize returns.
		get{ return Sprite.GetBounds().size; }
	}

	public void Start() 
	{
		if( true == Define.IsEnglishLanguage() && true == ENGLISH_CHANGE_FLG ) {
			// The getter runs first, so a name not yet cached is read from the sprite before the
			// suffix is appended.
			TextureName = TextureName + Define.TEXTURE_ENGLISH_NAME;
		}

		//	野球場を背景にする場合、画像を変更させる
		if( true == Define.TEXTURE_BASEBALL_FIELD && true == BaseBallFieldFlg ) {
			SetCollectionData( BaseBallField );

			// mTexName picks the sprite inside the new collection, replacing any English name set
			// above.
			TextureName = mTexName;
		}

		//	黒板を背景にする場合、画像を変更させる
		if( false == BlackNoChangeFlg && true == Define.TEXTURE_BLACK_FIELD && true == BaseBallFieldFlg ) {
			// Needs BaseBallFieldFlg as well, so when both fields are on, the blackboard
			// collection replaces the baseball one.
			SetCollectionData( BlackField );

			TextureName = mTexName;
		}

		// In one-player mode nothing changes here; the two-player swap needs PLAYONE_MODE false
		// and TwoPlayFlg set.
		if( true == Define.PLAYONE_MODE ) {
	
		} else
		{
			if( true == TwoPlayFlg ) {
				SetCollectionData( TwoPlayCollection );

				TextureName = mTwoPlayName;
			}
		}

	}

	//------------------------------------//
	///	サイズを取得
	/// </summary>
	//------------------------------------//
	public Vector3 GetSize()
	{
		return Sprite.GetBounds().size;
	}

	//------------------------------------//
	///	Scaleを設定
	/// </summary>
	//------------------------------------//
	public void SetScale( float scale ) {
		Vector3 setScale = Sprite.scale;
		setScale.x = scale;
		setScale.y = scale;
		Sprite.scale = setScale;
	}

	//------------------------------------//
	///	Scaleを設定
	/// </summary>
	//------------------------------------//
	public void SetScale( Vector2 scale ) {
		// Unity's Vector2-to-Vector3 conversion makes z 0 here, unlike the float overloads, which
		// keep z.
		Sprite.scale = scale;
	}

	//------------------------------------//
	///	Scaleを設定
	/// </summary>
	//------------------------------------//
	public void SetScale( float width, float height ) {
		// Example: scale (1,1,1) with SetScale(2,3) becomes (2,3,1).
		Vector3 setScale = Sprite.scale;
		setScale.x = width;
		setScale.y = height;
		Sprite.scale = setScale;
	}

	//	Xの位置を設定
	public void SetPositionX( float x )
	{
		//	新規代入
		Vector3 pos = Sprite.transform.position;
		// Works on world position, keeping the other two axes; the Y and Z setters below do the
		// same.
		pos.x = x;
		
		//	設定する
		Sprite.transform.position = pos;
	}
	
	//	Yの位置を設定
	public void SetPositionY( float y )
	{
		//	新規代入
		Vector3 pos = Sprite.transform.position;
		pos.y = y;
		
		//	設定する
		Sprite.transform.position = pos;
	}
	
	//	Zの位置を設定
	public void SetPositionZ( float z )
	{
		//	新規代入
		Vector3 pos = Sprite.transform.position;
		pos.z = z;
		
		//	設定する
		Sprite.transform.position = pos;
	}

	public void SetCollectionData( tk2dSpriteCollectionData newCollection )
	{
		// Shows sprite 0 of the new collection and leaves mTextureName unchanged, so callers set
		// TextureName next, as Start does.
		Sprite.SetSprite( newCollection, 0 );
	}




}
