/*
 * Menu button handlers that load the OverWorld scene or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MasterMenu : MonoBehaviour
{
    public void StartL1()
    {
        SceneManager.LoadScene("OverWorld");

    }

    public void QuitGqme()
    {
        Application.Quit();
    }
}
