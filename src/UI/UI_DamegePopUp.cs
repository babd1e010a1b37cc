/*
 * Shows a damage number that follows the hit character on screen and removes itself when its
 * animation finishes. SetPopUpOut supplies the value, colour and character and starts the wait.
 * Update re-projects the offset world position to screen space every frame.
 */
using Assets.script.Player_Character;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    public class UI_DamegePopUp : MonoBehaviour
    {
        private const float POPUP_OFFSET_X = 0.5f;	/// <summary> 敵から見て、右にポップアップの表示をずらす</summary>
        private const float POPUP_OFFSET_Y = 1.5f;	/// <summary> 敵から見て、下にポップアップの表示をずらす</summary>

        private Text txtUI;	                            /// <summary> アタッチ済みのテキスト </summary>
        private Animator insAnimator;
        private Transform tran;                         /// <summary> ヒットしたキャラクター </summary>

        //----------------------
        // 初期化
        //----------------------
        private void Awake()
        {
            // The Text must sit on the first child and the Animator on this object.
            txtUI = transform.GetChild(0).GetComponent<Text>();
            insAnimator = GetComponent<Animator>();
        }

        //----------------------
        // 更新
        //----------------------
        private void Update()
        {
            // Once the character's object is destroyed, Unity's null check stops the tracking and
            // the popup stays where it last was.
            if (tran != null)
            {
                //--------------------------
                // ポップアップの表示位置を変更する
                //-------------------------
                Vector3 vec3Pos = tran.position;
                vec3Pos.x += POPUP_OFFSET_X;
                vec3Pos.y -= POPUP_OFFSET_Y;
                // The offset point is projected through the main camera every frame, so the number
                // tracks a moving character.
                transform.position = Camera.main.WorldToScreenPoint(vec3Pos);
            }
        }

        //-------------------------
        // ポップアップを表示し、アニメーション終了後に破棄する
        //------------------------
        public void SetPopUpOut(int intPoint, Color ColoWrk, Transform HitChar)
        {
            txtUI.color = ColoWrk;
            txtUI.text = intPoint.ToString();
            tran = HitChar;
            StartCoroutine(AnimeEndWait());
        }
        IEnumerator AnimeEndWait()
        {
            // アニメーションが終わるまで
            while (insAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime <= 1)
            {
                // normalizedTime passes 1 once layer 0's current state has played through once;
                // the popup's object is then destroyed.
                yield return null;
            }

            Destroy(transform.gameObject);
        }
    }
}
