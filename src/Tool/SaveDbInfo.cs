using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.Tool
{
    /// <summary>
    /// Save side of the weapon or buff editor page: it reads the page's fields back into the row
    /// that LoadDbInfo shows and writes the table to the database file.
    /// </summary>
    public class SaveDbInfo : MonoBehaviour
    {
        #region 変数
        /// <summary>分類 (LoadDbInfo と同じ値)</summary>
        [SerializeField, Tooltip("分類")]
        private Database.ITEM_ATTRI enmAttri;

        /// <summary>ロードDb: 表示中のインデックスを持つ</summary>
        [SerializeField, Tooltip("ロードDb")]
        private LoadDbInfo insLoadDbInfo;

        /// <summary>アイテム名</summary>
        [SerializeField, Tooltip("アイテム名")]
        private InputField insFieldName;
        /// <summary>アイテムアイコン名</summary>
        [SerializeField, Tooltip("アイテムアイコン名")]
        private InputField insFieldIcon;

        /// <summary>LVコメント</summary>
        [SerializeField, Tooltip("LVコメント")]
        private InputField[] insLvComment = new InputField[9];
        /// <summary>レベル上限</summary>
        [SerializeField, Tooltip("レベル上限")]
        private InputField insLvLimit;
        #endregion

        /// <summary>
        /// Writes the fields into the current row of the table and saves the table.
        /// </summary>
        public void SaveStart()
        {
            DatabaseItem[] tblWrk = Database.WeponDatabase;
            if (enmAttri == Database.ITEM_ATTRI.BUFF)
            {
                tblWrk = Database.BuffDatabase;
            }

            DatabaseItem insItem = tblWrk[insLoadDbInfo.Index];
            insItem.ItemName = insFieldName.text;
            insItem.IconName = insFieldIcon.text;
            for (int intIx = 0; intIx < insLvComment.Length; intIx++)
            {
                insItem.CommentLv[intIx] = insLvComment[intIx].text;
            }
            insItem.LvLimit = int.Parse(insLvLimit.text);

            SaveLoadDatabase.SaveDatabaseInfo(enmAttri, tblWrk);
        }
    }
}
