using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayGame()
    {
        // The static powerup flag and coin count are cleared so a new run starts afresh.
        SceneManager.LoadScene(1);
        SuperSaiyan.powerup = false;
        CollactableControl.coinCount = 0;
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
