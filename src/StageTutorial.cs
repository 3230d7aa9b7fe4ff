using System.Collections;
using UnityEngine;

/// <summary>
/// The stage's hints until the stage tutorial is cleared: one skill hint for each of waves 1 to
/// 3, then the boss hint, each shown for 3 seconds.
/// </summary>
public class StageTutorial : MonoBehaviour
{
    // 0,1,2 : 웨이브 1,2,3 의 스킬 힌트
    public GameObject[] skillTutorial;
    public GameObject bossTutorial;
    public float showTime = 3f;

    public IEnumerator OpenSkillTutorial(int waveNum, float delay)
    {
        yield return new WaitForSeconds(delay);
        skillTutorial[waveNum - 1].SetActive(true);
        yield return new WaitForSeconds(showTime);
        skillTutorial[waveNum - 1].SetActive(false);
    }

    public IEnumerator OpenBossTutorial()
    {
        bossTutorial.SetActive(true);
        DataManager.Instance.stageTutorialClear = true;
        yield return new WaitForSeconds(showTime);
        bossTutorial.SetActive(false);
    }
}
