/*
 * Defines serializable records for item and shop data, plus a static Database class that keeps one
 * table each for buffs, weapons and shop items, sized by enums. DatabaseItem holds a name, an icon
 * file name, per-level comment strings and a level cap. DatabaseShopItem holds per-level tips,
 * prices and points. DefaultSet builds a blank record of either kind. The tables start as arrays
 * of null references; Common.LoadDatabase replaces them, and Common's max-level checks read
 * LvLimit from their entries.
 */
using UnityEngine;

namespace Assets.script
{

    /// <summary>
    /// 武具のデータベースクラス
    /// </summary>
    [System.Serializable]
    public class DatabaseItem
    {
        #region 定数
        /// <summary>
        /// COMMENT_MAX sets the length of strCommentLv and the default LvLimit, so a fresh item has
        /// nine comment slots and a limit of 9. Database.COMMENT_LV holds the same value as a
        /// separate constant.
        /// </summary>
        private const int COMMENT_MAX = 9;
        #endregion

        #region 変数
        public int intId = 0;                         //インベントリナンバー（０～１２５　）        
        public string strItemName = "";              //アイテム名
        /// <summary>
        /// Unity does not serialize a private field without SerializeField, so only strIconName is
        /// stored; the sprite must be assigned at runtime through IconSprite.
        /// </summary>
        private Sprite sprIcon = null;                //アイコンのスプライト
        public string strIconName = "";              //アイコンのファイル名
        public string[] strCommentLv = new string[COMMENT_MAX]; //コメント
        public int intLvLimit = COMMENT_MAX;            //レベルの上限値
        #endregion

        public  static DatabaseItem DefaultSet()
        {
            // The field initializers already give these values, except that the comment array
            // starts full of nulls; DefaultSet sets every slot to "" so readers get empty strings.
            DatabaseItem insFresh = new DatabaseItem();
            insFresh.intId = 0;
            insFresh.ItemName = "";
            insFresh.strIconName = "";
            insFresh.sprIcon = null;
            insFresh.intLvLimit = COMMENT_MAX;
            for(int i = 0; i < COMMENT_MAX; i++)
            {
                insFresh.strCommentLv[i] = "";
            }
            return insFresh;
        }

        #region プロパティ
        public int Id { get => intId; set => intId = value; }        
        public string ItemName { get => strItemName; set => strItemName = value; }
        public string IconName { get => strIconName; set => strIconName = value; }        
        public Sprite IconSprite { get => sprIcon; set => sprIcon = value; }
        public string[] CommentLv { get => strCommentLv; set => strCommentLv = value; }
        public int LvLimit { get => intLvLimit; set => intLvLimit = value; }
        #endregion
    }

    //---------------

    /// <summary>
    /// ショップのデータベースクラス
    /// </summary>
    [System.Serializable]
    public class DatabaseShopItem
    {
        #region 定数

        /// <summary>
        /// MAX_INDEX (5) sets the length of the parallel tips, price and point arrays and is the
        /// default LvLimit, so one index picks the matching entry in all three.
        /// </summary>
        private const int MAX_INDEX = 5;

        #endregion

        #region 変数
        public int intId = 0;                            //インベントリナンバー（０～１２５　）        
        public string strItemName = "";                 //アイテム名
        private Sprite sprIcon = null;                   //アイコンのスプライト
        public string strIconName = "";                 //アイコンのファイル名
        public string [] strTips = new string[MAX_INDEX];//ヒント            
        public int [] intPrice = new int[MAX_INDEX];    //購入金額
        public int []intPoint = new int[MAX_INDEX];     //取得ポイント
        public int intLvLimit = MAX_INDEX;              //ショップのレベルマックス
        #endregion

        public static DatabaseShopItem DefaultSet()
        {
            DatabaseShopItem insFresh = new DatabaseShopItem();
            insFresh.intId = 0;
            insFresh.ItemName = "";
            insFresh.strIconName = "";
            insFresh.sprIcon = null;
            insFresh.intLvLimit = MAX_INDEX;
            for (int i = 0; i < MAX_INDEX; i++)
            {
                // Tips become "" instead of the null an array initializer leaves; prices and
                // points are already 0 but are set again.
                insFresh.strTips[i] = "";
                insFresh.intPrice[i] = 0;
                insFresh.intPoint[i] = 0;
            }
            return insFresh;
        }

        #region プロパティ
        public int Id { get => intId; set => intId = value; }
        public string ItemName { get => strItemName; set => strItemName = value; }
        public string IconName { get => strIconName; set => strIconName = value; }        
        public Sprite IconSprite { get => sprIcon; set => sprIcon = value; }
        public string[]Tips { get => strTips; set => strTips = value; }
        public int [] Price { get => intPrice; set => intPrice = value; }
        public int [] Point { get => intPoint; set => intPoint = value; }
        public int LvLimit { get => intLvLimit; set => intLvLimit = value; }
        #endregion
    }

    //--------------------

    /// <summary>
    /// データベースクラス
    /// </summary>
    public class Database:MonoBehaviour
    {
        public const int COMMENT_LV = 9;
        /// <summary>
        /// アイテムの属性定義を宣言する
        /// </summary>
        public enum ITEM_ATTRI {WEPON, BUFF, MAX};
        /// <summary>
        /// レベルアップ選択肢のID（NON：選択肢なし、COIN以上：コインの選択肢）
        /// </summary>
        public enum ITEM_ID { NON = Common.NO_EQUIP_ID, COIN = 100, COIN_NORMAL = 100, COIN_MANY = 200 };
        /// <summary>
        /// ショップアイテムのID（ShopCommon.ShopDetail と ShopDatabase の添え字）
        /// </summary>
        public enum SHOP_ITEM_ID
        {
            /// <summary>
            /// Declaration order fixes each item's index in ShopDatabase; MAX (20) is the table
            /// length, so the RESERVE entries hold that length until real items replace them.
            /// </summary>
            HP, ATTACK, DEFFENCE, LUCK, MOVE_SPEED, COIN, EXP, AMYURET_EFFECTIVE, MAGNET, SHOT_SPEED,
            DELAY, AMYURET_DELAY, SAMON_DELAY, REGENE, ADD_RECOVERY, COSTUME,
            RESERVE_16, RESERVE_17, RESERVE_18, RESERVE_19, MAX
        };
        /// <summary>
        /// Table sizes come from the ItemLv enums, and every entry stays null until LoadDatabase
        /// assigns the loaded tables.
        /// </summary>
        private static DatabaseItem[] tblBuffDetabase = new DatabaseItem[(int)ItemLv.BUFF_ID.MAX];
        private static DatabaseItem[] tblWeponDetabase = new DatabaseItem[(int)ItemLv.WEPON_ID.MAX];
        private static DatabaseShopItem[] tblShopDatabase = new DatabaseShopItem[(int)SHOP_ITEM_ID.MAX];

        /// <summary>
        /// The setters replace the whole array rather than single entries; LoadDatabase uses them
        /// to install loaded tables.
        /// </summary>
        public static DatabaseItem[] BuffDatabase { get => tblBuffDetabase; set => tblBuffDetabase = value; }
        public static DatabaseItem[] WeponDatabase { get => tblWeponDetabase; set => tblWeponDetabase = value; }
        public static DatabaseShopItem[] ShopDatabase { get => tblShopDatabase; set => tblShopDatabase = value; }
    }
}
