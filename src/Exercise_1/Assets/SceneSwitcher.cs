/*
 * Loads build index 0, loads the build index after the active scene, or quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSwitcher : MonoBehaviour
{
    public void LoadFirstScene(){
        SceneManager.LoadScene(0);
    }

    public void LoadNextScene(){
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);    
    }

    public void Quit(){
        Application.Quit();
    }
}
