/*
 * Fills a shop editor form from one record of the shop database. Start loads that database through
 * SaveLoadDatabase and keeps the array and its length. Update redraws the form whenever Index
 * differs from the last drawn index, and page buttons step Index within GetDbMax.
 */
using static Assets.script.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.Tool
{
    public class LoadDbShop : MonoBehaviour
    {
        private const int START_ID = 0;


        /// <summary>ID</summary>
        [SerializeField, Tooltip("ID")]
        private InputField insID;
        /// <summary>アイテム名</summary>
        [SerializeField, Tooltip("アイテム名")]
        private InputField insFieldName;
        /// <summary>アイテムアイコン名</summary>
        [SerializeField, Tooltip("アイテムアイコン名")]
        private InputField insFieldIcon;

        /// <summary>LVコメント</summary>
        [SerializeField, Tooltip("LVコメント")]
        private InputField[] insLvComment = new InputField[5];
        /// <summary>価格</summary>
        [SerializeField, Tooltip("価格")]
        private InputField[] insLvPrice = new InputField[5];
        /// <summary>加算値</summary>
        [SerializeField, Tooltip("加算値")]
        private InputField[] insLvPoint = new InputField[5];
        /// <summary>レベル上限</summary>
        [SerializeField, Tooltip("レベル上限")]
        private InputField insLvLimit;

        /// <summary>インデックスケース</summary>
        private int intIndex;

        private DatabaseShopItem[] tblWrk;
        private int intMaxWrk;

        /// <summary>
        /// Blanks the name, icon and each level's comment, sets each level's price and point to 0
        /// and the limit to 5, so nothing from the previous record remains.
        /// </summary>
        private void AllClear()
        {
            insFieldName.text = "";
            insFieldIcon.text = "";
            // The comment array's length is used to index all three level arrays, so they are
            // expected to be the same size, five each by default.
            for (int intIx = 0; intIx < insLvComment.Length; intIx++)
            {
                insLvComment[intIx].text = "";
                insLvPrice[intIx].text = "0";
                insLvPoint[intIx].text = "0";
            }
            insLvLimit.text = "5";
        }

        /// <summary>
        /// -1 differs from the starting Index of 0, so record 0 is drawn on the first Update.
        /// </summary>
        private int oldIndex = -1;
        private void Start()
        {
            
                Database.ShopDatabase = SaveLoadDatabase.LoadDatabaseShop(Database.ShopDatabase);
                tblWrk = Database.ShopDatabase;
                intMaxWrk = Database.ShopDatabase.Length;
            

        }

        private void Update()
        {

            if (oldIndex != intIndex)
            {
                AllClear();
                insID.text = intIndex.ToString();
                insFieldIcon.text = tblWrk[intIndex].IconName;
                insFieldName.text = tblWrk[intIndex].ItemName;
                // Tips, Price and Point are read at the same level index, with the Tips count
                // setting how many levels are shown.
                for (int intIx = 0; intIx < tblWrk[intIndex].Tips.Length; intIx++)
                {
                    insLvComment[intIx].text = tblWrk[intIndex].Tips[intIx];
                    insLvPrice[intIx].text = tblWrk[intIndex].Price[intIx].ToString();
                    insLvPoint[intIx].text = tblWrk[intIndex].Point[intIx].ToString();
                }
                insLvLimit.text = tblWrk[intIndex].LvLimit.ToString();
                // Without this, the form would be refilled every frame and typed edits lost.
                oldIndex = intIndex;
            }

        }
        public int Index
        {
            get { return intIndex; }
            set { intIndex = value; }
        }
        public int GetDbMax
        {
            get { return intMaxWrk; }
        }
    }
}
