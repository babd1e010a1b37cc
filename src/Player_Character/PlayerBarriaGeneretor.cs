/*
 * Spawns a timed barrier attached to the player, whose duration and spawn delay improve with the
 * level of the IMOTAL_ITEM buff. UpdateProc copies that level into intNowLv before the base class
 * runs. Each LvNSetting override calls its base first and then changes either intExistTime or
 * intDelayTime.
 */
using UnityEngine;
using System.Collections;

namespace Assets.script.Player_Character {
    public class PlayerBarriaGeneretor : PlayerCreaterBase {
        private const int INIT_EXIST_TIME = 120;
        private const int INIT_DELAY_TIME = 600;
        /// <summary>
        /// Barrier lifetime passed to BariaAtt.SetBaria; Lv1Setting restores the initial value.
        /// </summary>
        int intExistTime = INIT_EXIST_TIME;

        protected override void Lv9Setting() {
            base.Lv9Setting();

            intDelayTime = (int)Common.TIME.BARIA_DELAY_8;
        }
        protected override void Lv8Setting() {
            base.Lv8Setting();
            intExistTime = (int)Common.TIME.BARIA_EXIST_7;
        }
        protected override void Lv7Setting() {
            base.Lv7Setting();

            intExistTime = (int)Common.TIME.BARIA_EXIST_6;
        }
        protected override void Lv6Setting() {
            base.Lv6Setting();

            intExistTime = (int)Common.TIME.BARIA_EXIST_5;
        }
        protected override void Lv5Setting() {
            base.Lv5Setting();

            intExistTime = (int)Common.TIME.BARIA_EXIST_4;
        }
        protected override void Lv4Setting() {
            base.Lv4Setting();

            intDelayTime = (int)Common.TIME.BARIA_DELAY_3;
        }
        protected override void Lv3Setting() {
            base.Lv3Setting();

            intExistTime = (int)Common.TIME.BARIA_EXIST_2;
        }
        protected override void Lv2Setting() {
            base.Lv2Setting();

            intExistTime = (int)Common.TIME.BARIA_EXIST_1;
        }
        protected override void Lv1Setting() {
            base.Lv1Setting();

            intDelayTime = INIT_DELAY_TIME;
            intExistTime = INIT_EXIST_TIME;

        }
        /// <summary>
        /// BariaTransfer can return null, and then nothing spawns this round; otherwise the clone
        /// is parented to this object so it follows the player.
        /// </summary>
        protected override IEnumerator LoopInstance() {
            GameObject objClone = insAttackCreater.BariaTransfer();
            if (objClone != null) {

                objClone.SetActive(true);

                objClone.transform.SetParent(this.transform);

                objClone.transform.GetComponent<Assets.script.AttackObj.BariaAtt>().SetBaria(intExistTime);

            }

            yield return null;
        }

        protected override void UpdateProc() {
            intNowLv = ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.IMOTAL_ITEM];

            base.UpdateProc();
        }
    }
}
