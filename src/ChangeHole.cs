/*
 * Cycles which variant of each changing hole is active, stepping every 2 seconds through a
 * five-step pattern, and pauses the countdown while the puck is inside this object's trigger. Each
 * group (easy, normal and top, left and right) holds three objects indexed by INDEX_OUT, INDEX_HIT
 * and INDEX_2B, and every step turns exactly one object of each group on. Separately, ShuffleS
 * swaps the tags of the fixed holes, and CreateText spawns a label over each hole tagged as a
 * one-, two- or three-base hit.
 */
using UnityEngine;

public class ChangeHole : MonoBehaviour
{
	/// <summary>
	/// These index each change-hole array, so every such array needs at least three entries.
	/// </summary>
	private int INDEX_OUT = 0;
	private int INDEX_HIT = 1;
	private int INDEX_2B = 2;

	public GameObject[] LeftHole;
	public GameObject[] RightHole;

	public GameObject[] LeftNeon;
	public GameObject[] RightNeon;

	public GameObject[] BaseTex;

	public GameObject ParentAncher;

	/// <summary>
	/// Seconds left until the next step. It is reset to 2 on each step rather than having 2 added,
	/// so any overshoot is dropped.
	/// </summary>
	public float time;
	/// <summary>
	/// Step counter. Only count % 5 is used, so the pattern repeats every five steps, about 10 s.
	/// </summary>
	int count;

	public MainPitcherManager mPitcherManager;

	public GameObject[] LeftChangeHole;
	public GameObject[] RightChangeHole;
	public GameObject[] LeftChangeHole_EASY;
	public GameObject[] RightChangeHole_EASY;
	public GameObject[] LeftTopChangeHole;
	public GameObject[] RightTopChangeHole;

