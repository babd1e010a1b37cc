/*
 * One choice button on the level-up panel. SetItemInfo or SetItemCoin fills its labels and stores
 * either the offered weapon or buff id, or a coin count, in intNowItemId. SelectProc later applies
 * that choice to the shared Common and ItemLv tables and hides the panel. A weapon or buff that is
 * already equipped gains a level; otherwise it takes the first empty slot. Hover and click are
 * passed, with this button's id, to the UI_LvUpCursolMove that OnEnableProc finds, so the panel
 * hierarchy must be in place before the button is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    /// <summary>
    /// アイテム選択ボタン
    /// </summary>
    public class UI_LvUpItemSet : UI_LvUpItemBase
    {
        [SerializeField,Tooltip("アイテム名")]
        private Text txtItemName = null;
        [SerializeField, Tooltip("アイコン")]
        private Image imgItemIcon = null;
        [SerializeField, Tooltip("LVテキスト")]
        private Text txtLv = null;
        [SerializeField, Tooltip("Newテキスト")]
        private Text txtNew = null;
        [SerializeField, Tooltip("説明テキスト")]
        private Text txtComent = null;

        /// <summary>
        /// Holds the offered item id, or the number of coins after SetItemCoin; NON means nothing
        /// is stored.
        /// </summary>
        private int intNowItemId = (int)Database.ITEM_ID.NON;
        /// <summary>
        /// WEPON or BUFF as passed to SetItemInfo; it picks which equip array and level table
        /// SelectProc updates, and SetItemCoin leaves it unchanged.
        /// </summary>
        private Database.ITEM_ATTRI ItemAttry;

        /// <summary>
        /// 追加 オンイネーブル処理
        /// </summary>
        protected override void OnEnableProc()
        {
            // The panel root sits three levels above this button, and its child at index 2 must
            // carry UI_LvUpCursolMove for CursolIn and CursolClick to work.
            objTarget = transform.parent.parent.parent.gameObject;
            insCursolMoveClass = objTarget.transform.GetChild(2).GetComponent<UI_LvUpCursolMove>();
        }

        /// <summary>
        /// セレクト処理
        /// </summary>
        protected override void SelectProc()
        {
            base.SelectProc();

            // Stays true unless the item is found already equipped; only then does the free-slot
            // search run.
            bool isNewEquip = true;
            // Check Coin
            if (intNowItemId >= (int)Database.ITEM_ID.COIN)
            {
                // Values at or above ITEM_ID.COIN are treated as coin offers, and the stored value
                // itself is the amount added to Common.Coins.
                Common.Coins += intNowItemId;
                this.objTarget.SetActive(false);
                return;
            }
            if (ItemAttry == Database.ITEM_ATTRI.WEPON)
            {
                // Update Lv
                for (int i = 0; i < Common.equipWepon.Length; i++)
                {
                    // Skips matching when nothing was set, so an unset button never matches an
                    // empty NON slot.
                    if (intNowItemId != (int)Database.ITEM_ID.NON)
                    {
                        if (Common.equipWepon[i] == intNowItemId)
                        {
                            // Already equipped: raise its level and stop without touching the
                            // slots.
                            ItemLv.tblWeponLv[intNowItemId]++;
                            isNewEquip = false;
                            break;
                        }
                    }
                }
                // Update Id
                if(isNewEquip)
                {
                    // Puts the item in the first slot holding NON and raises its level; if every
                    // slot is taken, neither the slots nor the level change.
                    for (int i = 0; i < Common.equipWepon.Length; i++)
                    {
                        if (Common.equipWepon[i] == (int)Database.ITEM_ID.NON)
                        {
                            ItemLv.tblWeponLv[intNowItemId]++;
                            Common.equipWepon[i] = intNowItemId;
                            break;
                        }
                    }
                }
                
            }
            else if (ItemAttry == Database.ITEM_ATTRI.BUFF)
            {
                // Update Lv
                for (int i = 0; i < Common.equipBuff.Length; i++)
                {
                    // Already equipped: raise the buff's level and stop without touching the
                    // slots.
                    if (Common.equipBuff[i] == intNowItemId)
                    {
                        ItemLv.tblBuffLv[intNowItemId]++;
                        isNewEquip = false;
                        break;
                    }
                }
                // Update Id
                if (isNewEquip)
                {
                    // Same first-free-slot rule as for weapons, using equipBuff and tblBuffLv.
                    for (int i = 0; i < Common.equipBuff.Length; i++)
                    {
                        if (Common.equipBuff[i] == (int)Database.ITEM_ID.NON)
                        {
                            ItemLv.tblBuffLv[intNowItemId]++;
                            Common.equipBuff[i] = intNowItemId;
                            break;
                        }
                    }
                }
            }

            // The panel is hidden whichever branch ran, including for an attribute that is neither
            // WEPON nor BUFF.
            this.objTarget.SetActive(false);
        }

        /// <summary>
        /// カーソル重なり
        /// </summary>
        public override void CursolIn()
        {
            base.CursolIn();

            // Reports this button's id to the cursor mover with false; the close and reroll
            // buttons pass true.
            this.insCursolMoveClass.SetCursolIndex(base.enmBtnId, false);
        }

        /// <summary>
        /// カーソルクリック
        /// </summary>
        public override void CursolClick()
        {
            base.CursolClick();
            // A click confirms this button's id through the same cursor mover.
            this.insCursolMoveClass.SetCursolConfirm(base.enmBtnId);
        }

        /// <summary>
        /// アイテムインデックス取得
        /// </summary>
        public int GetItemSpaceInId
        {
            get
            {
                // Returns the stored item id, or the coin count after SetItemCoin.
                return this.intNowItemId;
            }
        }

        public void ResetItemSpaceInId()
        {
            this.intNowItemId = (int)Database.ITEM_ID.NON;
        }

        /// <summary>
        /// Per instance: the first SetItemCoin on this button shows the New label, and later calls
        /// hide it.
        /// </summary>
        private bool isCoinNew = true;
        /// <summary>
        /// アイテムセット
        /// </summary>
        /// <param name="dbItem">Database.Id</param>
        /// <param name="enmAttry">WEPON or BUFF</param>
        public void SetItemInfo(DatabaseItem dbItem, Database.ITEM_ATTRI enmAttry)
        {
            // Get Item Name
            this.txtItemName.text = dbItem.ItemName != null ? dbItem.ItemName : "";

            // Get Icon Sprite
            this.imgItemIcon.sprite = dbItem.IconSprite;

            intNowItemId = dbItem.Id;
            this.ItemAttry = enmAttry;
            if (enmAttry == Database.ITEM_ATTRI.WEPON)
            {

                // The New label shows while the item's current level is 0.
                if (ItemLv.tblWeponLv[dbItem.Id] == 0)
                {
                    txtNew.enabled = true;
                }
                else
                {
                    txtNew.enabled = false;
                }

                // Shows the level the item reaches if chosen, together with the text for it: at
                // tblWeponLv[id] = 2 this reads "Lv 3" and uses CommentLv[2], so CommentLv needs
                // an entry for each level that can occur.
                this.txtLv.text = "Lv " + (ItemLv.tblWeponLv[dbItem.Id] + 1).ToString();
                // Set NowComent
                this.txtComent.text = dbItem.CommentLv[ItemLv.tblWeponLv[dbItem.Id]];
            }
            else if (enmAttry == Database.ITEM_ATTRI.BUFF)
            {
                // Same New label, level and text rules for buffs, read from tblBuffLv.
                if (ItemLv.tblBuffLv[dbItem.Id] == 0)
                {
                    txtNew.enabled = true;
                }
                else
                {
                    txtNew.enabled = false;
                }
                this.txtLv.text = "Lv " + (ItemLv.tblBuffLv[dbItem.Id] + 1).ToString();
                // Set NowComent
                this.txtComent.text = dbItem.CommentLv[ItemLv.tblBuffLv[dbItem.Id]];
            }
        }
        /// <summary>
        /// コインを設定
        /// </summary>
        public void SetItemCoin()
        {
            if(isCoinNew)
            {
                txtNew.enabled = true;
                isCoinNew = false;
            }
            else
            {
                txtNew.enabled = false;
            }
            this.txtItemName.text = "コイン";
            this.imgItemIcon.sprite = Common.CoinIconLoad();
            // Random.Range with int arguments excludes the upper bound, so the +1 lets COIN_MANY
            // itself be drawn.
            int intCoinCind = Random.Range((int)Database.ITEM_ID.COIN_NORMAL,(int)Database.ITEM_ID.COIN_MANY + 1);
            this.txtLv.text = "";
            this.txtComent.text = "コインを\u3000" + intCoinCind.ToString() +" 枚 入手します";
            // The coin count is kept in the id field, where SelectProc recognises it by the COIN
            // threshold.
            intNowItemId = intCoinCind;
        }
    }
}
