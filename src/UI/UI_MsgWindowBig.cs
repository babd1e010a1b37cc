using UnityEngine;

namespace Assets.script.UI
{
    /// <summary>
    /// アイテム取得メッセージウィンドウを大きくする
    /// </summary>
    public class UI_MsgWindowBig : MonoBehaviour
    {
        /// <summary>
        /// 親RectTransform
        /// </summary>
        private RectTransform wrkRectBackTransform = new RectTransform();
        /// <summary>
        /// Position X
        /// </summary>
        private const float XPOS = -705.0f;
        /// <summary>
        /// Position Y
        /// </summary>
        private const float YPOS = -322.0f;
        /// <summary>
        /// Scale用
        /// </summary>
        private const float  BIG_SCALE = 25.0f;

        // Use this for initialization
        void Start()
        {
            // Runs once at start, so changing Common.BigMsgMode later has no effect on an existing
            // window.
            wrkRectBackTransform = GetComponent<RectTransform>();
            if(Common.BigMsgMode)
            {
                Debug.Log("BIG!");
                // Only X and Y of position and scale are replaced. Z is kept from the current
                // transform.
                Vector3 vecPos = GetComponent<RectTransform>().localPosition;
                Vector3 vecScale = GetComponent<RectTransform>().localScale;
                // Fixed canvas-space position and a 25x scale used in big message mode.
                vecPos.x = XPOS;
                vecPos.y = YPOS;
                vecScale.x = BIG_SCALE;
                vecScale.y = BIG_SCALE;
                GetComponent<RectTransform>().localPosition = vecPos;
                GetComponent<RectTransform>().localScale = vecScale;
            }
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
