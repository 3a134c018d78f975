/*
 * Holds parameterless methods that dialogue commands reach by name through SendMessage; LoadFight
 * switches to the scene at build index 1, and NoCake turns the attached camera's background red.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DialogSystem
{
    public class CommandHandler : MonoBehaviour
    {
        private void NoCake()
        {
            Debug.Log("YOU GOT NO CAKE");
            GetComponent<Camera>().backgroundColor = Color.red;
        }

        private void Cake()
        {
            Debug.Log("YOU GOT 1 CAKE");
        }

      
        private void GetUp()
        {
            Debug.Log("You got up");
        }

        private void LoadFight()
        {
            SceneManager.LoadScene(1);
        }
    }
};
