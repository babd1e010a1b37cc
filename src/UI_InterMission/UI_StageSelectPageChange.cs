/*
 * Shows or hides the up and down arrows that mark the stage-select page not on view. Awake takes
 * the first two children as the arrow images and deactivates the whole object while ProgressStage
 * is at most 1. UI_StageSelect toggles the arrows through the two visibility methods.
 */
using UnityEngine;
using UnityEngine.UI;

//========================================================================
namespace Assets.script.UI_InterMission
{
    /// <summary>
    /// ステージ選択範囲限定処理 クラス
    /// </summary>
    public class UI_StageSelectPageChange : MonoBehaviour
    {
        //=======================定義域===========================
        private enum ARROW
        {
            /// <summary>
            /// Child order must match these values: child 0 is the up arrow and child 1 the down
            /// arrow.
            /// </summary>
            UP,
            DOWN,
            MAX
        }
        //========================================================

        //=====================隠蔽フィールド=====================
        private Image imgUpArrow = null;
        private Image imgDownArrow = null;
        //========================================================



        private void Awake()
        {
            //矢印イメージ取得
            this.imgUpArrow = this.gameObject.transform.GetChild((int)ARROW.UP).GetComponent<Image>();
            this.imgDownArrow = this.gameObject.transform.GetChild((int)ARROW.DOWN).GetComponent<Image>();

            //10ステージクリアしていない場合
            if (Common.ProgressStage <= 1)
            {
                // Kept inactive while only one page exists; UI_StageSelect.DelaySet activates it
                // again beyond that point.
                gameObject.SetActive(false);
            }
        }

        // Start is called before the first frame update
        void Start()
        {

        }


        /// <summary>
        /// 上側の矢印の表示非表示切り替え
        /// </summary>
        /// <param name="isShowFlg">表示非表示</param>
        public void UpArrowVisible(bool isShowFlg)
        {
            //nullチェック
            if (this.imgUpArrow != null)
            {
                //非表示の場合
                if (!isShowFlg)
                {
                    // Hiding both clears the colour and disables the Image, and showing restores
                    // white and enables it. Calls made before Awake has fetched the images do
                    // nothing, because of the null check.
                    this.imgUpArrow.color = Color.clear;
                    this.imgUpArrow.enabled = false;
                }
                else
                {
                    this.imgUpArrow.color = Color.white;
                    this.imgUpArrow.enabled = true;
                }
            }
        }

        /// <summary>
        /// 下の矢印の表示非表示切り替え
        /// </summary>
        /// <param name="isShowFlg">表示非表示</param>
        public void DownArrowVisible(bool isShowFlg)
        {
            //nullチェック
            if (this.imgDownArrow != null)
            {
                //非表示の場合
                if (!isShowFlg)
                {
                    this.imgDownArrow.color = Color.clear;
                    this.imgDownArrow.enabled = false;
                }
                else
                {
                    this.imgDownArrow.color = Color.white;
                    this.imgDownArrow.enabled = true;
                }
            }
        }
    }
}
//========================================================================
