using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour {
    /*
     * Allows you to the interact with the 2 different scenes.
     */
    public void Restart()
    {
        // Reloads the current level by its index.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void LoadPresentation()
    {
        Application.LoadLevel("DemoScene1");
    }

    public void LoadDriving()
    {
        Application.LoadLevel("DemoScene2");
    }
}
