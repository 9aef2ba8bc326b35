/*
 * Trigger zone that, when the "MyPack"-tagged object enters after BatterManager.mBatHitFlg is set,
 * marks the puck as not foul. It shows the out text, enables the out-hole collider and hides the
 * puck's foul collider. Start and a dead puck hide these again.
 */
using UnityEngine;

public class NotFoul : MonoBehaviour {

    public GameObject OutText;

    public Collider OutHoleCollider;

    public GameObject Text;

    public MainObjectMyPuck puck;
    public BatterManager mBatterManager;

	// Use this for initialization
	void Start () {
        OutText.SetActive(false);

        OutHoleCollider.enabled = false;
	}

	// Update is called once per frame
	void Update () {
        // Checked every frame, so the out text and out-hole collider stay off for as long as the
        // puck is dead.
        if (puck.IsDeath())
        {
            OutHoleCollider.enabled = false;
            OutText.SetActive(false);
        }

	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "MyPack" && mBatterManager.mBatHitFlg == true)
        {
            puck.NotFoulCheck = true;

            OutText.SetActive(true);

            OutHoleCollider.enabled = true;

            Text.SetActive(true);

            puck.FoulCollider.SetActive(false);
        }
    }
}
