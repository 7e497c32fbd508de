using UnityEngine;

/// <summary>
/// Clickable button: type 0 reloads the current SmashTV level, type 1 loads level 0.
/// </summary>
public class restartScript : MonoBehaviour {
	GameObject gameController;
	public int buttonType;
	private int count;
	// Use this for initialization
	void Start () {
		gameController = GameObject.Find ("GameController");
	}

	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown(){
		count = count +1;
		// count is at least 1 after the increment, so every click goes on.
		if(count > 0)
		{
		if(buttonType == 0){
			Application.LoadLevel (gameController.GetComponent<SmashTVGameController>().level);
		}
		if(buttonType == 1){
			Application.LoadLevel (0);
		}
	}
	}
	
}
