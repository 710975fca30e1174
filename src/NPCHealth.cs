/*
 * Tracks hit points for a character, starting at full health; reduceHealth subtracts damage and
 * refreshes the death flag, which is true once health reaches zero or below.
 */
using UnityEngine;

public class NPCHealth {

	private int totalHealth;
	private int currentHealth;
	private bool isDead;

	public NPCHealth (int totalHealth) {
	
		this.totalHealth = totalHealth;
		currentHealth = totalHealth;
        isDead = false;
	}

	public int getTotalHealth() {
	
		return totalHealth;
	}

	public int getCurrentHealth() {
	
		return currentHealth;
	}

	/// <summary>
	/// Sets health without updating the death flag, which changes only in reduceHealth.
	/// </summary>
	public void setCurrentHealth(int health) {

        currentHealth = health;
    }

    public void reduceHealth (int healthDecrement) {
	
		currentHealth = currentHealth - healthDecrement;
        isDead = checkDeathStatus();
	}

    public bool getDeathStatus () {

        return isDead;
    }

    private bool checkDeathStatus() {
	
		if(currentHealth <= 0) {
			return true;
		}
		return false;
	}
}
