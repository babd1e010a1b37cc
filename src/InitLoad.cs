/*
 * Resets the run's static state when the object awakes. Every equipment slot but the first and all
 * buff slots become empty, every weapon and buff level drops to 0, the item databases are
 * reloaded, and the player's experience and level restart. The weapon in slot 0 is then raised to
 * level 1, and sub-weapon effects are recomputed from this fresh state. ItemLv holds the static
 * per-weapon and per-buff level tables, each sized by the MAX member of its ID enum.
 */
using UnityEngine;
using Assets.script;
using Assets.script.Tool;
using Assets.script.SubWeponInfo;
using Assets.script.Shop;

using Assets.script.UI;



namespace Assets.script
{
    /// <summary>
    /// ゲーム開始時の初期化クラス
    /// </summary>
    public class InitLoad : MonoBehaviour
    {
        void Awake()
        {
            //先頭以外の装備武器を未装備にする
            for (int i = 1; i < Common.equipWepon.Length; i++)
            {
                // Slot 0 is left as is; it is read below to give the starting weapon level 1.
                Common.equipWepon[i] = Common.NO_EQUIP_ID;
            }

            //装備バフを未装備にする
            for (int i = 0; i < Common.equipBuff.Length; i++)
            {
                Common.equipBuff[i] = Common.NO_EQUIP_ID;
            }

            //武器レベルの初期化
            for (int i = 0; i < ItemLv.tblWeponLv.Length; i++)
            {
                // Every weapon starts at 0, so after this reset only the slot-0 weapon has a
                // level; equipWepon[0] must be a valid WEPON_ID index for that assignment.
                ItemLv.tblWeponLv[i] = 0;
            }

            //バフレベルの初期化
            for (int i = 0; i < ItemLv.tblBuffLv.Length; i++)
            {
                ItemLv.tblBuffLv[i] = 0;
            }

            //データベース読み込み
            Database.WeponDatabase = SaveLoadDatabase.LoadDatabaseInfo(Database.ITEM_ATTRI.WEPON, Database.WeponDatabase);
            // Like the weapon table above, the buff and shop tables are passed to their loaders
            // and replaced with what they return.
            Database.BuffDatabase = SaveLoadDatabase.LoadDatabaseInfo(Database.ITEM_ATTRI.BUFF, Database.BuffDatabase);
            Database.ShopDatabase = SaveLoadDatabase.LoadDatabaseShop(Database.ShopDatabase);

            ShopCommon.GameStartShopBufSave();

            //初期装備武器をレベル1にする
            ItemLv.tblWeponLv[Common.equipWepon[0]] = 1;

            //プレイヤーの状態を初期化
            Common.Exp = 0;
            Common.NextExp = Common.INIT_MAX_EXP;
            Common.Lv = 1;
            Common.gPlayerState = Common.OBJ_STATE.NORMAL;

            // Effects are set only after the levels, equipment and player state have been reset.
            SubWeponEffective.SetJemEffective();
            SubWeponEffective.SetSamonEffective();
        }

        void Start()
        {

        }

        void Update()
        {

        }
    }

    /// <summary>
    /// Indexed by the ID enums below; adding an ID before MAX grows its table, since each array's
    /// length is that enum's MAX.
    /// </summary>
    public class ItemLv : MonoBehaviour
    {

        //----------------------貯蓄用改造の要-------------------------
        //                        改造の要

        #region 要

        /// <summary>
        /// 武器ごとのレベル
        /// </summary>
        public static int[] tblWeponLv = new int[(int)WEPON_ID.MAX];

        /// <summary>
        /// バフごとのレベル
        /// </summary>
        public static int[] tblBuffLv = new int[(int)BUFF_ID.MAX];


        /// <summary>
        /// バフのID
        /// </summary>
        public enum BUFF_ID
        {
            SHOOT_ADD = 0,
            POWER_ADD = 1,
            DEFENCE_ADD = 2,
            EXP_UP = 3,
            LIFE_RECOERY = 4,
            REZARECTION = 5,
            LUCK_UP = 6,
            DELAY_DOWN = 7,
            DAMEGE_FIELD = 8,
            IMOTAL_ITEM = 9,
            PLAYER_SPEED_UP = 10,
            SHOT_SPEED_UP = 11,
            PLAYER_LIFE_UP = 12,
            MAGNET_ADD = 13,
            RECOVERY_ITEM_DELIVERY = 14,
            MAX = 15
        }

        /// <summary>
        /// レベルの区切り（MAX：効果が出るレベル）
        /// </summary>
        public enum MIN_LV { NONE = 0, MAX = 1 }

        /// <summary>
        /// 武器のID
        /// </summary>
        public enum WEPON_ID
        {
            SICKLE = 0,
            BURET = 1,
            WIPS = 2,
            HOMING = 3,
            BOOMERAN = 4,
            OCTOR = 5,
            METEO = 6,
            LASER = 7,
            FIRE = 8,
            BOMBER = 9,
            REFLECT = 10,
            THANDER = 11,
            MAX = 12
        }
        #endregion
    }
}
