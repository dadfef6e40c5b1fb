using UnityEngine;

/// <summary>
/// Scene 0: loads the game's data and opens the menu.
/// </summary>
public class GameStart : MonoBehaviour {

	void Start(){
		GameDatajs.Init();
		Application.LoadLevel(1);
	}
}
