using UnityEngine;

/// <summary>
/// Health of a twin-stick enemy; PlayerShooting calls TakeDamage on what it hits.
/// </summary>
public class EnemyHealth : MonoBehaviour
{
	public int startingHealth = 100;
	public int currentHealth;
	public int scoreValue = 10;

	void Awake ()
	{
		currentHealth = startingHealth;
	}

	public void TakeDamage (int amount, Vector3 hitPoint)
	{
		currentHealth -= amount;
		// At 0 the enemy dies: its score goes to the ScoreManager and it is removed.
		if(currentHealth <= 0)
		{
			ScoreManager.score += scoreValue;
			Destroy (gameObject);
		}
	}
}
