using UnityEngine;

/// <summary>
/// Unity's physics tells a piece that turns on its pivot (a bat, a flipper) when it reaches the
/// triggers around it. Nothing is simulated here, so the host does that part: when the physics
/// step turns the piece, it passes through every trigger that its arm (its forward, local +z)
/// turned across.
/// </summary>
class PivotContacts : MonoBehaviour
{
	public Collider[] mTriggers;

	static PivotContacts()
	{
		Rigidbody.Turned += (body, before) =>
		{
			PivotContacts contacts = body.GetComponent<PivotContacts>();
			if (contacts != null) { contacts.Turned(before.eulerAngles.y); }
		};
	}

	void Turned(float from)
	{
		float turn = Mathf.Repeat(transform.eulerAngles.y - from + 180f, 360f) - 180f;
		Collider piece = GetComponent<Collider>();
		foreach (Collider trigger in mTriggers)
		{
			Vector3 d = trigger.transform.position - transform.position;
			float to = Mathf.Repeat(Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg - from + 180f, 360f) - 180f;
			// A trigger at the angle it leaves from is behind it, not ahead.
			bool crossed = turn > 0f ? to > 0.5f && to <= turn : to < -0.5f && to >= turn;
			if (crossed && Engine.TriggerEnter(piece, trigger)) { Engine.TriggerExit(piece, trigger); }
		}
	}
}
