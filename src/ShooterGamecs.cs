/*
 * Spawns 25 targets in a five-by-five grid, ten units apart at height ten. It shows the score on a
 * TextMesh each frame and draws a marker box at each quarter-width point.
 */
using UnityEngine;

public class ShooterGamecs : MonoBehaviour {
	
	public GameObject targetPreFab;
	public TextMesh scoretext;
	public int score;	
	
	void Start () {
	
		for (int x=0; x<5; x++) {
			for (int z=0; z<5; z++) {
				Instantiate (targetPreFab, new Vector3 (z*10, 10f,x*10), Quaternion.identity);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		scoretext.text = "Score: " + score;
	}
	
			
	void OnGUI() {
			
		// left screen
		GUI.Box(new Rect(Screen.width/4  + 10,Screen.height/2,10,10),string.Empty);
			
		//right screen
		GUI.Box(new Rect(3 * Screen.width/4  +10,Screen.height/2,10,10),string.Empty);
		
	}
}
