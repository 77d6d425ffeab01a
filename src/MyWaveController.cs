/*
 * Runs a fixed list of enemy waves. Start begins the first wave after its start delay. The wave
 * coroutine shows the wave number, then spawns the wave's enemies one at a time, at random
 * intervals and at random spawners. Enemy deaths are reported through EnemyDie. When the kill
 * count reaches the wave's enemy count, a boss is spawned if the wave has one. The boss's death,
 * or the last kill in a wave without a boss, moves on to the next wave, and the mission completes
 * after the last wave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class WaveAttributes
{
    public string waveName;
    public int waveIndex;
    public int waveEnemies;
    public bool isBossEnemyAvailable;
    public GameObject bossEnemy;
    public float waveStartTime;
    public float minGenrateRate;
    public float maxGenrateRate;
}

[System.Serializable]
public class ControllerAttributes
{
    public RuntimeAnimatorController controller;
    public float speed;
}

public class MyWaveController : MonoBehaviour
{

    [SerializeField]
    private ControllerAttributes[] controllers;
    [SerializeField]
    private GameObject[] enemies;
    [SerializeField]
    private NPCSpawner[] spawners;

    [SerializeField]
    private WaveAttributes[] enemyWaves;
    [SerializeField]
    private Text txt_WaveIndex;

    public static MyWaveController instance;
    private WaveAttributes currentWave;

    private int currentWaveIndex;
    private int enemiesKilledCount;
    private int enemiesGeneratedCount;


    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        InitWaveController();
    }

    void InitWaveController()
    {
        // With no waves configured, nothing is started.
        if (!enemyWaves.Length.Equals(0))
        {
            currentWave = enemyWaves[currentWaveIndex];
            StartCoroutine(WaitBeforeGenerateWave(currentWave.waveStartTime));
        }
    }

    public IEnumerator WaitBeforeGenerateWave(float t)
    {
        yield return new WaitForSeconds(t);
        // waveIndex is shown 1-based, so index 0 displays as 1.
        txt_WaveIndex.text = (currentWave.waveIndex + 1).ToString();
        txt_WaveIndex.gameObject.SetActive(true);
        for (int i = 0; i < currentWave.waveEnemies; i++)
        {
            GenerateEnemy();
            yield return new WaitForSeconds(Random.Range(currentWave.minGenrateRate, currentWave.maxGenrateRate));
        }
    }

    void GenerateEnemy()
    {
        NPCSpawner tempSpawn = spawners[Random.Range(0, spawners.Length)];
        GameObject tempEnemy = enemies[Random.Range(0, enemies.Length)];
        // The result is 0 to 14. Values 0 to 5 pick the first controller (6 in 15), 6 to 10 the
        // second (5 in 15) and 11 to 14 the third (4 in 15), so at least three controllers are
        // needed.
        int randomController = Random.Range(0, 15);
        ControllerAttributes temp = null;
        if (randomController <= 5)
        {
            temp = controllers[0];
        }
        else if (randomController <= 10)
        {
            temp = controllers[1];
        }
        else
        {
            temp = controllers[2];
        }
        tempSpawn.Spawn(tempEnemy, temp);

        //increase count
        enemiesGeneratedCount++;
    }

    public void EnemyDie(string str)
    {
        Debug.Log(str);
        // Only the exact string Boss counts as a boss death; every other string counts toward the
        // wave's kills.
        if (str.Equals("Boss"))
        {
            GenerateWave();
        }
        else
        {
            enemiesKilledCount++;
            if (enemiesKilledCount.Equals(currentWave.waveEnemies))
            {
                if (currentWave.isBossEnemyAvailable)
                {
                    NPCSpawner tempSpawn = spawners[Random.Range(0, spawners.Length)];
                    // The boss is spawned with no controller attributes.
                    tempSpawn.Spawn(currentWave.bossEnemy, null);
                    // The flag is cleared on the wave entry itself, so this wave's boss spawns
                    // only once.
                    currentWave.isBossEnemyAvailable = false;
                }
                else
                {
                    GenerateWave();
                }
            }

        }
    }

    void GenerateWave()
    {
        ResetStats();
        // ResetStats has just set currentWave to null. It is reassigned here, except after the
        // last wave.
        if (currentWaveIndex < enemyWaves.Length - 1)
        {
            //increase index
            currentWaveIndex++;
            currentWave = enemyWaves[currentWaveIndex];
            StartCoroutine(WaitBeforeGenerateWave(currentWave.waveStartTime));

        }
        else
        {
            GameController.instance.setMissionCompleted();
        }
    }

    void ResetStats()
    {
        currentWave = null;
        enemiesKilledCount = 0;
        enemiesGeneratedCount = 0;
    }
}
