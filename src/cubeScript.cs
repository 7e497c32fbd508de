using UnityEngine;

/// <summary>
/// Health for a target cube; each laser hit takes one.
/// </summary>
public class cubeScript : MonoBehaviour {
	
	public int health = 5;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
