/*
 * Tracks, per side, whether this object's trigger currently touches a boundary tagged
 * PlayerLimit_Left, PlayerLimit_Right, PlayerLimit_Up or PlayerLimit_Down. The four flags are
 * exposed as read-only properties. OnTriggerStay sets a flag on every physics step while contact
 * lasts, and OnTriggerExit clears it. The processing methods are virtual, so subclasses can change
 * the tag checks.
 */
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// プレイヤーの当たり判定制御
    /// </summary>
    public  class PlayerLimitChk : MonoBehaviour
    {
        /// <summary>
        /// All flags start false, so every side reads as free until the first trigger event.
        /// </summary>
        bool isLimit_Left  = false;
        bool isLimit_Right = false;
        bool isLimit_Top   = false;
        bool isLimit_Bottom = false;

        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        private void OnTriggerStay(Collider other)
        {
            OnTriggerStayProc(other);
        }

        private void OnTriggerExit(Collider other)
        {
            OnTriggerExitProc(other);
        }

        /// <summary>
        /// 当たり判定系　衝突中
        /// </summary>
        /// <param name="other"></param>
        protected virtual void OnTriggerStayProc(Collider other)
        {
            // An object carries one tag, so each call sets at most one flag. Any other tag changes
            // nothing.
            if (other.tag == "PlayerLimit_Left")
            {
                isLimit_Left = true;
            }//if.e

            if (other.tag == "PlayerLimit_Right")
            {
                isLimit_Right = true;
            }//if.e

            if (other.tag == "PlayerLimit_Down")
            {
                isLimit_Bottom = true;
            }//if.e

            if (other.tag == "PlayerLimit_Up")
            {
                isLimit_Top = true;
            }//if.e
        }//Void.e

        /// <summary>
        /// 当たり判定系　抜けた瞬間
        /// </summary>
        /// <param name="other"></param>
        protected virtual void OnTriggerExitProc(Collider other)
        {
            // Exit clears only the matching side's flag. If another boundary with the same tag is
            // still touched, its next stay event sets the flag again.
            if (other.tag == "PlayerLimit_Left")
            {
                isLimit_Left = false;
            }//if.e

            if (other.tag == "PlayerLimit_Right")
            {
                isLimit_Right = false;
            }//if.e

            if (other.tag == "PlayerLimit_Down")
            {
                isLimit_Bottom = false;
            }//if.e

            if (other.tag == "PlayerLimit_Up")
            {
                isLimit_Top = false;
            }//if.e
        }//Void.e

        public bool ColisionInfo_Left { get { return isLimit_Left; } }
        public bool ColisionInfo_Right { get { return isLimit_Right; } }
        /// <summary>
        /// Up reads isLimit_Top and Down reads isLimit_Bottom, which follow the PlayerLimit_Up and
        /// PlayerLimit_Down tags.
        /// </summary>
        public bool ColisionInfo_Up { get { return isLimit_Top; } }
        public bool ColisionInfo_Down { get { return isLimit_Bottom; } }
    }//Class.e
}//namespace.e
