using UnityEngine;

/// <summary>
/// The lose screen's part on the relifeEffect object: showing it sets the revive offer back to
/// its start.
/// </summary>
public class Lose : MonoBehaviour {

	public void ShowLose(){
		GetComponent<relifeEffect>().ready();
	}
}
