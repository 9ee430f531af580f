/*
 * Update records a right-click when no fade is running, and FixedUpdate consumes it. With no
 * anomaly the click counts as correct: count goes up, and reaching 9 loads ClearScene. With an
 * anomaly, count goes back to 0. Both paths then swap the material texture by count, activate
 * Anomary and start Fade. Fade sets the static _isLoading, which freezes the camera, movement,
 * prompts and further clicks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ExitController : MonoBehaviour
{
    [SerializeField] Material _material;
    [SerializeField] Texture2D[] textures2D;
    [SerializeField] GameObject Anomary;
    [SerializeField] AnomaryGenerator AnomaryGenerator;

    [SerializeField] Image BackGround;
    [SerializeField] Text _Text;

    [SerializeField] Color Test;
    [SerializeField] Color PanelTest;
    [SerializeField] int TestNum;

    public static bool _isLoading;

    Vector3 TransformOrigine;
    bool Mouse;

    /// <summary>
    /// The click is read in Update because GetMouseButtonDown only holds for one rendered frame,
    /// and FixedUpdate may not run in that frame.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(1) && !_isLoading)
        {
            Mouse = true;
        }
    }
    private void FixedUpdate()
    {
        if (Mouse)
        {
            if (AnomaryGenerator.Anomary == false)
            {
                SuitController.count += 1;
                Debug.Log("Exit" + SuitController.count);

                // count is reset before the scene loads, so textures2D is indexed only by 0 to 8.
                if (SuitController.count >= 9)
                {
                    SuitController.count = 0;
                    SceneManager.LoadScene("ClearScene");
                }

            }
            else
            {
                SuitController.count = 0;
            }

            _material.SetTexture("_MainTex", textures2D[SuitController.count]);
            Anomary.SetActive(true);
            Mouse = false;
            StartCoroutine(Fade(BackGround, _Text, gameObject));
        }
    }
    /// <summary>
    /// Alpha rises by 0.03 on the background and 0.01 on the text over 101 steps, then falls over
    /// another 101 steps. At 0.03 s per step each half takes at least about 3 s.
    /// </summary>
    public IEnumerator Fade(Image _BackGround, Text _Text, GameObject _Prompt)
    {
        _isLoading = true;

        Color BackColor = _BackGround.color;
        Color TextColor = _Text.color;

        for (int count = 0; count <= 100; count++)
        {
            _BackGround.color = _BackGround.color + new Color(0, 0, 0, 0.03f);
            PanelTest = _BackGround.color;


            _Text.color = _Text.color + new Color(0, 0, 0, 0.01f);
            Test = _Text.color;
            yield return new WaitForSeconds(0.03f);
            TestNum = count;
        }
        for (int count = 100; count >= 0; count--)
        {

            _Text.color = _Text.color - new Color(0, 0, 0, 0.02f);
            Test = _Text.color;

            _BackGround.color = _BackGround.color - new Color(0, 0, 0, 0.05f);
            PanelTest = _BackGround.color;
            yield return new WaitForSeconds(0.03f);
            TestNum = count;
        }

        // The saved start colours are restored, so each fade begins from the same alpha whatever
        // the sums reached.
        _isLoading = false;
        _BackGround.color = BackColor;
        _Text.color = TextColor;

        _Prompt.SetActive(false);
    }
}