	/// <summary>
	/// False while the puck is inside this trigger, which freezes the countdown.
	/// </summary>
	public bool ChangeFlg;
	// Use this for initialization
	void Start ()
	{
		ChangeFlg = true;
		time = 2;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// While paused, time stops falling, so the time < 0 test below cannot fire.
		if(ChangeFlg)
			time -= Time.deltaTime;
		
		if (time < 0) {
			// count is raised before the switch, so the first step, about 2 s after Start, applies
			// case 1; until then the objects keep their scene state.
			count++;
			time = 2;
		switch (count % 5){
		// Pattern by step, the same on left and right: 0 turns on normal 2B, 1 normal hit, 2 easy
		// hit, 3 top hit and 4 top 2B. In each step every other group shows its OUT object.
		case 0:
			LeftChangeHole_EASY[INDEX_OUT].SetActive(true);
			LeftChangeHole_EASY[INDEX_HIT].SetActive(false);
			LeftChangeHole_EASY[INDEX_2B].SetActive(false);

			RightChangeHole_EASY[INDEX_OUT].SetActive(true);
			RightChangeHole_EASY[INDEX_HIT].SetActive(false);
			RightChangeHole_EASY[INDEX_2B].SetActive(false);

			LeftChangeHole[INDEX_OUT].SetActive(false);
			LeftChangeHole[INDEX_HIT].SetActive(false);
			LeftChangeHole[INDEX_2B].SetActive(true);

			RightChangeHole[INDEX_OUT].SetActive(false);
			RightChangeHole[INDEX_HIT].SetActive(false);
			RightChangeHole[INDEX_2B].SetActive(true);

			LeftTopChangeHole[INDEX_OUT].SetActive(true);
			LeftTopChangeHole[INDEX_HIT].SetActive(false);
			LeftTopChangeHole[INDEX_2B].SetActive(false);
			
			RightTopChangeHole[INDEX_OUT].SetActive(true);
			RightTopChangeHole[INDEX_HIT].SetActive(false);
			RightTopChangeHole[INDEX_2B].SetActive(false);
			
			break;
		case 1:
			LeftChangeHole_EASY[INDEX_OUT].SetActive(true);
			LeftChangeHole_EASY[INDEX_HIT].SetActive(false);
			LeftChangeHole_EASY[INDEX_2B].SetActive(false);
			
			RightChangeHole_EASY[INDEX_OUT].SetActive(true);
			RightChangeHole_EASY[INDEX_HIT].SetActive(false);
			RightChangeHole_EASY[INDEX_2B].SetActive(false);

			LeftChangeHole[INDEX_OUT].SetActive(false);
			LeftChangeHole[INDEX_HIT].SetActive(true);
			LeftChangeHole[INDEX_2B].SetActive(false);

			RightChangeHole[INDEX_OUT].SetActive(false);
			RightChangeHole[INDEX_HIT].SetActive(true);
			RightChangeHole[INDEX_2B].SetActive(false);

			LeftTopChangeHole[INDEX_OUT].SetActive(true);
			LeftTopChangeHole[INDEX_HIT].SetActive(false);
			LeftTopChangeHole[INDEX_2B].SetActive(false);
			
			RightTopChangeHole[INDEX_OUT].SetActive(true);
			RightTopChangeHole[INDEX_HIT].SetActive(false);
			RightTopChangeHole[INDEX_2B].SetActive(false);
			
			break;
		case 2:
			LeftChangeHole_EASY[INDEX_OUT].SetActive(false);
			LeftChangeHole_EASY[INDEX_HIT].SetActive(true);
			LeftChangeHole_EASY[INDEX_2B].SetActive(false);

			RightChangeHole_EASY[INDEX_OUT].SetActive(false);
			RightChangeHole_EASY[INDEX_HIT].SetActive(true);
			RightChangeHole_EASY[INDEX_2B].SetActive(false);

			LeftChangeHole[INDEX_OUT].SetActive(true);
			LeftChangeHole[INDEX_HIT].SetActive(false);
			LeftChangeHole[INDEX_2B].SetActive(false);

			RightChangeHole[INDEX_OUT].SetActive(true);
			RightChangeHole[INDEX_HIT].SetActive(false);
			RightChangeHole[INDEX_2B].SetActive(false);

			LeftTopChangeHole[INDEX_OUT].SetActive(true);
			LeftTopChangeHole[INDEX_HIT].SetActive(false);
			LeftTopChangeHole[INDEX_2B].SetActive(false);

			RightTopChangeHole[INDEX_OUT].SetActive(true);
			RightTopChangeHole[INDEX_HIT].SetActive(false);
			RightTopChangeHole[INDEX_2B].SetActive(false);

			break;
		case 3:
			LeftChangeHole_EASY[INDEX_OUT].SetActive(true);
			LeftChangeHole_EASY[INDEX_HIT].SetActive(false);
			LeftChangeHole_EASY[INDEX_2B].SetActive(false);

			RightChangeHole_EASY[INDEX_OUT].SetActive(true);
			RightChangeHole_EASY[INDEX_HIT].SetActive(false);
			RightChangeHole_EASY[INDEX_2B].SetActive(false);

			LeftChangeHole[INDEX_OUT].SetActive(true);
			LeftChangeHole[INDEX_HIT].SetActive(false);
			LeftChangeHole[INDEX_2B].SetActive(false);

			RightChangeHole[INDEX_OUT].SetActive(true);
			RightChangeHole[INDEX_HIT].SetActive(false);
			RightChangeHole[INDEX_2B].SetActive(false);

			LeftTopChangeHole[INDEX_OUT].SetActive(false);
			LeftTopChangeHole[INDEX_HIT].SetActive(true);
			LeftTopChangeHole[INDEX_2B].SetActive(false);
			
			RightTopChangeHole[INDEX_OUT].SetActive(false);
			RightTopChangeHole[INDEX_HIT].SetActive(true);
			RightTopChangeHole[INDEX_2B].SetActive(false);
			
			break;
		case 4:
			LeftChangeHole_EASY[INDEX_OUT].SetActive(true);
			LeftChangeHole_EASY[INDEX_HIT].SetActive(false);
			LeftChangeHole_EASY[INDEX_2B].SetActive(false);

			RightChangeHole_EASY[INDEX_OUT].SetActive(true);
			RightChangeHole_EASY[INDEX_HIT].SetActive(false);
			RightChangeHole_EASY[INDEX_2B].SetActive(false);

			LeftChangeHole[INDEX_OUT].SetActive(true);
			LeftChangeHole[INDEX_HIT].SetActive(false);
			LeftChangeHole[INDEX_2B].SetActive(false);

			RightChangeHole[INDEX_OUT].SetActive(true);
			RightChangeHole[INDEX_HIT].SetActive(false);
			RightChangeHole[INDEX_2B].SetActive(false);

			LeftTopChangeHole[INDEX_OUT].SetActive(false);
			LeftTopChangeHole[INDEX_HIT].SetActive(false);
			LeftTopChangeHole[INDEX_2B].SetActive(true);
			
			RightTopChangeHole[INDEX_OUT].SetActive(false);
			RightTopChangeHole[INDEX_HIT].SetActive(false);
			RightTopChangeHole[INDEX_2B].SetActive(true);
			
			break;
			}
		}
	}

