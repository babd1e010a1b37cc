/*
 * Reads and writes the weapon, buff and shop tables kept together in one tab-separated text file
 * under StreamingAssets. Loaders keep only lines whose first column names the table, parse each
 * into a fresh default row with an icon sprite, and store it in the caller's array at its Id.
 * Savers turn each array row into the same column order and let WriteRecords replace just that
 * table's lines. Each call rereads the whole file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Assets.script.Tool
{
    /// <summary>
    /// アイテムのデータベース（武器・バフ・ショップ）の読み書き
    /// StreamingAssets/ItemDatabase.txt：１行１件、タブ区切り、先頭の列はテーブル名
    /// WEPON/BUFF　id　名前　アイコン名　レベル上限　コメント1～9
    /// SHOP　id　名前　アイコン名　レベル上限　ヒント1～5　価格1～5　ポイント1～5
    /// </summary>
    public static class SaveLoadDatabase
    {
        #region 定数
        /// <summary>
        /// Weapon and buff lines are matched by the ITEM_ATTRI value's ToString, so renaming an
        /// enum value leaves its existing lines unmatched.
        /// </summary>
        private const string TABLE_SHOP = "SHOP";                           //ショップのテーブル名（武器・バフは ITEM_ATTRI の名前）
        private const string RESOURCE_ICON_SPRITE = "sprite\\Icon\\";       //アイコンの読み込み先（ChangeIconName と同じ）
        /// <summary>
        /// Columns 0 to 4 hold table, id, name, icon and level limit.
        /// </summary>
        private const int FIELD_DETAIL = 5;                                 //コメント・ヒントの先頭の列

        private static string FilePath => Path.Combine(Application.streamingAssetsPath, "ItemDatabase.txt");
        #endregion

        #region 読み込み
        /// <summary>
        /// 武器かバフのテーブルをファイルから読み込む
        /// </summary>
        public static DatabaseItem[] LoadDatabaseInfo(Database.ITEM_ATTRI enmAttri, DatabaseItem[] tblItems)
        {
            foreach (string[] tblField in ReadRecords(enmAttri.ToString()))
            {
                DatabaseItem insItem = DatabaseItem.DefaultSet();
                // The Id picks the slot at the end of the loop, so an Id outside the array throws
                // and a repeated Id keeps the later line.
                insItem.Id = int.Parse(tblField[1]);
                insItem.ItemName = tblField[2];
                insItem.IconName = tblField[3];
                insItem.LvLimit = int.Parse(tblField[4]);
                // The column count comes from the default row's CommentLv length, so a line with
                // fewer columns throws.
                for (int intLv = 0; intLv < insItem.CommentLv.Length; intLv++)
                {
                    insItem.CommentLv[intLv] = tblField[FIELD_DETAIL + intLv];
                }
                // Resources.Load returns null for an unknown name, which leaves IconSprite null.
                insItem.IconSprite = Resources.Load<Sprite>(RESOURCE_ICON_SPRITE + insItem.IconName);
                tblItems[insItem.Id] = insItem;
            }
            return tblItems;
        }

        /// <summary>
        /// ショップのテーブルをファイルから読み込む
        /// </summary>
        public static DatabaseShopItem[] LoadDatabaseShop(DatabaseShopItem[] tblShop)
        {
            foreach (string[] tblField in ReadRecords(TABLE_SHOP))
            {
                DatabaseShopItem insItem = DatabaseShopItem.DefaultSet();
                insItem.Id = int.Parse(tblField[1]);
                insItem.ItemName = tblField[2];
                insItem.IconName = tblField[3];
                insItem.LvLimit = int.Parse(tblField[4]);
                int intLvMax = insItem.Tips.Length;
                for (int intLv = 0; intLv < intLvMax; intLv++)
                {
                    insItem.Tips[intLv] = tblField[FIELD_DETAIL + intLv];
                    // Prices follow the tips and points follow the prices: with five levels, level
                    // k reads columns 5+k, 10+k and 15+k, the same order SaveDatabaseShop
                    // concatenates.
                    insItem.Price[intLv] = int.Parse(tblField[FIELD_DETAIL + intLvMax + intLv]);
                    insItem.Point[intLv] = int.Parse(tblField[FIELD_DETAIL + intLvMax * 2 + intLv]);
                }
                insItem.IconSprite = Resources.Load<Sprite>(RESOURCE_ICON_SPRITE + insItem.IconName);
                tblShop[insItem.Id] = insItem;
            }
            return tblShop;
        }
        #endregion

        #region 保存
        /// <summary>
        /// 武器かバフのテーブルをファイルに保存する（他のテーブルの行はそのまま）
        /// </summary>
        public static void SaveDatabaseInfo(Database.ITEM_ATTRI enmAttri, DatabaseItem[] tblItems)
        {
            // Every array slot is written, in array order, using the column order LoadDatabaseInfo
            // reads back.
            WriteRecords(enmAttri.ToString(), tblItems.Select(insItem =>
                new[] { insItem.Id.ToString(), insItem.ItemName, insItem.IconName, insItem.LvLimit.ToString() }.Concat(insItem.CommentLv)));
        }

        /// <summary>
        /// ショップのテーブルをファイルに保存する（他のテーブルの行はそのまま）
        /// </summary>
        public static void SaveDatabaseShop(DatabaseShopItem[] tblShop)
        {
            WriteRecords(TABLE_SHOP, tblShop.Select(insItem =>
                new[] { insItem.Id.ToString(), insItem.ItemName, insItem.IconName, insItem.LvLimit.ToString() }.Concat(insItem.Tips)
                    .Concat(insItem.Price.Select(intPrice => intPrice.ToString())).Concat(insItem.Point.Select(intPoint => intPoint.ToString()))));
        }
        #endregion

        #region ファイル処理
        /// <summary>
        /// テーブルの行を列に分けて返す
        /// </summary>
        private static IEnumerable<string[]> ReadRecords(string strTable) =>
            File.ReadAllLines(FilePath).Select(strLine => strLine.Split('\t')).Where(tblField => tblField[0] == strTable);

        /// <summary>
        /// テーブルの行を書き換える。テーブルの行は元の先頭の行の位置に置き、文字列中のタブと改行は空白にする
        /// </summary>
        private static void WriteRecords(string strTable, IEnumerable<IEnumerable<string>> lstRecord)
        {
            List<string> lstLine = File.ReadAllLines(FilePath).ToList();
            // Found before removal; every removed line lies at or after it, so the index still
            // marks the same spot and the table keeps its place among the others.
            int intAt = lstLine.FindIndex(strLine => strLine.Split('\t')[0] == strTable);
            lstLine.RemoveAll(strLine => strLine.Split('\t')[0] == strTable);
            // A table with no lines yet is appended at the end. Tabs and line breaks inside fields
            // become spaces so each row stays one line with unshifted columns.
            lstLine.InsertRange(intAt < 0 ? lstLine.Count : intAt, lstRecord.Select(lstField =>
                strTable + "\t" + string.Join("\t", lstField.Select(strField => strField.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ')))));
            File.WriteAllLines(FilePath, lstLine);
        }
        #endregion
    }
}
