/*
 * Fills an editor form from one record of the weapon or buff database, chosen by enmAttri. Start
 * loads that database through SaveLoadDatabase and keeps the array and its length. Update redraws
 * the form whenever Index differs from the index last drawn. Index and GetDbMax are what page
 * buttons use to step through the records and clamp the step.
 */
using static Assets.script.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.Tool
{
    public class LoadDbInfo : MonoBehaviour
    {
        private const int START_ID = 0;

        /// <summary>分類</summary>
        [SerializeField, Tooltip("分類")]
        private Database.ITEM_ATTRI enmAttri;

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
        private InputField[] insLvComment = new InputField[9];
        /// <summary>レベル上限</summary>
        [SerializeField, Tooltip("レベル上限")]
        private InputField insLvLimit;

        /// <summary>インデックスケース</summary>
        private int intIndex;

        /// <summary>
        /// Stays null when enmAttri is neither WEPON nor BUFF, since Start assigns it only in those
        /// two branches.
        /// </summary>
        private DatabaseItem[] tblWrk;
        private int intMaxWrk;

        /// <summary>
        /// Resets every field so values from the previous record do not linger where the next
        /// record has fewer level comments; the limit field defaults to 9.
        /// </summary>
        private void AllClear()
        {
            insFieldName.text = "";
            insFieldIcon.text = "";
            for (int intIx = 0; intIx < insLvComment.Length; intIx++)
            {
                insLvComment[intIx].text = "";

            }
            insLvLimit.text = 9.ToString();
        }

        /// <summary>
        /// Starts at -1 so the first Update, with Index still 0, draws record 0.
        /// </summary>
        private int oldIndex = -1;
        private void Start()
        {
            if (enmAttri == Database.ITEM_ATTRI.WEPON)
            {
                Database.WeponDatabase = SaveLoadDatabase.LoadDatabaseInfo(enmAttri, Database.WeponDatabase);
                // tblWrk refers to the database array itself, so edits through it change Database
                // directly.
                tblWrk = Database.WeponDatabase;
                intMaxWrk = Database.WeponDatabase.Length;
            }
            else if (enmAttri == Database.ITEM_ATTRI.BUFF)
            {
                Database.BuffDatabase = SaveLoadDatabase.LoadDatabaseInfo(enmAttri, Database.BuffDatabase);
                tblWrk = Database.BuffDatabase;
                intMaxWrk = Database.BuffDatabase.Length;
            }

        }

        private void Update()
        {

            if (oldIndex!=intIndex)
            {
                AllClear();
                insID.text = intIndex.ToString();
                insFieldIcon.text = tblWrk[intIndex].IconName;
                insFieldName.text = tblWrk[intIndex].ItemName;
                // Bounded by the record's own comment count, so comment fields past it keep the
                // blank text AllClear wrote.
                for (int intIx=0;intIx<tblWrk[intIndex].CommentLv.Length;intIx++)
                {
                    insLvComment[intIx].text = tblWrk[intIndex].CommentLv[intIx];
                }
                insLvLimit.text = tblWrk[intIndex].LvLimit.ToString();
                // Recording the drawn index stops the form being refilled every frame, which would
                // overwrite anything typed into it.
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
