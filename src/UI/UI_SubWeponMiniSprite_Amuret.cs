/*
 * Shows the equipped amulet's sprite, looked up in lstSprite by the value of Common.EquipAmuret,
 * and sets it again only when that value changes.
 */
using UnityEngine;

namespace Assets.script.UI
{
    /// <summary>
    /// お守りスプライト
    /// </summary>
    public class UI_SubWeponMiniSprite_Amuret : UI_SubWeponMiniSprite_Base
    {
        /// <summary>
        /// Starting at MAX makes the first update set the sprite for any equipped value other than
        /// MAX.
        /// </summary>
        Common.SELECT_AMURET oldAmuret = Common.SELECT_AMURET.MAX;
        protected override void StartProc()
        {
            base.StartProc();
        }

        // Update is called once per frame
        protected override void UpdateProc()
        {
            base.UpdateProc();
            if (oldAmuret != Common.EquipAmuret)
            {

                imgMyImg.sprite = lstSprite[(int)Common.EquipAmuret];
                oldAmuret = Common.EquipAmuret;
            }
        }
    }
}
