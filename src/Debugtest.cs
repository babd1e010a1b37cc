using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets;
using Assets.script.Shop;
using Assets.script.Enemy_Character;


namespace Assets.script
{
    /// <summary>
    /// デバックテストクラス
    /// </summary>
    public class Debugtest : MonoBehaviour
    {
        #region メンバー

        /// <summary>
        /// Static flag, so its value persists across scene loads until set again.
        /// </summary>
        public static bool isConstBoss = false;

        /// <summary>
        /// ステージクリアコマンドの残りフレーム（0:停止中）
        /// </summary>
        private static int intConstClearWait = 0;

        /// <summary>
        /// A second: a blow waits out an enemy's invulnerable and damage frames (10 each), then its fall
        /// (about 25 frames) drops its items, before the stage is cleared.
        /// </summary>
        private const int CONST_CLEAR_WAIT = 60;

        #endregion

        #region メソッド
        /// <summary>
        /// 最初のフレーム更新
        /// </summary>
        void Start()
        {
            //フレームレート設定
            Application.targetFrameRate = 60;
        }

        /// <summary>
        /// フレーム更新
        /// </summary>
        void Update()
        {
      
        }

        /// <summary>
        /// マグネットテスト
        /// </summary>
        private IEnumerator MagnetTest()
        {
            // Magnet is enabled for all items for four waits of Common.WaitTime, then switched
            // back off.
            Common.AllMagnet = true;
            yield return Common.WaitTime(4);
            Common.AllMagnet = false;
        }

        /// <summary>
        /// ステージクリアコマンド(改造コマンド)
        /// F3: for CONST_CLEAR_WAIT frames every enemy still standing takes a blow of its whole HP through its
        /// own damage path (a boss's fall clears the stage as in play); then the stage is cleared.
        /// </summary>
        public static void ConstStageClear()
        {
            if (Input.GetKeyDown(KeyCode.F3))
                intConstClearWait = CONST_CLEAR_WAIT;

            if (intConstClearWait == 0)
                return;

            foreach (GameObject objEnemy in GameObject.FindGameObjectsWithTag("Enemy"))
            {
                Enemy insEnemy = objEnemy.GetComponent<Enemy>();
                if (insEnemy.NowHp > 0)
                    insEnemy.DamegeProc(insEnemy.NowHp);
            }

            intConstClearWait--;
            if (intConstClearWait == 0)
                Common.g_GameState = Common.GAME_STATE.STAGE_CLEAR;
        }

        /// <summary>
        /// ボス出現コマンド(改造コマンド)
        /// F4: the stage's boss comes at once.
        /// </summary>
        public static void ConstBossSet()
        {
            if (Input.GetKeyDown(KeyCode.F4))
                isConstBoss = true;
        }

        /// <summary>
        /// ボタンインプットテスト
        /// </summary>
        public static void H_InputTest()
        {
            // Mathf.Sign returns 1 for zero too, so an idle axis reads as 1 here, not 0.
            float fH = Mathf.Sign(Input.GetAxisRaw("Horizontal"));

            // Mathf.Signは0以上で1、負の数で-1を返却となっているため、
            // 上記以外の値を返している場合はデバックログに警告文を設定
            // 変な小数も取得していたような気がするため。
            if(fH != -1 && fH != 0 && fH != 1)
            {
                Debug.Log("小数が出てる！: " + fH);
            }
        }

        /// <summary>
        /// 課金アイテムテスト（①お金増やす）
        /// </summary>
        public static void AddMoneyUp()
        {
            // Overwrites the balance rather than adding to it.
            ShopCommon.ShopMoney = 99999;
        }
        #endregion

    }
}
