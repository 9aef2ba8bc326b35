using UnityEngine;

public class ObjectMove : MonoBehaviour {

    public float MoveDirection;          //移動方向、距離

    public float speed;                  // 動く速さ

    public float MovePos;

    Vector3 NowPos;//オブジェクトの現在位置

    bool Dir;

	// Use this for initialization
	void Start () {
        // Keep the starting point so each offset is measured from it and never drifts.
        NowPos = transform.localPosition;
        MovePos = 0.0f;
        Dir = false;
	}
	
	// Update is called once per frame
	void Update () {

        // The offset swings between -MoveDirection and +MoveDirection. With speed 2, one full
        // swing takes about 3.14 seconds.
        MovePos = Mathf.Sin(Time.time * speed ) * MoveDirection;

        // Clear the shared scratch vector so Y and Z add nothing.
        CalcManager.mCalcVector3 = CalcManager.mVector3Zero;

        CalcManager.mCalcVector3.x = MovePos;

        transform.localPosition = NowPos + CalcManager.mCalcVector3;
	}
}
