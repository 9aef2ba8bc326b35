/*
 * An empty MonoBehaviour with no state or behavior of its own.
 */
using UnityEngine;

public class StageSelectPreview : MonoBehaviour
{

}
