/*
 * Mirrors ExitController with the opposite rule: a right-click while Anomary is set counts as
 * correct and advances count toward 9 and ClearScene, and otherwise count returns to 0. It runs
 * ExitController's Fade as a coroutine owned by this component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SuitController : MonoBehaviour
{
    [SerializeField] Material _material;
    [SerializeField] Texture2D[] textures2D;
    [SerializeField] GameObject Anomary;
    [SerializeField] AnomaryGenerator AnomaryGenerator;

    [SerializeField] Image BackGround;
    [SerializeField] Text _Text;
    /// <summary>
    /// Static, so it survives scene loads and is shared with AnomaryGenerator and ExitController.
    /// </summary>
    public static int count;

    [SerializeField] ExitController _ExitController;
    bool Mouse;
    private void Awake()
    {
    }
    private void OnEnable()
    {
    }
    void Start()
    {

    }

    void Update()
    {
        if (Input.GetMouseButtonDown(1) && !ExitController._isLoading)
        {
            Mouse = true;
        }
    }
    private void FixedUpdate()
    {
        if (Mouse)
        {
            if (AnomaryGenerator.Anomary == true)
            {
                count += 1;
                if (count >= 9)
                {
                    count = 0;
                    SceneManager.LoadScene("ClearScene");
                }
            }
            else
            {
                count = 0;
            }

            // count is between 0 and 8 here, so textures2D needs nine entries.
            _material.SetTexture("_MainTex", textures2D[count]);
            Anomary.SetActive(true);
            Mouse = false;
            StartCoroutine(_ExitController.Fade(BackGround, _Text, gameObject));
        }
    }

}
