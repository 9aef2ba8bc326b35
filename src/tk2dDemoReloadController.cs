/*
 * Reload restarts the scene by reloading the current level index.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/Demo/tk2dDemoReloadController")]
public class tk2dDemoReloadController : MonoBehaviour
{
	void Reload() {
		Application.LoadLevel(Application.loadedLevel);
	}
}
