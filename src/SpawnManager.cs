/*
 * Respawns enemies after a delay. saveEnemyTransform queues a copy of an enemy's name, position
 * and rotation and schedules enemySpawnCheck ten seconds later. Each check dequeues one record in
 * first-in order and spawns it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnManager : MonoBehaviour {

    public GameObject shark;

    private Queue<EnemyBO> enemySpawnPool;
    private EnemyBO tempEnemyObject;

    private int enemySpawnInterval;
    private float enemySpawnTimeStamp;
	// Use this for initialization
	void Awake () {
        enemySpawnPool = new Queue<EnemyBO>();
        tempEnemyObject = new EnemyBO();

        enemySpawnTimeStamp = Time.time;
        enemySpawnInterval = 10;
	}

    void enemySpawnCheck()
    {
        if (enemySpawnPool.Count > 0)
        {
            spawnEnemy(enemySpawnPool.Dequeue());
        }
    }
    
    public void saveEnemyTransform(EnemyBO enemy)
    {
        // A new record for each save, so an enemy still waiting in the queue keeps its own values.
        tempEnemyObject = new EnemyBO();
        tempEnemyObject.enemyName = enemy.enemyName;
        tempEnemyObject.enemyPosition = enemy.enemyPosition;
        tempEnemyObject.enemyRotation = enemy.enemyRotation;

        enemySpawnPool.Enqueue(tempEnemyObject);

        // Each save schedules its own check, so every queued record gets exactly one dequeue.
        // Invoke finds the method by name.
        Invoke("enemySpawnCheck", enemySpawnInterval);
    }
    
    void spawnEnemy(EnemyBO enemy)
    {
        // Records with any other name are dequeued but spawn nothing.
        if (enemy.enemyName.Equals(EnemyBO.Enemies.SHARK))
        {
            Instantiate(shark, enemy.enemyPosition, enemy.enemyRotation);
        }
    }
}
