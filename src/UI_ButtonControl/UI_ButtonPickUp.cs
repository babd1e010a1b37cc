/*
 * Adds a scale animation to UI_ButtonBase. Hovering grows the button to vec3PickUpScale, and
 * leaving shrinks it back to the scale it had at Start. Clicking shrinks it to that rest scale,
 * holds for six frames and grows it again. Each animation is a coroutine kept in cor, and every
 * hook stops the running one before starting its own. This way only one animation drives
 * localScale at a time, and a new event takes over from whatever the current scale is.
 */
using Assets.script.UI_InterMission;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.script.UI_ButtonControl
{
    public class UI_ButtonPickUp : UI_ButtonBase
    {
        [SerializeField]
        [Tooltip("拡大サイズ")]
        Vector3 vec3PickUpScale = Vector3.one;
        /// <summary>
        /// Captured in StartProc from the scale the button starts with, and used as the target when
        /// leaving and clicking.
        /// </summary>
        Vector3 vec3LeaveOutScale;
        Coroutine cor;

        /// <summary>
        /// Passed to MoveTowards as the largest step per frame. A usual gap such as 1 to 1.2 is
        /// only 0.2, well under 80, so each animation finishes in its first frame.
        /// </summary>
        const float ZOOM_SPEED = 80.0f;


        protected override void StartProc()
        {
            base.StartProc();
            vec3LeaveOutScale = this.transform.localScale;
        }

        protected override void CursolEnterProc()
        {
            base.CursolEnterProc();

            // Stopping the old coroutine first prevents a leave or click animation from fighting
            // this one over localScale.
            if (cor != null)
            {
                StopCoroutine(cor);
                cor = null;
            }
            cor = StartCoroutine(CursolPickUp());
        }


        IEnumerator CursolPickUp()
        {
            // The loop exits once x and y are within 0.01 of the target; z is not checked,
            // although MoveTowards moves it too.
            while (true)
            {
                //取得
                Vector3 vec3Move = this.transform.localScale;

                //移動位置を判定
                vec3Move = Vector3.MoveTowards(vec3Move, vec3PickUpScale, ZOOM_SPEED);

                //移動量を付与
                this.transform.localScale = vec3Move;

                //指定位置になった場合は抜け出す
                if (vec3Move.x <= vec3PickUpScale.x + 0.01f &&
                    vec3Move.x >= vec3PickUpScale.x - 0.01f &&
                    vec3Move.y <= vec3PickUpScale.y + 0.01f &&
                    vec3Move.y >= vec3PickUpScale.y - 0.01f)
                {
                    break;
                }
                yield return null;
            }
            // Clearing cor marks that no scale coroutine is running now.
            cor = null;
        }

        protected override void CursolClickProc()
        {
            base.CursolClickProc();

            if (cor != null)
            {
                StopCoroutine(cor);
                cor = null;
            }
            cor = StartCoroutine(CursolClicks());
        }

        /// <summary>
        /// Shrinks to the rest scale, holds six frames through Common.WaitTime, and then grows back
        /// to the pick-up size, which reads as a press bounce.
        /// </summary>
        IEnumerator CursolClicks()
        {
            while (true)
            {
                //取得
                Vector3 vec3Move = this.transform.localScale;

                //移動位置を判定
                vec3Move = Vector3.MoveTowards(vec3Move, vec3LeaveOutScale, ZOOM_SPEED);

                //移動量を付与
                this.transform.localScale = vec3Move;

                //指定位置になった場合は抜け出す
                if (vec3Move.x <= vec3LeaveOutScale.x + 0.01f &&
                    vec3Move.x >= vec3LeaveOutScale.x - 0.01f &&
                    vec3Move.y <= vec3LeaveOutScale.y + 0.01f &&
                    vec3Move.y >= vec3LeaveOutScale.y - 0.01f)
                {
                    break;
                }
                yield return null;
            }

            //少し静止
            yield return Common.WaitTime(6);

            // Growing back to the pick-up size assumes the pointer is still over the button; a
            // later leave event replaces this coroutine.
            while (true)
            {
                //取得
                Vector3 vec3Move = this.transform.localScale;

                //移動位置を判定
                vec3Move = Vector3.MoveTowards(vec3Move, vec3PickUpScale, ZOOM_SPEED);

                //移動量を付与
                this.transform.localScale = vec3Move;

                //指定位置になった場合は抜け出す
                if (vec3Move.x <= vec3PickUpScale.x + 0.01f &&
                    vec3Move.x >= vec3PickUpScale.x - 0.01f &&
                    vec3Move.y <= vec3PickUpScale.y + 0.01f &&
                    vec3Move.y >= vec3PickUpScale.y - 0.01f)
                {
                    break;
                }
                yield return null;
            }
            cor = null;
        }

        protected override void CursolOutProc()
        {
            base.CursolOutProc();
            if (cor != null)
            {
                StopCoroutine(cor);
                cor = null;
            }
            // The leave animation always starts from the current scale, so an interrupted grow or
            // click shrinks smoothly from where it stopped.
            cor = StartCoroutine(CursolLeaveOut());
        }

        IEnumerator CursolLeaveOut()
        {
            while (true)
            {
                //取得
                Vector3 vec3Move = this.transform.localScale;

                //移動位置を判定
                vec3Move = Vector3.MoveTowards(vec3Move, vec3LeaveOutScale, ZOOM_SPEED);

                //移動量を付与
                this.transform.localScale = vec3Move;

                //指定位置になった場合は抜け出す
                if (vec3Move.x <= vec3LeaveOutScale.x + 0.01f &&
                    vec3Move.x >= vec3LeaveOutScale.x - 0.01f &&
                    vec3Move.y <= vec3LeaveOutScale.y + 0.01f &&
                    vec3Move.y >= vec3LeaveOutScale.y - 0.01f)
                {
                    break;
                }
                yield return null;
            }
            cor = null;
        }


    }
}
