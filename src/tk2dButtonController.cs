/*
 * Adds tk2dButton access to the sprite controller. It caches the button on first use, and each
 * sprite-name setter calls UpdateSpriteIds so the new name takes effect. Target and message
 * setters pass straight through to the button.
 */
using UnityEngine;

public class tk2dButtonController : tk2dSpriteController {


	tk2dButton mButton;

	public tk2dButton Button
	{
		get{ 
			if( mButton == null ) {
				mButton = transform.GetComponent<tk2dButton>();
			}

			return mButton;
		}
	}

	public string TextureName
	{
		get{ return mTextureName; }
		// Sets the base property, which also changes the sprite id, then stores value again; this
		// getter does not read the name back from the sprite.
		set{ mTextureName = base.TextureName = value; }
	}

	public string TextureNameDown
	{
		set { 
			Button.buttonDownSprite = value;
			Button.UpdateSpriteIds();
		}
	}

	public string TextureNamePressed
	{
		set { 
			Button.buttonPressedSprite = value;
			Button.UpdateSpriteIds();
		}
	}
	
	public string TextureNameUp
	{
		set { 
			Button.buttonUpSprite = value;
			Button.UpdateSpriteIds();
		}
	}

	public void SetTartget( GameObject _target ) 
	{
		Button.targetObject = _target;
	}

	public void SetMessageName( string _name ) 
	{
		Button.messageName = _name;
	}

	public TextMesh mText;

	public TextMesh Text
	{
		get{ return mText; }
	}
}
