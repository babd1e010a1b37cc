/*
 * Scrolls a target transform sideways as the mouse drags. OnDragStart records the pointer's world
 * position. Each OnDragChange moves the target by the pointer's x movement since the previous
 * call, scaled by fSpeed and the frame time, and then makes the current point the new start.
 * OnDragStart must run before the first OnDragChange, or the first step is measured from a stale
 * start point.
 */
using UnityEngine;

namespace Assets.script.UI_ButtonControl
{
    public class UI_ButtonCtrl_TouchScrool : MonoBehaviour
    {
        [SerializeField] [Tooltip("スクロールターゲット")]
        Transform tranTochScrool;
        [SerializeField] [Tooltip("スクロール倍速値")]
        private float fSpeed = 100.0f;

        Vector3 vec3StartPos;
        Vector3 vec3NowPos;

        bool isDrag = true;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// EventTriggerのDragより、変更したときに呼ばれる
        /// </summary>
        public void OnDragChange()
        {
            //現在位置を取得
            vec3NowPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            //移動量算出
            float fMove = vec3StartPos.x - vec3NowPos.x;

            //スクロール対象を移動位置に代入
            Vector3 vec3Move = tranTochScrool.transform.position;
            // -fMove equals the current x minus the previous x, so the target follows the pointer.
            // For example, a pointer move of +0.1 world units at speed 100 and a deltaTime of
            // 0.016 moves the target +0.16.
            vec3Move.x += -fMove * (fSpeed * Time.deltaTime);
            tranTochScrool.transform.position = vec3Move;

            //現在位置を代入
            vec3StartPos = vec3NowPos;
        }

        /// <summary>
        /// EventTriggerのBeginDragより、変更したときに呼ばれる
        /// </summary>
        public void OnDragStart()
        {
            isDrag = true;
            vec3StartPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }

        /// <summary>
        /// EventTriggerのEndDragより、変更したときに呼ばれる
        /// </summary>
        public void OnDragEnd()
        {
            isDrag = false;
        }
    }
}
