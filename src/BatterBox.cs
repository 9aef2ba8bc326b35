/*
 * Relays Swing and TakeBack calls from BatterManager to the Bat assigned to this batter box.
 */
using UnityEngine;

public class BatterBox : MonoBehaviour {
	
	[SerializeField] bool batterBoxRight;
	[SerializeField] bool batterBoxLeft;
	public Bat bat;
	// Use this for initialization
	void Start () {
		
	}

	public void Swing(){
		bat.Swing();
	}

	public void TakeBack(){
		bat.TakeBack();
	}
}
