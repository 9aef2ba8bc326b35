/*
 * Places the bat at one of two anchors and shows it. Start calls ChangeBat, which uses the right
 * anchor and shows the bat. After that, while the player is not attacking, Update moves the bat
 * every frame to the right anchor if EnemyBatPos is set and to the left anchor otherwise, with
 * SwingDirection following.
 */
using UnityEngine;

public class MainBatManager : SingletonCustom<MainBatManager>
{
    public MainObjectMyBat mMyBat;              // 自分のバットクラスへの参照
	public GameObject mMyLeftBatCreateAnchor;
	public GameObject mMyRightBatCreateAnchor;
	public MainObjectMyPuck mMyPuck;
	public EnemyBatSwing mEnemyBatSwing;
	public bool SwingDirection;
	public bool EnemyBatPos;

    void Start()
    {
		SwingDirection = false;
		ChangeBat();
    }

	// Update is called once per frame
	void Update ()
    {
		if (Scene_Main.nowAttackPlayer == true) {
		} else {

			if(EnemyBatPos == true){
				SwingDirection = true;
				// Both the transform and batPosition are set, so the bat object and its stored
				// position agree.
				mMyBat.gameObject.transform.position = mMyRightBatCreateAnchor.transform.position;
				mMyBat.batPosition = mMyRightBatCreateAnchor.transform.position;

			}else{
				SwingDirection = false;
				mMyBat.gameObject.transform.position = mMyLeftBatCreateAnchor.transform.position;
				mMyBat.batPosition = mMyLeftBatCreateAnchor.transform.position;

			}


		}

		if(mMyPuck.IsDeath()){
		}

	}


	public void CreateLeftBat()
	{
		
	}
	
	public void CreateRightBat()
	{
		
	}





	public void ChangeBat(){

		int setNum = Random.Range(0 , 10);
		
		
			SwingDirection = true;
			mMyBat.gameObject.transform.position = mMyRightBatCreateAnchor.transform.position;
			mMyBat.batPosition = mMyRightBatCreateAnchor.transform.position;
		 Debug.Log("swing true" + setNum);
		
		mMyBat.ShowBat();
	}

}
