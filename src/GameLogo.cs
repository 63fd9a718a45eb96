/*
 * Waits DelayTime seconds on the logo scene, then loads the start scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameLogo : MonoBehaviour
{
    public float DelayTime = 3;//延迟时间
    // Use this for initialization
    void Start()
    {
        StartCoroutine(LoadStartScene());
    }

    IEnumerator LoadStartScene()
    {
        yield return new WaitForSeconds(DelayTime);
        SceneManager.LoadScene(SceneRule.Start);
    }

}
