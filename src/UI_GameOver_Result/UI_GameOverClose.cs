/*
 * Hides the game-over panel when confirm or the left mouse button is pressed; deactivating it also
 * stops this Update.
 */
using Assets.script.Input_Control;
using UnityEngine;

namespace Assets.script.UI_GameOver_Result
{
    /// <summary>
    /// ゲームオーバーのパネル（UI\UI_GameOverPanel）を決定で閉じる
    /// </summary>
    public class UI_GameOverClose : MonoBehaviour
    {
        private void Update()
        {
            if (PadKeyInput.ConfirmButtonPush() || Input.GetMouseButtonDown(0))
            {
                gameObject.SetActive(false);
            }
        }
    }
}
