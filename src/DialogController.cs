/*
 * Pressing C, or calling Select_ScreenShot, runs a coroutine. The coroutine has the ScreenShot
 * component fill tex and return an image path. After the frame ends, it wraps tex in a sprite for
 * sr and scales it to ImageHeight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogController : MonoBehaviour
{
	public SpriteRenderer sr;
	public ScreenShot ss;
	public Texture2D tex;
	public float ImageHeight = 480.0f;
	public string imagePath = string.Empty;

	// Use this for initialization
	void Start ()
	{
        tex = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.C)) {
			Select_ScreenShot ();
		}
	}

	public void Select_ScreenShot ()
	{
		StartCoroutine (ScreenShot_SNS ());
	}

	public IEnumerator ScreenShot_SNS ()
	{
		imagePath = ss.Shot (ref tex, "PNG");

		yield return new WaitForEndOfFrame ();

		SetSampleImage ();

		yield return new WaitForSeconds (0.1f);
	}


	public void SetSampleImage ()
	{
		// The previous sprite is destroyed before it is replaced, so repeated captures do not pile
		// up old sprites.
		if (sr.sprite != null) {
			GameObject.Destroy (sr.sprite);
		}

		if (tex == null) {
			Debug.Log ("tex == null");
		}

		// The sprite spans the whole texture, with its pivot at the centre and one pixel per unit.
		sr.sprite = UnityEngine.Sprite.Create (tex, new Rect (0.0f, 0.0f, tex.width, tex.height), new Vector2 (0.5f, 0.5f), 1.0f);

		// The scale maps the sprite's height onto ImageHeight; for example, a 960-pixel-high
		// capture gives 480 / 960 = 0.5 on x and y.
		var scale = ImageHeight / sr.sprite.rect.height;
		transform.localScale = new Vector3 (scale, scale, 1);
	}
}
