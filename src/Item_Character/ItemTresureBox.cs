/*
 * Treasure chest pickup that caches the canvas at start. When taken, it spawns the chest UI prefab
 * centred on that canvas and hands it intPoint as the coin amount and intPersent as the
 * percentage.
 */
using UnityEngine;
using Assets.script.UI;
using Assets.script.Shop;

namespace Assets.script.Item_Character
{
	/// <summary>
	/// 宝箱の動作
	/// </summary>
    public class ItemTresureBox : ItemCharacterBase
    {
		[SerializeField,Tooltip("UI宝箱プレファブ")]
        private     GameObject  preLvUpObj;             //! UI宝箱プレファブ
        private     Transform   tranCanvas;             //! UIのキャンバス情報

        /// <summary>
        /// Stays 2 unless whatever spawns the chest sets it through SetPersent before pickup.
        /// </summary>
        private     int         intPersent = 2;         //! 獲得等倍率%

        protected override void StartProc()
        {
            base.StartProc();

            // キャンバス取得
            tranCanvas = Common.SerchCanvas();
        }

        protected override void PlayerItemHit(Collider other)
        {
            base.PlayerItemHit(other);

            //! 宝箱演出生成
            GameObject insLvUpGet = Instantiate(preLvUpObj, tranCanvas);
            insLvUpGet.transform.localPosition = Vector3.zero;
            UI_TresureGetProc  insTresureProc = insLvUpGet.transform.GetComponent<UI_TresureGetProc>();
            insTresureProc.SetCoins = intPoint;
            insTresureProc.SetPersent = intPersent;

        }

        // 各アクセス
        public int SetCoinPoint
        {
            // These write-only setters let the spawner fix the chest's coin amount and percentage
            // before it is collected.
            set { intPoint = value; }
        }
        public int SetPersent
        {
            set { intPersent = value; }
        }
    }
}
