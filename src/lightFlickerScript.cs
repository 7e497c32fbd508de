using UnityEngine;

public class lightFlickerScript : MonoBehaviour {
	
    public bool isFlicker = false;
    public float strength=1.0f;
    /// <summary>
    /// Holds the last 20 random samples; intensity is their mean.
    /// </summary>
    float[] smoothing = new float[20];
	
	// Use this for initialization
	void Start () {
        
        //set everything to 0
        for (int i = 0; i < smoothing.Length; i++)
        {
            smoothing[i] = 0.0f;
        }
	}
	
	// Update is called once per frame
	void Update () {
        //find new avg intensity
        float avg = 0.0f;
        // Shifts the window left while summing, then adds a new sample, giving a moving average in
        // 0 to strength.
        for (int i = 1; i < smoothing.Length; i++)
        {
            smoothing[i - 1] = smoothing[i];
            avg += smoothing[i - 1];
        }
        smoothing[smoothing.Length - 1] = strength * Random.value;
        avg += smoothing[smoothing.Length - 1];

        //perform smoothing
        
            light.intensity = avg / smoothing.Length;
      
        //turn lights on or off
       if (isFlicker && (Random.value > 0.96))
         {
             if (light.enabled)
             {
                 light.enabled = false;
             }
             else
             {
                 light.enabled = true;
             }
         }
	
	}
}
