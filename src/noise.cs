/*
 * Shows a short-lived static effect: every frame each pixel of a square texture gets a random
 * grey, and after timer seconds the texture, its material and the object are destroyed.
 */
using UnityEngine;

public class noise : MonoBehaviour {

    Texture2D texture;

    public int resolution = 128;
    public float timer = 1.0f;
    Vector3 point00 = new Vector3(-0.5f, -0.5f);
    Vector3 point10 = new Vector3(0.5f, -0.5f);
    Vector3 point01 = new Vector3(-0.5f, 0.5f);
    Vector3 point11 = new Vector3(0.5f, 0.5f);


    void Start()
    {
        texture = new Texture2D(resolution, resolution);
        GetComponent<MeshRenderer>().material.mainTexture = texture;
    }

    void Update()
    {
        MakeNoise();


        timer -= Time.deltaTime;

        if(timer < 0)
        {
            Destroy(texture);
            // Reading material gives this renderer its own copy, so that copy is destroyed along
            // with the texture.
            Destroy(GetComponent<MeshRenderer>().material);
            Destroy(this.gameObject);
        }

    }

    void MakeNoise()
    {
        
        for (var y = 0; y < resolution; y++)
        {
            for (var x = 0; x < resolution; x++)
            {
                // Cost grows with the square of resolution; 128 means 16,384 pixels set per frame,
                // then sent to the GPU by Apply.
                texture.SetPixel(x, y, Color.white * Random.value);
            }
        }
        texture.Apply();
    }
}
