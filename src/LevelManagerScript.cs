using UnityEngine;

public class LevelManagerScript : MonoBehaviour {
	public GameObject levelPrefab;
	// Use this for initialization
	void Start () {
		// Spawns one copy of levelPrefab at the world origin each time this scene starts.
		Instantiate (levelPrefab, new Vector3(0, 0, 0), Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
