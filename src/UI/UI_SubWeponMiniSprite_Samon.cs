/*
 * Shows the equipped summon's sprite, looked up in lstSprite by the value of Common.EquipSamon,
 * and sets it again only when that value changes.
 */
using UnityEngine;

namespace Assets.script.UI
{
    /// <summary>
    /// 召喚獣スプライト
    /// </summary>
    public class UI_SubWeponMiniSprite_Samon : UI_SubWeponMiniSprite_Base
    {
        /// <summary>
        /// Starting at MAX makes the first update set the sprite for any equipped value other than
        /// MAX.
        /// </summary>
        Common.SELECT_SAMON oldSamon = Common.SELECT_SAMON.MAX;
        protected override void StartProc()
        {
            base.StartProc();
        }

        // Update is called once per frame
        protected override void UpdateProc()
        {
            base.UpdateProc();
            if (oldSamon != Common.EquipSamon)
            {

                imgMyImg.sprite = lstSprite[(int)Common.EquipSamon];
                oldSamon = Common.EquipSamon;
            }
        }
    }
}
