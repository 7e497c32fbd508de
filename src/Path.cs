using UnityEngine;

// Path class that defines order of nodes the enmy follows
[ExecuteInEditMode]
public class Path : MonoBehaviour {
	
	public Transform[] nodes;		// a holder for all the transforms of the children game objects

	// Initialisation
	void Start () {
		
		// create array of all children game object transforms in Path and then create another array (nodes) for the enemy to follow
		// that ignores the parent transform of Path
		Transform[] allchildren = GetComponentsInChildren<Transform>();
		// GetComponentsInChildren returns this object's own transform first, so it is skipped.
		// With no children, nodes is empty.
		nodes = new Transform[allchildren.Length-1];
		for(int i=0;i<nodes.Length;i++) {
			nodes[i] = allchildren[i+1];
		}
	}
	
	// Draw a line to show the path (this part is not involved in the actual movement of the character)
	void Update () {
		for(int i=0;i<nodes.Length;i++) {
			// The modulo joins the last node back to the first, so a closed loop is drawn.
			// Subtracting down lifts each line one unit.
			Debug.DrawLine(nodes[i].position - Vector3.down, nodes[(i+1)%nodes.Length].position - Vector3.down,
				new Color(1f,1f,1f,0.2f));
		}
	}
}
