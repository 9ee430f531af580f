/*
 * A left click fades an overlay in and then shows five texts in turn, each fading in and out. It
 * then fades the overlay out and loads GameScene. Each click starts another run of the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameStartController : MonoBehaviour
{
    [SerializeField] Text[] texts;
    [SerializeField] Image image;
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            StartCoroutine(Scene());
        }
    }
    IEnumerator Scene()
    {
        // Sixty steps of 0.03 add 1.8 alpha, enough to reach full opacity from zero.
        for (int i = 0; i < 60; i++)
        {
            image.color = image.color + new Color(0, 0, 0, 0.03f);
            yield return new WaitForSeconds(0.01f);
        }
        // texts needs at least five entries. Each fades in over 61 steps of 0.01 s and out over 61
        // steps of 0.05 s, about 0.6 s and 3 s.
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j <= 60; j++)
            {
                texts[i].color = texts[i].color + new Color(0, 0, 0, 0.01f);
                yield return new WaitForSeconds(0.01f);
            }
            for (int j = 0; j <= 60; j++)
            {
                texts[i].color = texts[i].color - new Color(0, 0, 0, 0.01f);
                yield return new WaitForSeconds(0.05f);
            }
        }
        for (int i = 0; i < 60; i++)
        {
            image.color = image.color - new Color(0, 0, 0, 0.03f);
            yield return new WaitForSeconds(0.03f);
        }

        SceneManager.LoadScene("GameScene");
    }
}
