/*
 * Serves as a base class for menu cursors. Unity's Awake, OnEnable, Start and Update stay here and
 * forward to virtual hooks that subclasses override. Subclasses fill lstTargetRect with target
 * rects and start CursolMove or CursolMoveDelta as coroutines, storing the handle in cor. Both
 * coroutines clear cor when the cursor arrives, so a null cor tells a subclass that no slide is
 * running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    public class UI_CursolMoveBase : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("カーソルトランスフォーム")]
        private RectTransform rtrnCursol;	                    /// <summary> カーソルトランスフォーム </summary>
        [Header("---カーソル移動設定---")]
        [SerializeField]
        [Tooltip("トランスフォームターゲット")]
        protected List<RectTransform> lstTargetRect = new List<RectTransform>();/// <summary> トランスフォーム格納場所 </summary>
        protected Coroutine cor;                                         /// <summary> コルーチン </summary>
        /// <summary>
        /// Fraction of the remaining distance covered each frame.
        /// </summary>
        private const float MOVE_SPEED = 0.3f;                              /// <summary> 移動速度 </summary>

        //----------------------
        // 初期化
        //----------------------
        virtual protected void AwakeProc() { }

        //----------------------
        // 有効物イベント
        //----------------------
        virtual protected void OnEnableProc() { }

        //----------------------
        // 更新
        //----------------------
        virtual protected void UpdateProc() { }
        virtual protected void StartProc() { }

        /// <summary>
        /// 起動時の処理
        /// </summary>

        //----------------------
        // 起動時の処理
        //----------------------
        void Awake()
        {
            AwakeProc();
        }

        //----------------------
        // 有効時の処理
        //----------------------
        private void OnEnable()
        {
            OnEnableProc();
        }

        /// <summary>
        /// 最初の処理
        /// </summary>
        // 初期化
        void Start()
        {
            StartProc();
        }

        /// <summary>
        /// 毎フレームの処理
        /// </summary>

        private void Update()
        {
            UpdateProc();
        }

        /// <summary>
        /// カーソル位置指定
        /// </summary>

        //----------------------
        // カーソルの強制位置初期化
        //----------------------
        protected void InitCursolPos()
        {
            // Jumps to the first target with no animation, copying its size as well as its
            // position.
            rtrnCursol.position = lstTargetRect[0].position;
            rtrnCursol.sizeDelta = lstTargetRect[0].sizeDelta;
        }

        /// <summary>
        /// 特定の位置までスライドさせる
        /// </summary>

        //----------------------
        // カーソルの移動
        //----------------------
        protected IEnumerator CursolMove(RectTransform target)
        {
            // The position is carried in a local copy, so anything else that moves the cursor
            // during the slide is overwritten each frame.
            Vector3 vec3Cursolpos = rtrnCursol.position;
            while (true)
            {
                // At 30% per frame a 100-unit gap falls to 70, then 49, then 34.3, and so on; it
                // drops under 0.1 after 20 frames.
                vec3Cursolpos = Vector3.Lerp(vec3Cursolpos, target.position, MOVE_SPEED);
                rtrnCursol.position = vec3Cursolpos;
                // 目標値になったらカーソルを固定させて下位層コルーチンを呼ぶ
                if (vec3Cursolpos.x < target.position.x + 0.1f && vec3Cursolpos.x > target.position.x - 0.1f &&
                    vec3Cursolpos.y < target.position.y + 0.1f && vec3Cursolpos.y > target.position.y - 0.1f)
                {
                    // The finish test allows 0.1 of slack on x and y only; the cursor is then
                    // snapped exactly onto the target.
                    rtrnCursol.position = target.position;
                    break;
                }
                yield return null;
            }
            // Cleared on arrival so callers can check cor for a running slide.
            cor = null;
        }

        /// <summary>
        /// カーソル位置指定+大きさの調整
        /// </summary>

        //----------------------
        // カーソルの大きさ＋移動
        //----------------------
        protected IEnumerator CursolMoveDelta(RectTransform target)
        {
            Vector3 vec3Cursolpos = rtrnCursol.position;
            Vector2 vec2DeltaSize = rtrnCursol.sizeDelta;
            while (true)
            {
                vec3Cursolpos = Vector3.Lerp(vec3Cursolpos, target.position, MOVE_SPEED);
                // Vector3.Lerp on the Vector2 sizes works through implicit conversion; z is zero
                // and is dropped on assignment.
                vec2DeltaSize = Vector3.Lerp(vec2DeltaSize, target.sizeDelta, MOVE_SPEED);

                rtrnCursol.position = vec3Cursolpos;
                rtrnCursol.sizeDelta = vec2DeltaSize;
                // 目標値になったらカーソルを固定させて下位層コルーチンを呼ぶ
                if (vec3Cursolpos.x < target.position.x + 0.1f && vec3Cursolpos.x > target.position.x - 0.1f &&
                    vec3Cursolpos.y < target.position.y + 0.1f && vec3Cursolpos.y > target.position.y - 0.1f)
                {
                    rtrnCursol.position = target.position;
                    // Only the position decides when the slide ends, so the size is snapped to the
                    // target here even if it has not closed its own gap.
                    rtrnCursol.sizeDelta = target.sizeDelta;
                    break;
                }
                yield return null;
            }
            cor = null;
        }
    }
}
