using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace Assets.script.Tool
{
    /// <summary>
    /// Reads and writes the item tables (weapons, buffs, shop) in one tab-separated text file under
    /// StreamingAssets. One record a line, first field the table:
    /// WEPON/BUFF id name iconName lvLimit comment1..comment9, and
    /// SHOP id name iconName lvLimit tip1..tip5 price1..price5 point1..point5.
    /// </summary>
    public static class SaveLoadDatabase
    {
        #region 定数
        /// <summary>ファイル名</summary>
        private const string FILE_NAME = "ItemDatabase.txt";
        /// <summary>アイコンの読み込み先 (ChangeIconName と同じ)</summary>
        private const string RESOURCE_ICON_SPRITE = "sprite\\Icon\\";

        /// <summary>テーブル名</summary>
        private const string TABLE_WEPON = "WEPON";
        private const string TABLE_BUFF = "BUFF";
        private const string TABLE_SHOP = "SHOP";

        /// <summary>Table sizes used only when the caller hands in no array.</summary>
        private const int DEFAULT_WEPON_MAX = 12;
        private const int DEFAULT_BUFF_MAX = 15;
        private const int DEFAULT_SHOP_MAX = 20;

        /// <summary>Field positions shared by both record kinds: table, id, name, icon, limit.</summary>
        private const int FIELD_TABLE = 0;
        private const int FIELD_ID = 1;
        private const int FIELD_NAME = 2;
        private const int FIELD_ICON = 3;
        private const int FIELD_LIMIT = 4;
        /// <summary>First comment, or first shop tip.</summary>
        private const int FIELD_DETAIL = 5;

        private const char SEPARATOR = '\t';
        #endregion

        #region プロパティ
        /// <summary>
        /// The database file: StreamingAssets/ItemDatabase.txt.
        /// </summary>
        private static string FilePath
        {
            get { return Path.Combine(Application.streamingAssetsPath, FILE_NAME); }
        }
        #endregion

        #region 読み込み
        /// <summary>
        /// Fills the weapon or buff table from the file. The array keeps its size; records whose id
        /// is outside it are skipped, and entries with no record become DefaultSet() with their id.
        /// </summary>
        public static DatabaseItem[] LoadDatabaseInfo(Database.ITEM_ATTRI enmAttri, DatabaseItem[] tblItems)
        {
            string strTable = TableName(enmAttri);
            if (strTable == null)
            {
                return tblItems;
            }
            if (tblItems == null)
            {
                tblItems = new DatabaseItem[enmAttri == Database.ITEM_ATTRI.WEPON ? DEFAULT_WEPON_MAX : DEFAULT_BUFF_MAX];
            }

            bool[] tblFound = new bool[tblItems.Length];
            foreach (string[] tblField in ReadRecords(strTable))
            {
                int intId;
                if (!TryParseId(tblField, tblItems.Length, out intId))
                {
                    continue;
                }
                DatabaseItem insItem = DatabaseItem.DefaultSet();
                insItem.Id = intId;
                insItem.ItemName = Field(tblField, FIELD_NAME);
                insItem.IconName = Field(tblField, FIELD_ICON);
                insItem.LvLimit = IntField(tblField, FIELD_LIMIT, insItem.LvLimit);
                for (int intLv = 0; intLv < insItem.CommentLv.Length; intLv++)
                {
                    insItem.CommentLv[intLv] = Field(tblField, FIELD_DETAIL + intLv);
                }
                insItem.IconSprite = LoadIcon(insItem.IconName);
                tblItems[intId] = insItem;
                tblFound[intId] = true;
            }

            for (int intId = 0; intId < tblItems.Length; intId++)
            {
                if (!tblFound[intId])
                {
                    tblItems[intId] = DatabaseItem.DefaultSet();
                    tblItems[intId].Id = intId;
                }
            }
            return tblItems;
        }

        /// <summary>
        /// Fills the shop table from the file, the same way as LoadDatabaseInfo: five tips, then five
        /// prices, then five points after the level limit.
        /// </summary>
        public static DatabaseShopItem[] LoadDatabaseShop(DatabaseShopItem[] tblShop)
        {
            if (tblShop == null)
            {
                tblShop = new DatabaseShopItem[DEFAULT_SHOP_MAX];
            }

            bool[] tblFound = new bool[tblShop.Length];
            foreach (string[] tblField in ReadRecords(TABLE_SHOP))
            {
                int intId;
                if (!TryParseId(tblField, tblShop.Length, out intId))
                {
                    continue;
                }
                DatabaseShopItem insItem = DatabaseShopItem.DefaultSet();
                insItem.Id = intId;
                insItem.ItemName = Field(tblField, FIELD_NAME);
                insItem.IconName = Field(tblField, FIELD_ICON);
                insItem.LvLimit = IntField(tblField, FIELD_LIMIT, insItem.LvLimit);
                int intLvMax = insItem.Tips.Length;
                for (int intLv = 0; intLv < intLvMax; intLv++)
                {
                    insItem.Tips[intLv] = Field(tblField, FIELD_DETAIL + intLv);
                    insItem.Price[intLv] = IntField(tblField, FIELD_DETAIL + intLvMax + intLv, 0);
                    insItem.Point[intLv] = IntField(tblField, FIELD_DETAIL + intLvMax * 2 + intLv, 0);
                }
                insItem.IconSprite = LoadIcon(insItem.IconName);
                tblShop[intId] = insItem;
                tblFound[intId] = true;
            }

            for (int intId = 0; intId < tblShop.Length; intId++)
            {
                if (!tblFound[intId])
                {
                    tblShop[intId] = DatabaseShopItem.DefaultSet();
                    tblShop[intId].Id = intId;
                }
            }
            return tblShop;
        }
        #endregion

        #region 保存
        /// <summary>
        /// Rewrites the weapon or buff records of the file from the table (the id written is the
        /// array index) and keeps every other line as it was.
        /// </summary>
        public static void SaveDatabaseInfo(Database.ITEM_ATTRI enmAttri, DatabaseItem[] tblItems)
        {
            string strTable = TableName(enmAttri);
            if (strTable == null || tblItems == null)
            {
                return;
            }

            List<string> lstRecord = new List<string>();
            for (int intId = 0; intId < tblItems.Length; intId++)
            {
                DatabaseItem insItem = tblItems[intId] != null ? tblItems[intId] : DatabaseItem.DefaultSet();
                List<string> lstField = new List<string>();
                lstField.Add(strTable);
                lstField.Add(intId.ToString(CultureInfo.InvariantCulture));
                lstField.Add(Clean(insItem.ItemName));
                lstField.Add(Clean(insItem.IconName));
                lstField.Add(insItem.LvLimit.ToString(CultureInfo.InvariantCulture));
                for (int intLv = 0; intLv < Database.COMMENT_LV; intLv++)
                {
                    bool isHave = insItem.CommentLv != null && intLv < insItem.CommentLv.Length;
                    lstField.Add(Clean(isHave ? insItem.CommentLv[intLv] : ""));
                }
                lstRecord.Add(string.Join(SEPARATOR.ToString(), lstField));
            }
            WriteRecords(strTable, lstRecord);
        }

        /// <summary>
        /// Rewrites the shop records of the file from the table and keeps the weapon and buff lines.
        /// </summary>
        public static void SaveDatabaseShop(DatabaseShopItem[] tblShop)
        {
            if (tblShop == null)
            {
                return;
            }

            int intLvMax = DatabaseShopItem.DefaultSet().Tips.Length;
            List<string> lstRecord = new List<string>();
            for (int intId = 0; intId < tblShop.Length; intId++)
            {
                DatabaseShopItem insItem = tblShop[intId] != null ? tblShop[intId] : DatabaseShopItem.DefaultSet();
                List<string> lstField = new List<string>();
                lstField.Add(TABLE_SHOP);
                lstField.Add(intId.ToString(CultureInfo.InvariantCulture));
                lstField.Add(Clean(insItem.ItemName));
                lstField.Add(Clean(insItem.IconName));
                lstField.Add(insItem.LvLimit.ToString(CultureInfo.InvariantCulture));
                for (int intLv = 0; intLv < intLvMax; intLv++)
                {
                    lstField.Add(Clean(insItem.Tips != null && intLv < insItem.Tips.Length ? insItem.Tips[intLv] : ""));
                }
                for (int intLv = 0; intLv < intLvMax; intLv++)
                {
                    int intPrice = insItem.Price != null && intLv < insItem.Price.Length ? insItem.Price[intLv] : 0;
                    lstField.Add(intPrice.ToString(CultureInfo.InvariantCulture));
                }
                for (int intLv = 0; intLv < intLvMax; intLv++)
                {
                    int intPoint = insItem.Point != null && intLv < insItem.Point.Length ? insItem.Point[intLv] : 0;
                    lstField.Add(intPoint.ToString(CultureInfo.InvariantCulture));
                }
                lstRecord.Add(string.Join(SEPARATOR.ToString(), lstField));
            }
            WriteRecords(TABLE_SHOP, lstRecord);
        }
        #endregion

        #region ファイル処理
        /// <summary>
        /// WEPON or BUFF; null for any other value.
        /// </summary>
        private static string TableName(Database.ITEM_ATTRI enmAttri)
        {
            switch (enmAttri)
            {
                case Database.ITEM_ATTRI.WEPON:
                    return TABLE_WEPON;
                case Database.ITEM_ATTRI.BUFF:
                    return TABLE_BUFF;
                default:
                    return null;
            }
        }

        /// <summary>
        /// All lines of the file, or none when it does not exist.
        /// </summary>
        private static string[] ReadLines()
        {
            string strPath = FilePath;
            if (!File.Exists(strPath))
            {
                Debug.Log("SaveLoadDatabase: no database file at " + strPath);
                return new string[0];
            }
            return File.ReadAllLines(strPath, Encoding.UTF8);
        }

        /// <summary>
        /// The split fields of every line whose first field is the table.
        /// </summary>
        private static List<string[]> ReadRecords(string strTable)
        {
            List<string[]> lstRecord = new List<string[]>();
            foreach (string strLine in ReadLines())
            {
                string[] tblField = strLine.Split(SEPARATOR);
                if (tblField[FIELD_TABLE] == strTable)
                {
                    lstRecord.Add(tblField);
                }
            }
            return lstRecord;
        }

        /// <summary>
        /// Puts the new records where the table's first record stood (at the end if it had none),
        /// drops its old records, and writes the file back in UTF-8.
        /// </summary>
        private static void WriteRecords(string strTable, List<string> lstRecord)
        {
            List<string> lstOut = new List<string>();
            bool isPlaced = false;
            foreach (string strLine in ReadLines())
            {
                if (strLine.Split(SEPARATOR)[FIELD_TABLE] == strTable)
                {
                    if (!isPlaced)
                    {
                        lstOut.AddRange(lstRecord);
                        isPlaced = true;
                    }
                    continue;
                }
                lstOut.Add(strLine);
            }
            if (!isPlaced)
            {
                lstOut.AddRange(lstRecord);
            }

            string strPath = FilePath;
            string strDir = Path.GetDirectoryName(strPath);
            if (!string.IsNullOrEmpty(strDir))
            {
                Directory.CreateDirectory(strDir);
            }
            File.WriteAllLines(strPath, lstOut, new UTF8Encoding(false));
        }

        /// <summary>
        /// The id field, when it is a number inside the table.
        /// </summary>
        private static bool TryParseId(string[] tblField, int intMax, out int intId)
        {
            return int.TryParse(Field(tblField, FIELD_ID), NumberStyles.Integer, CultureInfo.InvariantCulture, out intId)
                && intId >= 0 && intId < intMax;
        }

        /// <summary>
        /// The field at the index, or "" when the line is shorter.
        /// </summary>
        private static string Field(string[] tblField, int intIndex)
        {
            return intIndex < tblField.Length ? tblField[intIndex] : "";
        }

        /// <summary>
        /// The field as a number, or the fallback when it is missing or not a number.
        /// </summary>
        private static int IntField(string[] tblField, int intIndex, int intDefault)
        {
            int intValue;
            if (int.TryParse(Field(tblField, intIndex).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue))
            {
                return intValue;
            }
            return intDefault;
        }

        /// <summary>
        /// Text for one field: tabs and line breaks become spaces, null becomes "".
        /// </summary>
        private static string Clean(string strText)
        {
            if (strText == null)
            {
                return "";
            }
            return strText.Replace("\r\n", " ").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }

        /// <summary>
        /// The icon sprite named by the record (the path ChangeIconName previews), or null.
        /// </summary>
        private static Sprite LoadIcon(string strIconName)
        {
            if (string.IsNullOrEmpty(strIconName))
            {
                return null;
            }
            return Resources.Load<Sprite>(RESOURCE_ICON_SPRITE + strIconName);
        }
        #endregion
    }
}
