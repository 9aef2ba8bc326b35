using UnityEngine;
using System.IO;

/// <summary>
/// Captures the screen and saves it. Shot reads the screen into the texture and writes it as an
/// image file under Application.persistentDataPath; it returns the file's path.
/// </summary>
public class ScreenShot : MonoBehaviour
{
	public string Shot(ref Texture2D _tex, string _format)
	{
		if (_tex == null || _tex.width != Screen.width || _tex.height != Screen.height)
		{
			_tex = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
		}
		_tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		_tex.Apply();

		string path = Path.Combine(Application.persistentDataPath, "ScreenShot.png");
		File.WriteAllBytes(path, _tex.EncodeToPNG());
		return path;
	}
}
