/*
 * Button handlers: one loads the scene at build index 1, the other quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mainMenuController : MonoBehaviour
{
    

    public void loadGame()
    {
            SceneManager.LoadScene(1);
    }


    public void exitGame()
    {
        Application.Quit();
    }

}
