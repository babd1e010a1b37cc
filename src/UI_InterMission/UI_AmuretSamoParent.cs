/*
 * Drives one amulet or summon selector: it starts and stops the arrow Animators and steps the
 * matching global selection in Common left or right.
 */
using UnityEngine;

namespace Assets.script.UI_InterMission
{
    /// <summary>
    /// アミュレット／召喚獣の選択欄（左右矢印の親）
    /// </summary>
    public class UI_AmuretSamoParent : MonoBehaviour
    {
        #region 定義域
        /// <summary>選択欄の種類</summary>
        public enum ITEM_PTN
        {
            /// <summary>アミュレット</summary>
            AMURET,
            /// <summary>召喚獣</summary>
            SAMON
        }

        [SerializeField, Tooltip("アミュレットか召喚獣か")]
        private ITEM_PTN enmItemPtn = ITEM_PTN.AMURET;
        [SerializeField, Tooltip("左右矢印のアニメ(有効の間だけ矢印が動く)")]
        private Animator[] tblArrowAnim = new Animator[2];
        #endregion

        /// <summary>
        /// 選択中の左右矢印の有効・無効
        /// </summary>
        /// <param name="isActive">有効</param>
        public void ArrowActive(bool isActive)
        {
            foreach (Animator anim in tblArrowAnim)
            {
                // Disabling an Animator freezes its arrow where it is rather than hiding it.
                anim.enabled = isActive;
            }
        }

        /// <summary>
        /// 装備を左右に送る（端で止まる）
        /// </summary>
        /// <param name="intMove">-1:左/1:右</param>
        public void ItemScrool(int intMove)
        {
            if (enmItemPtn == ITEM_PTN.AMURET)
            {
                // Clamped to 0..MAX-1 with no wraparound, so at index 0 a move of -1 stays 0; the
                // new value goes straight into Common.
                Common.EquipAmuret = (Common.SELECT_AMURET)Mathf.Clamp((int)Common.EquipAmuret + intMove, 0, (int)Common.SELECT_AMURET.MAX - 1);
            }
            else
            {
                Common.EquipSamon = (Common.SELECT_SAMON)Mathf.Clamp((int)Common.EquipSamon + intMove, 0, (int)Common.SELECT_SAMON.MAX - 1);
            }
        }
    }
}