	/// <summary>
	/// Shuffles the hole tags by swapping element 0 with a random element 30 times per side; the
	/// integer Range leaves out the length, so the index stays inside the array.
	/// </summary>
	public void ShuffleS()
	{
		for( int i = 0; i < 30; i ++)
		{
			int rnd = Random.Range(0, LeftHole.Length);
			// Each pass swaps only tags, so the objects stay in place and what each hole counts as
			// moves with its tag. Element 0 is always read, so each array needs at least one
			// entry.
			string LeftTag = LeftHole[0].gameObject.tag;
			LeftHole[0].gameObject.tag = LeftHole[rnd].gameObject.tag;
			LeftHole[rnd].gameObject.tag = LeftTag;
		}

		// The right side is shuffled with its own draws, so its layout need not mirror the left.
		for( int j = 0; j < 30; j ++)
		{
			int rnd2 = Random.Range(0, RightHole.Length);
			string RightTag = RightHole[0].gameObject.tag;
			RightHole[0].gameObject.tag = RightHole[rnd2].gameObject.tag;
			RightHole[rnd2].gameObject.tag = RightTag;
		}
	}

	void CreateText()
	{
		// The shared vector is set to 90 on x once and left unchanged through both loops, so every
		// label gets the same extra 90 degree x rotation on top of Quaternion.identity.
		CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
		CalcManager.mCalcVector3.x = 90.0f;
		for( int i = 0; i < LeftHole.Length; i ++)
		{
			// The tag picks the label prefab: OneBaseHit uses BaseTex[0], TwoBaseHit [1] and
			// ThreeBaseHit [2]. Holes with any other tag get no label.
			switch(LeftHole[i].gameObject.tag)
			{
			case "OneBaseHit" : 
				GameObject objTextOneL;
				objTextOneL = GameObject.Instantiate(BaseTex[0],LeftHole[i].gameObject.transform.position,Quaternion.identity);
				// Labels are placed at the hole's position and parented under ParentAncher. They
				// reflect the tags at the time of the call, so a later ShuffleS leaves them
				// unmatched.
				objTextOneL.transform.parent = ParentAncher.transform;
				objTextOneL.transform.eulerAngles += CalcManager.mCalcVector3;
				break;
			case "TwoBaseHit" : 
				GameObject objTextTwoL;
				objTextTwoL = GameObject.Instantiate(BaseTex[1],LeftHole[i].gameObject.transform.position,Quaternion.identity);
				objTextTwoL.transform.parent = ParentAncher.transform;
				objTextTwoL.transform.eulerAngles += CalcManager.mCalcVector3;
				break;
			case "ThreeBaseHit" : 
				GameObject objTextThreeL;
				objTextThreeL = GameObject.Instantiate(BaseTex[2],LeftHole[i].gameObject.transform.position,Quaternion.identity);
				objTextThreeL.transform.parent = ParentAncher.transform;
				objTextThreeL.transform.eulerAngles += CalcManager.mCalcVector3;
				break;
			}
		}

		// The right holes get the same treatment, based on their own tags.
		for( int i = 0; i < RightHole.Length; i ++)
		{
			switch(RightHole[i].gameObject.tag)
			{
			case "OneBaseHit" : 
				GameObject objTextOneR;
				objTextOneR = GameObject.Instantiate(BaseTex[0],RightHole[i].gameObject.transform.position,Quaternion.identity);
				objTextOneR.transform.parent = ParentAncher.transform;
				objTextOneR.transform.eulerAngles += CalcManager.mCalcVector3;
				break;
			case "TwoBaseHit" : 
				GameObject objTextTwoR;
				objTextTwoR = GameObject.Instantiate(BaseTex[1],RightHole[i].gameObject.transform.position,Quaternion.identity);
				objTextTwoR.transform.parent = ParentAncher.transform;
				objTextTwoR.transform.eulerAngles += CalcManager.mCalcVector3;
				break;
			case "ThreeBaseHit" : 
				GameObject objTextThreeR;
				objTextThreeR = GameObject.Instantiate(BaseTex[2],RightHole[i].gameObject.transform.position,Quaternion.identity);
				objTextThreeR.transform.parent = ParentAncher.transform;
				objTextThreeR.transform.eulerAngles += CalcManager.mCalcVector3;
				break;
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
		// Only the puck, tagged MyPack, pauses the cycle; other colliders are ignored.
		if(col.tag == "MyPack")
			ChangeFlg = false;
	}

	void OnTriggerExit(Collider col)
	{
		// Leaving resumes the countdown from wherever it stopped.
		if(col.tag == "MyPack")
			ChangeFlg = true;
	}
}
