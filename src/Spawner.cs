/*
 * Spawns a stage's enemies at spawnPos: minion waves, the end-of-stage boss, and extra mini
 * champions mixed into the waves. A theme index from currentStage (five stages per theme, five
 * themes) selects the minion range, the wave length and the boss. Awake works out from the stage
 * number how many mini champions may appear and, for the low tiers, on which waves. Each
 * MinionWave run calls SpawnMiniChampion once, which compares the counter waveCount against those
 * choices. Waves start through StartMinionSpawning; SpawnBoss is called separately.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour {
    public Transform spawnPos;
    public GameObject[] minion; // 0,1,2 : 원거리미니언 1렙,2렙,3렙, 3,4,5,6 : 근접미니언 1렙,2렙,3렙,4렙, 7,8,9 : 탱커 1렙,2렙,3렙
    public GameObject[] minionBoss;
    public GameObject[] championBoss;
    public GameObject[] miniChampion; // 0,1,2,3 : 개구리, 너구리, 날치, 토끼
    /// <summary>
    /// Mini champion tier, (currentStage - 1) / 25: stages 1–25 give 0, 26–50 give 1, and so on up
    /// to 151–175 giving 6. Larger values match no case in SpawnMiniChampion, so no mini champion
    /// appears for them.
    /// </summary>
    int willSpawnNumber;
    /// <summary>
    /// Counts SpawnMiniChampion calls, one per wave; it is compared with checkMiniProbabilty and
    /// with 4.
    /// </summary>
    int waveCount=0;
    /// <summary>
    /// Wave indexes (0 to 3) that get a mini champion for tiers 1 to 3;
    /// DecideMiniChampionSpawnLocation keeps the entries in use distinct.
    /// </summary>
    int[] checkMiniProbabilty = new int[3];
    /// <summary>
    /// Each pause between minions in a wave is random between 0.5 and 2 times this value, so 0.1 to
    /// 0.4 seconds at the default 0.2.
    /// </summary>
    public float waveSpaceTime = 0.2f;


    public void StartMinionSpawning() {
        StartCoroutine(MinionWave(SelectTheme()));
    }

    public void SpawnBoss() {
        // Stages that are not a multiple of 5 end with the theme's minion boss; every fifth stage
        // uses the theme's champion boss. Stage 10: 10 % 5 == 0 and (9 / 5) % 5 = 1, so
        // championBoss[1] spawns.
        if(DataManager.Instance.currentStage % 5 != 0) {
            // Theme 2 (for example stages 11–14) spawns two minion bosses, the second one unit to
            // the right.
            if(SelectTheme() == 2) {
                Instantiate(minionBoss[SelectTheme()], spawnPos.position, Quaternion.identity);
                Instantiate(minionBoss[SelectTheme()], spawnPos.position + Vector3.right, Quaternion.identity);
            } else {
                Instantiate(minionBoss[SelectTheme()], spawnPos.position, Quaternion.identity);
            }
        } else {
            Instantiate(championBoss[SelectTheme()], spawnPos.position, Quaternion.identity);
        }
    }
    private int SelectTheme() {
        int theme = ((DataManager.Instance.currentStage - 1) / 5) % 5;
        return theme;
    }


    /// <summary>
    /// Each theme draws from its own slice of minion: 0–2 (3 spawns), 3–6 (4), 7–9 (6), 10–13 (4)
    /// and 14–17 (4), so the array needs at least 18 entries. Integer Random.Range excludes its
    /// upper bound; the float delay ranges include both ends. The mini champion check runs first in
    /// every wave.
    /// </summary>
    IEnumerator MinionWave(int waveNum) {
        switch(waveNum) {
            case 0:
                SpawnMiniChampion();
                SpawnMinion(Random.Range(0, 3));
                yield return new WaitForSeconds(Random.Range(0.5f * waveSpaceTime, 2.0f * waveSpaceTime));
                SpawnMinion(Random.Range(0, 3));
                yield return new WaitForSeconds(Random.Range(0.5f * waveSpaceTime, 2.0f * waveSpaceTime));
                SpawnMinion(Random.Range(0, 3));
                break;
            case 1:
                SpawnMiniChampion();
                SpawnMinion(Random.Range(3, 7));
                yield return new WaitForSeconds(Random.Range(0.5f * waveSpaceTime, 2.0f * waveSpaceTime));
                SpawnMinion(Random.Range(3, 7));
                yield return new WaitForSeconds(Random.Range(0.5f * waveSpaceTime, 2.0f * waveSpaceTime));
                SpawnMinion(Random.Range(3, 7));
                yield return new WaitForSeconds(Random.Range(0.5f * waveSpaceTime, 2.0f * waveSpaceTime));
                SpawnMinion(Random.Range(3, 7));
                break;
            case 2:
                SpawnMiniChampion();
                SpawnMinion(Random.Range(7, 10));
                yield return new WaitForSeconds(Random.Range(0.5f * waveSpaceTime, 2.0f * waveSpaceTime));
                SpawnMinion(Random.Range(7, 10));
                yield return new WaitForSeconds(Random.Range(0.5f * waveSpaceTime, 2.0f * waveSpaceTime));
                SpawnMinion(Random.Range(7, 10));
                yield return new WaitForSeconds(Random.Range(0.5f * waveSpaceTime, 2.0f * waveSpaceTime));
                SpawnMinion(Random.Range(7, 10));
                yield return new WaitForSeconds(Random.Range(0.5f * waveSpaceTime, 2.0f * waveSpaceTime));
                SpawnMinion(Random.Range(7, 10));
                yield return new WaitForSeconds(Random.Range(0.5f * waveSpaceTime, 2.0f * waveSpaceTime));
                SpawnMinion(Random.Range(7, 10));
                break;
            case 3:
                SpawnMiniChampion();
                SpawnMinion(Random.Range(10, 14));
                yield return new WaitForSeconds(Random.Range(0.5f * waveSpaceTime, 2.0f * waveSpaceTime));
                SpawnMinion(Random.Range(10, 14));
                yield return new WaitForSeconds(Random.Range(0.5f * waveSpaceTime, 2.0f * waveSpaceTime));
                SpawnMinion(Random.Range(10, 14));
                yield return new WaitForSeconds(Random.Range(0.5f * waveSpaceTime, 2.0f * waveSpaceTime));
                SpawnMinion(Random.Range(10, 14));
                break;
            case 4:
                SpawnMiniChampion();
                SpawnMinion(Random.Range(14, 18));
                yield return new WaitForSeconds(Random.Range(0.5f * waveSpaceTime, 2.0f * waveSpaceTime));
                SpawnMinion(Random.Range(14, 18));
                yield return new WaitForSeconds(Random.Range(0.5f * waveSpaceTime, 2.0f * waveSpaceTime));
                SpawnMinion(Random.Range(14, 18));
                yield return new WaitForSeconds(Random.Range(0.5f * waveSpaceTime, 2.0f * waveSpaceTime));
                SpawnMinion(Random.Range(14, 18));
                break;
        }
    }

    private void Awake() {
        // Runs in Awake so the spawn plan is fixed before any wave starts. Stage 60: 59 / 25 = 2,
        // so two different waves among the first four get a mini champion.
        willSpawnNumber = (DataManager.Instance.currentStage - 1) / 25;
        DecideMiniChampionSpawnLocation(willSpawnNumber);
    }

    private void SpawnMiniChampion() {
        switch(willSpawnNumber) {
            case 0: // 스폰 안함       
                break;
            case 1: // 한번만 스폰함
                // checkMiniProbabilty[0] is 0 to 3, so only one of the first four waves can match.
                if(checkMiniProbabilty[0] == waveCount) {
                    // Spawns a random kind from miniChampion, 0.5 to 1.5 units right of the minion
                    // spawn point.
                    Instantiate(miniChampion[Random.Range(0, miniChampion.Length)], spawnPos.position + Vector3.right * Random.Range(0.5f, 1.5f), Quaternion.identity);
                }
                waveCount++;
                break;
            case 2: // 두번 스폰할 수 있음
                if(checkMiniProbabilty[0] == waveCount || checkMiniProbabilty[1] == waveCount) {
                    Instantiate(miniChampion[Random.Range(0, miniChampion.Length)], spawnPos.position + Vector3.right * Random.Range(0.5f, 1.5f), Quaternion.identity);
                }
                waveCount++;
                break;
            case 3: // 세번 스폰할 수 있음
                if(checkMiniProbabilty[0] == waveCount || checkMiniProbabilty[1] == waveCount || checkMiniProbabilty[2] == waveCount) {
                    Instantiate(miniChampion[Random.Range(0, miniChampion.Length)], spawnPos.position + Vector3.right * Random.Range(0.5f, 1.5f), Quaternion.identity);
                }
                waveCount++;
                break;
            // Tier 4 spawns one on every wave except the fifth (waveCount 4).
            case 4:
                if(waveCount != 4) {
                    Instantiate(miniChampion[Random.Range(0, miniChampion.Length)], spawnPos.position + Vector3.right * Random.Range(0.5f, 1.5f), Quaternion.identity);
                }
                waveCount++;
                break;
            // Tier 5 spawns one on every wave and does not look at waveCount.
            case 5:
                Instantiate(miniChampion[Random.Range(0, miniChampion.Length)], spawnPos.position + Vector3.right * Random.Range(0.5f, 1.5f), Quaternion.identity);
                break;
            // Tier 6 spawns one per wave and two on the fifth.
            case 6:
                if(waveCount != 4) {
                    Instantiate(miniChampion[Random.Range(0, miniChampion.Length)], spawnPos.position + Vector3.right * Random.Range(0.5f, 1.5f), Quaternion.identity);
                } else {
                    Instantiate(miniChampion[Random.Range(0, miniChampion.Length)], spawnPos.position + Vector3.right * Random.Range(0.5f, 1.5f), Quaternion.identity);
                    Instantiate(miniChampion[Random.Range(0, miniChampion.Length)], spawnPos.position + Vector3.right * Random.Range(0.5f, 1.5f), Quaternion.identity);
                }
                waveCount++;
                break;
        }
    }
    private void DecideMiniChampionSpawnLocation(int spawnNum) {
        switch(spawnNum) {
            case 0:         
                break;
            case 1:
                checkMiniProbabilty[0] = Random.Range(0, 4);
                break;
            case 2:
                checkMiniProbabilty[0] = Random.Range(0, 4);
                checkMiniProbabilty[1] = Random.Range(0, 4);
                // Rerolls until the second index differs from the first, so tier 2 always uses two
                // different waves.
                while(checkMiniProbabilty[0] == checkMiniProbabilty[1]) {
                    checkMiniProbabilty[1] = Random.Range(0, 4);
                }
                break;
            case 3:
                checkMiniProbabilty[0] = Random.Range(0, 4);
                checkMiniProbabilty[1] = Random.Range(0, 4);
                checkMiniProbabilty[2] = Random.Range(0, 4);
                while(checkMiniProbabilty[0] == checkMiniProbabilty[1]) {
                    checkMiniProbabilty[1] = Random.Range(0, 4);
                }
                // The third index is rerolled until it differs from both others, giving three
                // distinct waves out of the four.
                while(checkMiniProbabilty[0] == checkMiniProbabilty[2] || checkMiniProbabilty[1] == checkMiniProbabilty[2]) {
                    checkMiniProbabilty[2] = Random.Range(0, 4);
                }

                break;
        }
    }

    /// <summary>
    /// minionNum must be a valid index into minion; the prefab appears exactly at spawnPos.
    /// </summary>
    private void SpawnMinion(int minionNum) {
        Instantiate(minion[minionNum], spawnPos.position, Quaternion.identity);
    }
}
