/*
 * Resets the time scale so the 8-second scaled wait can finish, then loads the main menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour 
	{

    void Start()
    {
        Time.timeScale = 1;

        StartCoroutine("Loadding");
    }

    IEnumerator Loadding()
    {
        
        yield return new WaitForSeconds(8f);

        SceneManager.LoadScene("MainMenu");

    }
        
}
