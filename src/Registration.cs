/*
 * Loads the scene named "crear cuenta" as soon as this component starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Registration : MonoBehaviour
{
    private void Start()
    {  
        SceneManager.LoadScene("crear cuenta");
    }

    private void FixedUpdate()
    {
    
    }


}
