using UnityEngine;

public class cameraShaderScript : MonoBehaviour {
	public Shader EffectShader;
	// Use this for initialization
	void Start () {
		
		// Every object is rendered with EffectShader, matched by each shader's RenderType tag.
		camera.SetReplacementShader(EffectShader, "RenderType");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
