/*
 * Boss version of Enemy. On awake it sets its own character id, and when BossSet runs it loads its
 * sprite sheet into the move list. While the defeat animation plays, it plays the boss SE on the
 * first count and switches the game state to stage clear once the object has become inactive.
 */
using UnityEngine;

namespace Assets.script.Enemy_Character
{
    /// <summary>
    /// ボス敵
    /// プールではなくプレファブから生成される
    /// 倒すとステージクリア
    /// </summary>
    public class BossEnemy : Enemy
    {
        /// <summary>
        /// HPと攻撃力はプレファブの最大HP・攻撃力を使う
        /// </summary>
        [SerializeField, Tooltip("ボスのスプライトシート")]
        private string strBossSpritePath = "sprite\\Enemy\\Boss";

        /// <summary>
        /// 開始時
        /// </summary>
        protected override void AwakeProc()
        {
            base.AwakeProc();
            //生成時にIDが入らないので自分で設定
            enmCharId = Common.CHARACTER_ID.BOSS_ENEMY;
        }

        /// <summary>
        /// ボス出現設定
        /// </summary>
        protected override void BossSet()
        {
            //キャラクター画像
            insCharaSprite.LoadSprite_SprMove(strBossSpritePath);
        }

        /// <summary>
        /// 倒された時
        /// </summary>
        protected override void DefautedAnimetion()
        {
            // The base step runs first, so intAnimCount and activeSelf below hold their values
            // after this frame's update.
            base.DefautedAnimetion();

            //ボス討伐SE
            if (intAnimCount == 1)
                insAudioMake.PlaySe(Common.BossFinishSeLoad());

            //消えたらステージクリア
            if (!gameObject.activeSelf)
                Common.g_GameState = Common.GAME_STATE.STAGE_CLEAR;
        }
    }
}
