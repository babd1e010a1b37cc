using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.Tool
{
    /// <summary>
    /// Save side of the shop editor page: it reads the page's fields back into the row that
    /// LoadDbShop shows and writes the shop table to the database file.
    /// </summary>
    public class SaveDbShop : MonoBehaviour
    {
        #region 変数
        /// <summary>ロードDb: 表示中のインデックスを持つ</summary>
        [SerializeField, Tooltip("ロードDb")]
        private LoadDbShop insLoadDbShop;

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
        #endregion

        /// <summary>
        /// Writes the fields into the current shop row and saves the shop table.
        /// </summary>
        public void SaveStart()
        {
            DatabaseShopItem[] tblWrk = Database.ShopDatabase;
            DatabaseShopItem insItem = tblWrk[insLoadDbShop.Index];
            insItem.ItemName = insFieldName.text;
            insItem.IconName = insFieldIcon.text;
            for (int intIx = 0; intIx < insLvComment.Length; intIx++)
            {
                insItem.Tips[intIx] = insLvComment[intIx].text;
                insItem.Price[intIx] = int.Parse(insLvPrice[intIx].text);
                insItem.Point[intIx] = int.Parse(insLvPoint[intIx].text);
            }
            insItem.LvLimit = int.Parse(insLvLimit.text);

            SaveLoadDatabase.SaveDatabaseShop(tblWrk);
        }
    }
}
