/*
 * Keeps shop money and per-item purchase levels in static state and turns them into the buff
 * values used in play. CoinToShopMoney moves stage coins into shop money. GameStartShopBufSave
 * reads each item's purchase level through the shop database's Point table. Four items become flat
 * additions, five become multipliers of 1 plus a percentage, and six become plain fractions. The
 * buff values only change when GameStartShopBufSave is called, so it must run after purchases and
 * before the stage reads them.
 */
using UnityEngine;

namespace Assets.script.Shop
{
    /// <summary>
    /// ショップの購入内容を保持するクラス
    /// 購入レベルからゲーム中の強化値を作る
    /// </summary>
    public static class ShopCommon
    {
        #region 変数
        private static int intShopMoney = 0;                                        //ショップの所持金
        /// <summary>
        /// Indexed by SHOP_ITEM_ID. A replacement array set through ShopDetail must be at least MAX
        /// long.
        /// </summary>
        private static int[] tblShopDetail = new int[(int)Database.SHOP_ITEM_ID.MAX]; //ショップアイテムごとの購入レベル
        #endregion

        #region プロパティ
        public static int ShopMoney { get => intShopMoney; set => intShopMoney = value; }
        public static int[] ShopDetail { get => tblShopDetail; set => tblShopDetail = value; }

        //加算値
        public static int ShopBuff_HP { get; private set; } = 0;
        public static int ShopBuff_Attack { get; private set; } = 0;
        public static int ShopBuff_Deffence { get; private set; } = 0;
        public static int ShopBuff_Luck { get; private set; } = 0;
        //倍率
        public static float ShopBuff_MoveSpeed { get; private set; } = 1f;
        public static float ShopBuff_Coin { get; private set; } = 1f;
        public static float ShopBuff_AmyuretEffctive { get; private set; } = 1f;
        public static float ShopBuff_Magnet { get; private set; } = 1f;
        public static float ShopBuff_ShotSpeed { get; private set; } = 1f;
        //割合
        public static float ShopBuff_Exp { get; private set; } = 0f;
        public static float ShopBuff_Delay { get; private set; } = 0f;
        public static float ShopBuff_AmyuretDelay { get; private set; } = 0f;
        public static float ShopBuff_Samon_Delay { get; private set; } = 0f;
        public static float ShopBuff_Regene { get; private set; } = 0f;
        public static float ShopBuff_AddRecovery { get; private set; } = 0f;
        #endregion

        /// <summary>
        /// ステージで集めたコインをショップの所持金に移す
        /// </summary>
        public static void CoinToShopMoney()
        {
            // The coins are cleared after being added, so a second call does not count them twice.
            intShopMoney += Common.Coins;
            Common.Coins = 0;
        }

        /// <summary>
        /// 購入レベルとショップのデータベースのポイントからゲーム開始時の強化値を設定する
        /// 倍率と割合のポイントは百分率
        /// </summary>
        public static void GameStartShopBufSave()
        {
            // These four use the Point value unchanged; for example, a Point of 20 adds 20.
            ShopBuff_HP = ShopPoint(Database.SHOP_ITEM_ID.HP);
            ShopBuff_Attack = ShopPoint(Database.SHOP_ITEM_ID.ATTACK);
            ShopBuff_Deffence = ShopPoint(Database.SHOP_ITEM_ID.DEFFENCE);
            ShopBuff_Luck = ShopPoint(Database.SHOP_ITEM_ID.LUCK);
            // A Point of 10 gives a multiplier of 1.10, and an item not bought gives 1.0, which
            // leaves the base value as it is.
            ShopBuff_MoveSpeed = 1f + ShopRate(Database.SHOP_ITEM_ID.MOVE_SPEED);
            ShopBuff_Coin = 1f + ShopRate(Database.SHOP_ITEM_ID.COIN);
            ShopBuff_AmyuretEffctive = 1f + ShopRate(Database.SHOP_ITEM_ID.AMYURET_EFFECTIVE);
            ShopBuff_Magnet = 1f + ShopRate(Database.SHOP_ITEM_ID.MAGNET);
            ShopBuff_ShotSpeed = 1f + ShopRate(Database.SHOP_ITEM_ID.SHOT_SPEED);
            // These stay as fractions with no 1 added; for example, a Point of 15 gives 0.15, and
            // an item not bought gives 0.
            ShopBuff_Exp = ShopRate(Database.SHOP_ITEM_ID.EXP);
            ShopBuff_Delay = ShopRate(Database.SHOP_ITEM_ID.DELAY);
            ShopBuff_AmyuretDelay = ShopRate(Database.SHOP_ITEM_ID.AMYURET_DELAY);
            ShopBuff_Samon_Delay = ShopRate(Database.SHOP_ITEM_ID.SAMON_DELAY);
            ShopBuff_Regene = ShopRate(Database.SHOP_ITEM_ID.REGENE);
            ShopBuff_AddRecovery = ShopRate(Database.SHOP_ITEM_ID.ADD_RECOVERY);
        }

        /// <summary>
        /// 購入レベルのポイント（未購入は0）
        /// </summary>
        private static int ShopPoint(Database.SHOP_ITEM_ID enmId)
        {
            // Level 0 or below means not bought. Level n reads Point[n - 1], so a level must not
            // be above the length of that item's Point table.
            int intLv = tblShopDetail[(int)enmId];
            return intLv <= 0 ? 0 : Database.ShopDatabase[(int)enmId].Point[intLv - 1];
        }

        /// <summary>
        /// 購入レベルのポイントを割合にする
        /// </summary>
        private static float ShopRate(Database.SHOP_ITEM_ID enmId) => ShopPoint(enmId) / 100f;
    }
}
