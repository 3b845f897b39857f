/*
 * Records the time a Player-tagged object with FPSPlayer enters this trigger, once until reset,
 * and resets on exit after one second.
 */
using UnityEngine;

public class ElevatorCrushCollider : MonoBehaviour {

 	private bool fxPlayed = false;
 	private float crushTime;

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="Player"){
			FPSPlayer player = col.GetComponent<FPSPlayer>();
			if (player && !fxPlayed) {
				crushTime = Time.time;
				fxPlayed = true;
			}
		}
	}

	void OnTriggerExit(Collider col) {
		// An exit within one second of entry leaves fxPlayed set, so later entries won't update
		// crushTime.
		if(col.gameObject.tag=="Player" && crushTime + 1f < Time.time)
			fxPlayed = false;
	}
}
