using UnityEngine;
using Assets.script.Tool;

namespace Assets.script.UI_Title_Logo
{
    public class UI_LogoSelect : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            Application.targetFrameRate = 60;
            GameDataSaveLoad.GameDataLoad();

            // Delayed call so the scene change happens after the first frame, once everything has
            // loaded.
            Invoke("SelectWait", 0.01f);
        }

        void SelectWait()
        {           
            // Saved switch 13 decides which title scene loads; the array always has 26 entries
            // after GameSwitchLoad.
            if (clsGameSwitch.GameSwitch[13])
            {
                // タイトル切り替え
                UnityEngine.SceneManagement.SceneManager.LoadScene("Title_1");
            }
            else
            {
                // タイトル切り替え
                UnityEngine.SceneManagement.SceneManager.LoadScene("Title_0");
            }



        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
