/*
 * Spawns copies of an enemy prefab at a randomly chosen spawn point on a fixed interval, and skips
 * each spawn once the player's health is zero or below.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    public PlayerHealth playerHealth;       
    public GameObject enemy;                
    public float spawnTime = 3f;            
    public Transform[] spawnPoints;         
	
	
    void Start ()
    {
        InvokeRepeating ("Spawn", spawnTime, spawnTime);
    }
	
	
    void Spawn ()
    {
        if(playerHealth.currentHealth <= 0f)
        {
            return;
        }

        // Integer Random.Range excludes its maximum, so the index always falls within spawnPoints.
        int spawnPointIndex = Random.Range (0, spawnPoints.Length);
        
        // Instantiate the enemy at a random spawn point.
        Instantiate (enemy, spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);
    }
}
