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
            // The saved OP_DEMO switch decides which title scene loads; the array always has MAX
            // entries after GameSwitchLoad.
            if (clsGameSwitch.GameSwitch[(int)clsGameSwitch.GAME_SWITCH_NO.OP_DEMO])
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
