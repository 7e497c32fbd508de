using UnityEngine;

/// <summary>
/// The twin-stick player's health, read by EnemyManager and GameOverManager.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
	public int startingHealth = 100;
	public int currentHealth;

	void Awake ()
	{
		currentHealth = startingHealth;
	}
}
