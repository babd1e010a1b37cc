/*
 * Decides and applies the prize inside an opened treasure box. Start picks weapon or buff at
 * random, switching to the other category when isWeponAllMax or isBuffAllMax is true for the
 * chosen one. With a free equip slot, a random item below its limit gains a level and, if not
 * already equipped, takes that slot. With no free slot, a random equipped item below its limit
 * levels up, or coins are given when none qualifies. Each path fills clsTipsInfo and the level
 * text, which UI_TresureBox reads through GetTipsInfo.
 */
using static Assets.script.Common;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    public class UI_TresureItem : MonoBehaviour
    {
        /// <summary>入手儲値のテキスト</summary>
        [SerializeField, Tooltip("LVテキスト")]
        private Text txtLv;
        /// <summary>入手アイテム表示用</summary>
        [SerializeField, Tooltip("アイテムアイコン表示")]
        private Image imgItem;

        /// <summary>
        /// アイテム説明送る用の情報のクラス
        /// </summary>
        [Serializable]
        public class clsTipsInfo
        {
            private string strItemLv = "";
            public string ItemLv
            {
                get { return strItemLv; }
                set { strItemLv = value; }
            }
            private string strItemName = "";
            public string ItemName
            {
                get { return strItemName; }
                set { strItemName = value; }
            }
            private string strItemTips = "";
            public string ItemTips
            {
                get { return strItemTips; }
                set { strItemTips = value; }
            }

        }
        private clsTipsInfo insItemTips = new clsTipsInfo();

        //コイン入手の時
        private void DrawCoin()
        {
            imgItem.sprite = CoinIconLoad();
            int intCoinValue = UnityEngine.Random.Range(100, 301);
            insItemTips.ItemTips = "コインを " + intCoinValue + " 枚 入手しました";
            insItemTips.ItemLv = "+ "+ intCoinValue;
            insItemTips.ItemName = "コイン";
            
            txtLv.text = insItemTips.ItemLv ;
            Common.Coins += intCoinValue;
        }

        //レベル・パラメータ表示処理
        private void DrawLv(int intDbId, DatabaseItem[] WeponOrBuff, int[] tblLvItem)
        {
            imgItem.sprite = WeponOrBuff[intDbId].IconSprite;
            insItemTips.ItemTips = WeponOrBuff[intDbId].CommentLv[tblLvItem[intDbId]-1];
            insItemTips.ItemLv = tblLvItem[intDbId].ToString();
            insItemTips.ItemName = WeponOrBuff[intDbId].ItemName;
            if (tblLvItem[intDbId]==1)
            {
                txtLv.text =  "New";

            }
            else if (tblLvItem[intDbId]<WeponOrBuff[intDbId].LvLimit)
            {
                txtLv.text = "Lv" + (tblLvItem[intDbId] - 1) + "→" + "Lv" + (tblLvItem[intDbId]);
            }
            else
            {
                       txtLv.text = "Lv" + (tblLvItem[intDbId] - 1) + "→" + "Max";
            }
        }
        //アイテム満タンのとき増やす
        private void NoEmptyItemSet(DatabaseItem[] WeponOrBuff,int[] tblLvItem,int[] tblEquip)
        {
            int intIndex;
            List<int>lstWrk = new List<int>() ;
            // Only equipped items still below their LvLimit are candidates.
            for (intIndex = 0; intIndex < tblEquip.Length; intIndex++)
            {
                Debug.Log("tblEquip[i]>" + tblEquip[intIndex]);
                if (tblLvItem[tblEquip[intIndex]] < WeponOrBuff[tblEquip[intIndex]].LvLimit)
                {
                    lstWrk.Add(tblEquip[intIndex]);
                }
            }
            // When every equipped item is at its limit, the prize falls back to coins.
            if (lstWrk.Count != 0)
            {
                int intWrk = UnityEngine.Random.Range(0, lstWrk.Count);
                tblLvItem[lstWrk[intWrk]]++;
                DrawLv(lstWrk[intWrk], WeponOrBuff, tblLvItem);
            }
            else
            {
                DrawCoin();
            }
        }

        //通常取得時
        private void NormalItemSet(DatabaseItem[] WeponOrBuff, int[] tblLvItem, int[] tblEquip)
        {
            int intIndex = GetEmptyIndex(tblEquip);
            int intItem = -1;
            if (intIndex != -1)
            {
                // Rerolls until it draws an item below its LvLimit; the loop ends only once such
                // an item exists and is drawn.
                do
                {
                    intItem = UnityEngine.Random.Range(0, WeponOrBuff.Length);
                } while (tblLvItem[intItem] >= WeponOrBuff[intItem].LvLimit);
                tblLvItem[intItem]++;
                // An item already in an equip slot just levels up, leaving the empty slot free.
                if (!isEquipExist(tblEquip, intItem))
                {
                    tblEquip[intIndex] = intItem;
                }
                DrawLv(intItem, WeponOrBuff, tblLvItem);
            }
        }

        private bool isEquipExist(int[] tblEquip , int ItemId)
        {
            bool isResult = false;
            foreach (int intWrk in tblEquip )
            {
                if (intWrk==ItemId)
                {
                    isResult = true;
                    break;
                }
            }
            return isResult;
        }

        /// <summary>
        /// Returns the first slot holding NO_EQUIP_ID, or -1 when all slots are filled.
        /// </summary>
        private int GetEmptyIndex(int[] tblEquip)
        {
            int intResult = -1;
            for (int intIndex = 0; intIndex < tblEquip.Length; intIndex++)
            {
                if (tblEquip[intIndex] == NO_EQUIP_ID)
                {
                    intResult = intIndex;
                    break;
                }
            }
            return intResult;
        }

        private void WeponItemGet()
        {
            // A free slot chooses NormalItemSet and a full loadout chooses NoEmptyItemSet; the
            // buff path mirrors this with the buff tables.
            if (GetEmptyIndex(equipWepon)!=-1)
            {
                NormalItemSet(Database.WeponDatabase, ItemLv.tblWeponLv, equipWepon);
            }
            else
            {
                NoEmptyItemSet(Database.WeponDatabase, ItemLv.tblWeponLv, equipWepon);
            }
        }

        private void BuffItemGet()
        {
            if (GetEmptyIndex(equipBuff)!=-1)
            {
                NormalItemSet(Database.BuffDatabase,ItemLv.tblBuffLv, equipBuff);
            }
            else
            {
                NoEmptyItemSet(Database.BuffDatabase ,ItemLv.tblBuffLv, equipBuff);

            }
        }


        private void Start()
        {
            // The int range leaves out its upper bound, so this is 0 or 1 with equal odds.
            Database.ITEM_ATTRI enmIndex = (Database.ITEM_ATTRI)UnityEngine.Random.Range(0, (int)Database.ITEM_ATTRI.MAX);

            // Each category falls back to the other only when its own all-max check is true; the
            // fallback category is not checked again.
            if (enmIndex == Database.ITEM_ATTRI.WEPON)
            {
                if (isWeponAllMax())
                {
                    enmIndex = Database.ITEM_ATTRI.BUFF;
                }
            }
            else if (enmIndex == Database.ITEM_ATTRI.BUFF)
            {
                if (isBuffAllMax())
                {
                    enmIndex = Database.ITEM_ATTRI.WEPON;
                }
            }

            if (enmIndex == Database.ITEM_ATTRI.WEPON)
            {
                WeponItemGet();
            }
            else if (enmIndex == Database.ITEM_ATTRI.BUFF)
            {
                BuffItemGet();
            }
        }

        private void Update()
        {

        }

        /// <summary>
        /// Holds empty strings until Start has decided the prize.
        /// </summary>
        public clsTipsInfo GetTipsInfo
        {
            get { return insItemTips; }
        }

    }
}
