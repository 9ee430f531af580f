/*
 * Each time this component is enabled, it puts nine scene objects, the main camera's far clip
 * distance and a button material's texture back to a normal state. Then it may pick one variation
 * of that scene. The public Anomary flag records whether a variation was applied, and
 * ExitController and SuitController read it to judge the player's right-click. The reset runs
 * before the roll so that a variation applied on an earlier enable is undone.
 */
using UnityEngine;

public class AnomaryGenerator : MonoBehaviour
{
    /// <summary>
    /// NonSerialized keeps this public flag out of the inspector, so it always starts false.
    /// </summary>
    [System.NonSerialized] public bool Anomary = false;
    /// <summary>
    /// Indices 0 to 8 are used below, so the array needs at least nine entries.
    /// </summary>
    [SerializeField] GameObject[] AnomaryObj;
    [SerializeField] Material ButtonMaterial;
    [SerializeField] Texture2D[] Buttons;
    private void OnEnable()
    {
        Anomary = false;

        AnomaryObj[0].SetActive(false);
        AnomaryObj[1].SetActive(true);
        AnomaryObj[2].transform.rotation = Quaternion.Euler(0, 0, 0);
        AnomaryObj[3].SetActive(false);
        AnomaryObj[4].SetActive(false);
        Camera.main.farClipPlane = 6.24f;
        AnomaryObj[5].SetActive(false);
        ButtonMaterial.SetTexture("_MainTex", Buttons[0]);
        AnomaryObj[6].transform.localScale = new Vector3(1, 1, 1);
        AnomaryObj[7].transform.position = Vector3.zero;
        AnomaryObj[8].SetActive(true);
        Debug.Log("Ano" + SuitController.count);
        // While count is zero, no roll happens and Anomary stays false from the reset above.
        if (SuitController.count > 0)
        {
            // The integer Random.Range excludes its maximum, so it returns 1, 2 or 3; two of those
            // three set the flag.
            if (Random.Range(1, 4) > 1)
            {
                Anomary = true;
            }
            else
            {
                Anomary = false;
            }

            Debug.Log("Anomary" + Anomary);
        }

        if (Anomary)
        {
            // Returns 1 to 9 inclusive, one value per case.
            switch (Random.Range(1, 10))
            {
                case 1:
                    AnomaryObj[0].SetActive(true);
                    break;
                case 2:
                    AnomaryObj[1].SetActive(false);
                    break;
                case 3:
                    AnomaryObj[2].transform.rotation = Quaternion.Euler(0, 180, 0);
                    break;
                case 4:
                    AnomaryObj[3].SetActive(true);
                    break;
                case 5:
                    AnomaryObj[4].SetActive(true);
                    break;
                case 6:
                    Camera.main.farClipPlane = 2f;
                    break;
                case 7:
                    AnomaryObj[5].SetActive(true);
                    break;
                case 8:
                    ButtonMaterial.SetTexture("_MainTex", Buttons[1]);
                    break;
                case 9:
                    // This variation changes three objects at once, and the reset lines restore
                    // all three.
                    AnomaryObj[6].transform.localScale = new Vector3(1, 1, 2);
                    AnomaryObj[7].transform.position = new Vector3(0, 0, 5);
                    AnomaryObj[8].SetActive(false);
                    break;
                default:
                    break;
            }
        }
    }
}
