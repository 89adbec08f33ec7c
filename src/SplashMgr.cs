/*
 * After two seconds, hides the "Image" object and loads the "game" scene via two coroutines
 * sharing one flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplashMgr : MonoBehaviour
{
    bool flag = true;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SplashWait(2));
        StartCoroutine(SplashWait(2));
    }

    private IEnumerator SplashWait(float t)
    {
        yield return new WaitForSeconds(t);
        // The first coroutine to resume takes this branch; the second loads the scene.
        if (flag == true)
        {
            GameObject.Find("Image").SetActive(false);
            flag = false;
        }
        else
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("game");
        }
    }
}
