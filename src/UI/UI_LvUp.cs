/*
 * Builds the level-up choices each time the screen is enabled. OnEnable switches the game state to
 * LV_UP, hides and clears all four option slots, rolls luck for three or four options, then draws
 * weapons or buffs as the category and hands it to ShafulItem. If an equip slot is free,
 * ItemSetChk fills the options with random database items below their level limit. If all equip
 * slots are full, ItemMaxSet offers only equipped items below the limit, or a coin when none
 * remain. Unfilled slots are hidden, and the visible count is kept for GetBrankSpace, which the
 * cursor uses; OnDisable puts the state back to GO.
 */
using Assets.script.Player_Character;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    public class UI_LvUp : MonoBehaviour
    {
        /// <summary>
        /// Number of options shown without the luck bonus.
        /// </summary>
        private const int INIT_ITEM_SPACE = 3;          /// <summary> 初期値アイテムスペース数 </summary>
        /// <summary>
        /// Number of options shown when the luck roll succeeds; also the number of slots reset in
        /// OnEnable.
        /// </summary>
        private const int ADD_ITEM_SPACE = 4;           /// <summary> 幸運NumアイテムスペースMAX数 </summary>

        [SerializeField]
        [Tooltip("アイテムグループ親")]
        private GameObject ItemGroupParent;             /// <summary> アイテムグループ親オブジェクト </summary>

        private const int ITEMSPACE_CHILD_INDEX_4 = 3;  /// <summary> 親の子供設定 </summary>

        /// <summary>
        /// Count of visible options; OnEnable sets it, then lowers it when fewer slots could be
        /// filled.
        /// </summary>
        private int intSelectSpaceCount = INIT_ITEM_SPACE;    /// <summary> 選択肢の数 </summary>

        // 装備枠が埋まっている時、装備済みでレベル上限未満のものから選択肢を決める
        private int ItemMaxSet(int intSpaceCount, DatabaseItem[] tblItem, int[] lstEquipTbl, Database.ITEM_ATTRI enmId)
        {
            // Returns how many slots were filled, from 1 to intSpaceCount; OnEnable hides the
            // rest.
            int intBrankSpace = 0;          /// <summary> 番号スペースが返ってくる </summary>
            int intRandNum = 0;             /// <summary> ランダム数を変数に入れる </summary>

            // 最大道具をアイテムスペースに表示
            System.Collections.Generic.List<int> tblTempBonus = new System.Collections.Generic.List<int>();
            // lstEquipTbl reaches this method only when GetEquipSpace found no NO_EQUIP_ID, so
            // every entry is a real ID that can be used as an index.
            for (intRandNum = 0; intRandNum < lstEquipTbl.Length; intRandNum++)
            {
                // 武器ならば
                if (enmId == Database.ITEM_ATTRI.WEPON)
                {
                    if (ItemLv.tblWeponLv[lstEquipTbl[intRandNum]] < tblItem[lstEquipTbl[intRandNum]].LvLimit)
                    {
                        // Keeps only equipped items that can still level up.
                        tblTempBonus.Add(lstEquipTbl[intRandNum]);
                    }
                }
                // バフならば
                else if (enmId == Database.ITEM_ATTRI.BUFF)
                {
                    if (ItemLv.tblBuffLv[lstEquipTbl[intRandNum]] < tblItem[lstEquipTbl[intRandNum]].LvLimit)
                    {
                        tblTempBonus.Add(lstEquipTbl[intRandNum]);
                    }
                }
            }
            // 表示数以上に最大数が残っている
            if (tblTempBonus.Count > intSpaceCount)
            {
                int intRandNum2 = 0;

                // Collects the picks so that each chosen ID appears only once.
                System.Collections.Generic.List<int> tblTempBonus2 = new System.Collections.Generic.List<int>();  /// <summary> 同じもの対策 </summary>

                bool isBrank = false;

                // 表示数分ループ
                for (intRandNum = 0; intRandNum < intSpaceCount; intRandNum++)
                {
                    // 一時配列のカウント数が0ではないなら
                    if (tblTempBonus2.Count != 0)
                    {
                        // 二回目以降なので被りチェックを行う
                        do
                        {
                            isBrank = false;

                            // Redraws until the pick is not already taken; this always ends,
                            // because there are more candidates than slots.
                            intRandNum2 = Random.Range(0, tblTempBonus.Count);

                            // 値が被らないまで回す
                            for (int intStorageNum = 0; intStorageNum < tblTempBonus2.Count; intStorageNum++)
                            {
                                if (tblTempBonus2[intStorageNum] == tblTempBonus[intRandNum2])
                                {
                                    isBrank = true;
                                    break;
                                }
                            }
                        } while (isBrank);

                        // 被らなかったなら入れる
                        tblTempBonus2.Add(tblTempBonus[intRandNum2]);
                    }
                    else
                    {
                        // The first pick needs no duplicate check.
                        intRandNum2 = Random.Range(0, tblTempBonus.Count);
                        tblTempBonus2.Add(tblTempBonus[intRandNum2]);
                    }
                }

                // 選ばれた武器をアイテムスペースに選ぶ
                for (intRandNum = 0; intRandNum < intSpaceCount; intRandNum++)
                {
                    // Slots are filled in pick order.
                    ItemGroupParent.transform.GetChild(intRandNum).GetComponent<UI_LvUpItemSet>().SetItemInfo(tblItem[tblTempBonus2[intRandNum]], enmId);
                }
                intBrankSpace = intSpaceCount;
            }
            else if (tblTempBonus.Count != 0)
            {
                // When the candidates fit in the slots they are shown in table order without
                // shuffling. For example, 2 candidates with 3 slots fill slots 0 and 1 and return
                // 2, so slot 2 is hidden.
                for (intRandNum = 0; intRandNum < tblTempBonus.Count; intRandNum++)
                {
                    ItemGroupParent.transform.GetChild(intRandNum).GetComponent<UI_LvUpItemSet>().SetItemInfo(tblItem[tblTempBonus[intRandNum]], enmId);
                }
                intBrankSpace = tblTempBonus.Count;
            }
            else
            {
                // When nothing can be raised, slot 0 offers coins and 1 is returned, so the other
                // slots are hidden.
                ItemGroupParent.transform.GetChild(0).GetComponent<UI_LvUpItemSet>().SetItemCoin();
                intBrankSpace = 1;
            }
            return intBrankSpace;
        }

        //--------------------
        // 可能選択肢見つからないチェック
        //--------------------
        private int ItemSetChk(int intSpaceCount, DatabaseItem[] tblItem, Database.ITEM_ATTRI enmId)
        {
            int intRand;           /// <summary> Randの格納 </summary>

            bool isChk = false;         /// <summary> チェック </summary>

            int intBrankSpace = 0;          /// <summary> 埋めたスペース数 </summary>
            // Stays -1 when every slot is filled, which OnEnable reads as nothing to hide;
            // otherwise it holds the filled count.
            int intOver = -1;

            int intOverChk = 0;

            // 表示数以上に最大数が残っている
            while (true)
            {
                // Random.Range with ints excludes the upper bound, so any index of tblItem can be
                // drawn.
                intRand = Random.Range(0, tblItem.Length);
                isChk = false;

                // After 5000 rejections in a row the search gives up and returns the number of
                // slots filled so far, so the loop ends even when too few items qualify.
                if (intOverChk >= 5000)
                {
                    intOver = intBrankSpace;
                    break;
                }
                // 武器ならば
                if (enmId == Database.ITEM_ATTRI.WEPON)
                {
                    // An item already at its level limit is rejected.
                    if (ItemLv.tblWeponLv[intRand] >= tblItem[intRand].LvLimit)
                    {
                        isChk = true;
                        intOverChk++;
                    }
                }
                // バフならば
                else if (enmId == Database.ITEM_ATTRI.BUFF)
                {
                    if (ItemLv.tblBuffLv[intRand] >= tblItem[intRand].LvLimit)
                    {
                        isChk = true;
                        intOverChk++;
                    }
                }

                // チェックが通っているなら
                if (!isChk)
                {
                    // 立っているスペースに同じID番号があるか検索
                    for (int intSpaceNum = 0; intSpaceNum < intSpaceCount; intSpaceNum++)
                    {
                        // 立っているスペースに同じID番号があるなら
                        if (ItemGroupParent.transform.GetChild(intSpaceNum).GetComponent<UI_LvUpItemSet>().GetItemSpaceInId == intRand)
                        {
                            // The ID is already in a slot. This relies on OnEnable resetting each
                            // slot's ID, so picks from an earlier level-up don't count.
                            isChk = true;
                            intOverChk++;
                            break;
                        }
                    }
                }

                if (!isChk)
                {
                    // Reset on every success, so the 5000 limit counts consecutive failures only.
                    intOverChk = 0;
                    // 選ばれた武器をアイテムスペースに選ぶ
                    ItemGroupParent.transform.GetChild(intBrankSpace).GetComponent<UI_LvUpItemSet>().SetItemInfo(tblItem[intRand], enmId);
                    intBrankSpace++;
                    // Slots are filled in order from index 0.
                    if (intBrankSpace == intSpaceCount)
                    {
                        break;
                    }
                }
            }
            return intOver;
        }

        //--------------------
        // 空きスロットがあるかチェック
        //--------------------
        private int GetEquipSpace(int[] lstEquipTbl)
        {
            // Returns the first empty equip index, or -1 when every slot holds something;
            // ShafulItem only compares the result with -1.
            int intBrankSpace = -1;
            // 武器で空きスロットチェック
            for (int intWrk = 0; intWrk < lstEquipTbl.Length; intWrk++)
            {
                // 前から数えて装備なし
                if (lstEquipTbl[intWrk] == Common.NO_EQUIP_ID)
                {
                    intBrankSpace = intWrk;
                    break;
                }
            }
            return intBrankSpace;
        }
        private int ShafulItem(DatabaseItem[] tblItem, int intSpaceCount, int[] lstEquipTbl, Database.ITEM_ATTRI enmId)
        {
            // A free slot lets any item be offered, new ones included; a full set of slots limits
            // the offer to equipped items.
            int intBrank = GetEquipSpace(lstEquipTbl);
            int intBrankSpace = -1;
            if (intBrank != -1)
            {
                intBrankSpace = ItemSetChk(intSpaceCount, tblItem, enmId);
            }
            else
            {
                intBrankSpace = ItemMaxSet(intSpaceCount, tblItem, lstEquipTbl, enmId);
            }
            return intBrankSpace;
        }

        /// <summary>
        /// Leaving the screen resumes play.
        /// </summary>
        void OnDisable()
        {
            //---------------------
            // 無効時にゲーム状態を元に戻す
            //---------------------
            Common.g_GameState = Common.GAME_STATE.GO;
        }

        void OnEnable()
        {
            // UI_Exp only levels up while the state is GO, so no further level-up is handled while
            // this screen is open.
            Common.g_GameState = Common.GAME_STATE.LV_UP;

            //------------------
            // スペース初期化
            //-----------------
            for (int intWrk = 0; intWrk < ADD_ITEM_SPACE; intWrk++)
            {
                // All four slots are hidden first; only the count chosen below is shown again.
                ItemGroupParent.transform.GetChild(intWrk).
                gameObject.SetActive(false);
                // 装備可能フラグをfalseにしないと、終わり値をもらえない
                ItemGroupParent.transform.GetChild(intWrk).
                    GetComponent<UI_LvUpItemSet>().ResetItemSpaceInId();
            }

            //--------------------
            // 幸運によるID追加
            //-------------------
            if (Random.Range(0, 100) < PasiveBuffAdd.BuffLuckUp(Common.INIT_LUCK))
            {
                // Random.Range(0, 100) yields 0 to 99, so a luck result of 30 gives a 30% chance
                // of four options.
                intSelectSpaceCount = ADD_ITEM_SPACE;
            }
            else
            {
                intSelectSpaceCount = INIT_ITEM_SPACE;
            }

            // Spaceの数だけ選択肢を有効にする
            for (int intBrankSpace = 0; intBrankSpace < intSelectSpaceCount; intBrankSpace++)
            {
                ItemGroupParent.transform.GetChild(intBrankSpace).
                gameObject.SetActive(true);
            }
            Debug.Log("OnEnable確認>" + intSelectSpaceCount);

            // 武器かスキルかでくじ引き
            Database.ITEM_ATTRI enmRandAttri = (Database.ITEM_ATTRI)Random.Range(0, (int)Database.ITEM_ATTRI.MAX);
            // Stays -1 unless ShafulItem reports slots it could not fill.
            int intBrank = -1;
            //-----------------
            // ATTRIブランクチェック処理
            //-----------------
            if (enmRandAttri == Database.ITEM_ATTRI.WEPON)
            {
                // The category draw above picks any value below ITEM_ATTRI.MAX. When every weapon
                // is at its limit the draw switches to buffs, and the branch below does the
                // reverse.
                if (Common.isWeponAllMax())
                {
                    enmRandAttri = Database.ITEM_ATTRI.BUFF;
                }
            }
            else if (enmRandAttri == Database.ITEM_ATTRI.BUFF)
            {
                if (Common.isBuffAllMax())
                {
                    enmRandAttri = Database.ITEM_ATTRI.WEPON;
                }
            }

            // 武器なら
            if (enmRandAttri == Database.ITEM_ATTRI.WEPON)
            {
                // A result of -1 means every shown slot was filled, so nothing is hidden.
                intBrank = ShafulItem(Database.WeponDatabase, intSelectSpaceCount, Common.equipWepon, Database.ITEM_ATTRI.WEPON);
                // 埋められなかったスペースを無効にする
                if (intBrank != -1)
                {
                    for (int intWrk = intBrank; intWrk < intSelectSpaceCount; intWrk++)
                    {
                        ItemGroupParent.transform.GetChild(intWrk).
                            gameObject.SetActive(false);
                    }
                    // Lowering the count keeps GetBrankSpace, and so the cursor, within the
                    // visible options.
                    intSelectSpaceCount = intBrank;
                    return;
                }
            }
            // バフなら
            else if (enmRandAttri == Database.ITEM_ATTRI.BUFF)
            {
                // Handled the same way as the weapon branch, using the buff tables.
                intBrank = ShafulItem(Database.BuffDatabase, intSelectSpaceCount, Common.equipBuff, Database.ITEM_ATTRI.BUFF);
                // 埋められなかったスペースを無効にする
                if (intBrank != -1)
                {
                    for (int intWrk = intBrank; intWrk < intSelectSpaceCount; intWrk++)
                    {
                        ItemGroupParent.transform.GetChild(intWrk).
                            gameObject.SetActive(false);
                    }
                    intSelectSpaceCount = intBrank;
                }
            }
        }

        //---------------------
        // 初期化
        //--------------------
        private void Start()
        {
            //---------------
            // 処理なし
            //-----------------
        }

        //---------------------
        // 更新
        //----------------
        private void Update()
        {
            //-------------------
            // 未使用
            //-----------------
        }

        /// <summary>
        /// スペース数取得ゲッター
        /// </summary>
        public int GetBrankSpace { get { return intSelectSpaceCount; } }

    }
}
