using UnityEngine;

namespace Assets.script
{
    /// <summary>
    /// Static flags for unlockable scenes, one per GAME_SWITCH_NO entry, shared by every scene.
    /// </summary>
    public class clsGameSwitch : MonoBehaviour
    {
        public enum GAME_SWITCH_NO
        {
            SV1_DEMO, SV2_DEMO, SV3_DEMO,
            SV4_DEMO, SV5_DEMO, SH1_DEMO, SH2_DEMO, SH3_DEMO, SH4_DEMO,
            SV2_BATTLE_DEMO, SV3_BATTLE_DEMO, SV4_BATTLE_DEMO,
            SV5_BATTLE_DEMO, OP_DEMO,
            SV2_BOSS_H_DEMO, SV3_BOSS_H_DEMO, SV4_BOSS_H_DEMO,
            SV5_BOSS_H_DEMO,
            BUT_ED_DEMO,
            ED_DEMO,
            SH1_BOSS_H_DEMO, SH2_BOSS_H_DEMO, SH3_BOSS_H_DEMO, SH4_BOSS_H_DEMO,OPEN_SHOTIONG,OPEN_SAMON_SKILL,
            /// <summary>
            /// MAX sizes the flag array, so add new entries before MAX. Inserting one in the middle
            /// shifts every later index, including the ranges AllHOpen uses.
            /// </summary>
            MAX
        }
        private static bool[] isGameSwitch = new bool[(int)GAME_SWITCH_NO.MAX];

        /// <summary>
        /// The setter swaps in a whole new array, and its length is not checked against MAX.
        /// </summary>
        public static bool [] GameSwitch
        {
            get
            {
                return isGameSwitch;
            }
            set
            {
                isGameSwitch = value;
            }
        }

        /// <summary>
        /// 全てのH演出を解説する
        /// </summary>
        public static void AllHOpen()
        {            
            // Sets every flag from OP_DEMO to SH4_BOSS_H_DEMO, so anything declared before OP_DEMO
            // and the unlocks after it (shooting, summon skill) stay unchanged. It then saves them.
            for (int i = (int)GAME_SWITCH_NO.OP_DEMO; i < (int)GAME_SWITCH_NO.OPEN_SHOTIONG; i++)
            {
                GameSwitch[i] = true;
            }
            GameDataSaveLoad.GameSwitchSave();
        }
    }

}
