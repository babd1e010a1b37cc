using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets;
using Assets.script.Shop;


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
        /// </summary>
        public static void ConstStageClear()
        {
        }

        public static void ConstBossSet()
        {          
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
