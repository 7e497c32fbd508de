using UnityEngine;

/*Здесь описывается управление и включения анимации открывания шкафчика*/

public class TriggerLocker : MonoBehaviour {
	public GameObject lockerPosition;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider otherObj){
		if (otherObj.gameObject.tag == "Player") {
			// lockerPosition needs an AudioSource and an Animation with a clip named Open.
			AudioSource.PlayClipAtPoint(lockerPosition.audio.clip, lockerPosition.transform.position);	//Вкючаем звук анимации
			lockerPosition.animation.Play("Open");	//Включаем анимацию на шкафчике
		}				
	}
}
