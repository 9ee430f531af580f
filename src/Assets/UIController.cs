/*
 * Shows child 0 while inside a trigger tagged Chair and child 1 while inside one tagged Exitdoor.
 * It hides them again on exit.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (ExitController._isLoading == false)
        {
            if (other.gameObject.CompareTag("Chair"))
            {
                this.transform.GetChild(0).gameObject.SetActive(true);
            }
            if (other.gameObject.CompareTag("Exitdoor"))
            {
                this.transform.GetChild(1).gameObject.SetActive(true);
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        // Exits during a fade are ignored, so a child that was shown stays shown unless something
        // else hides it.
        if (ExitController._isLoading == false)
        {
            if (other.gameObject.CompareTag("Chair"))
            {
                this.transform.GetChild(0).gameObject.SetActive(false);
            }
            if (other.gameObject.CompareTag("Exitdoor"))
            {
                Debug.Log("hge");
                this.transform.GetChild(1).gameObject.SetActive(false);
            }
        }
    }
}
