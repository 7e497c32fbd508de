using UnityEngine;

public class elevatorScript : MonoBehaviour {

		public float speed = 1.0f;
		/// <summary>
		/// Starts false, so the lift first moves down.
		/// </summary>
		bool direction;		//true = up, false = down
		bool stop;
		public float stopTime = 3.0f;
		float timer;
		public float maxHeight = 5.0f;
		public float minHeight = -8.4f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Reaching either limit pauses for stopTime seconds and then reverses direction.
		if(!stop){
			if(transform.position.y>maxHeight)
			{
				stop = true;
				timer = stopTime;
				direction = false;
			}
		}
		
		if(!stop){
			if(transform.position.y<minHeight)
			{
				stop = true;
				timer = stopTime;
				direction = true;
			}
		}
		
		
		if(stop)
		{
			timer -= Time.deltaTime;
			if(timer <= 0.0f)
			{
				stop = false;
			}
		}
		
		if(!stop){
			if(direction)
			{
				// Moves speed units per second.
				transform.Translate(0.0f,speed*Time.deltaTime,0.0f);
			}
			else{
				transform.Translate(0.0f,-1.0f*speed*Time.deltaTime,0.0f);
			}
		}
		
	
	}
}
