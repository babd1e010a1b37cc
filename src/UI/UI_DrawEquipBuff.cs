using Assets.script.Player_Character;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    /// <summary>
    /// Draws the six buff slots: icons and level texts are refreshed when the equipped IDs change,
    /// and level texts also when a buff level changes. NO_EQUIP_ID means an empty slot.
    /// </summary>
    public class UI_DrawEquipBuff : MonoBehaviour
    {
        private const int CHILD_IMAGE = 0;
        private const int CHILD_TEXT = 1;

        /// <summary>
        /// Starts all zero, so a slot that starts as ID 0 is not seen as changed until some other
        /// slot differs.
        /// </summary>
        private int[] oldtblEquipBuff = new int[Common.BUFF_EQIP_MAX];               /// <summary> バフ装備テーブル 更新チェック用 </summary>
        /// <summary>
        /// Holds one cached level per buff ID.
        /// </summary>
        private int[] oldBuffLv = new int[(int)ItemLv.BUFF_ID.MAX];

        [SerializeField]
        [Tooltip("Player")]
        private Player insPlayer;
        [SerializeField]
        [Tooltip("バフテーブル6個")]
        private GameObject[] objTbl = new GameObject[6];          /// <summary> テーブル バフ分 </summary>

        private void DrawLv()
        {
            for (int i = 0; i < (int)ItemLv.BUFF_ID.MAX; i++)
            {
                // Only changed levels are redrawn; a level that is still 0 is never shown.
                if (oldBuffLv[i] != ItemLv.tblBuffLv[i])
                {
                    for (int j = 0; j < Common.BUFF_EQIP_MAX; j++)
                    {
                        // Writes the text only into the slot holding this buff, and only into the
                        // first match.
                        if (i == Common.equipBuff[j])
                        {
                            var txtObj = objTbl[j].transform.GetChild(CHILD_TEXT).transform.
                                GetComponent<Text>();
                            txtObj.enabled = true;
                            txtObj.text = "Lv " + ItemLv.tblBuffLv[i].ToString();
                            break;
                        }
                    }
                    // 最大HPと蘇生回数はレベルが変わった時に反映
                    if (i == (int)ItemLv.BUFF_ID.PLAYER_LIFE_UP)
                    {
                        insPlayer.AddMaxHpChk();
                    }
                    if (i == (int)ItemLv.BUFF_ID.REZARECTION)
                    {
                        PasiveBuffAdd.AddReviveCount();
                    }
                    // The cache is updated even when the buff is not equipped; equipping it later
                    // draws its level with the icon.
                    oldBuffLv[i] = ItemLv.tblBuffLv[i];
                }
            }
        }

        //----------------------
        // 変動チェック
        //----------------------
        private bool ChageChk()
        {
            bool isChege = false;
            for (int i = 0; i < Common.BUFF_EQIP_MAX; i++)
            {
                // Stops at the first changed slot, so only that slot's cache is updated; other
                // changed slots are picked up on later frames, and each time all icons are
                // redrawn.
                if (oldtblEquipBuff[i] != Common.equipBuff[i])
                {
                    isChege = true;
                    oldtblEquipBuff[i] = Common.equipBuff[i];
                    break;
                }
            }
            return isChege;
        }

        //----------------------
        // 初期化
        //----------------------
        void Start()
        {
            for (int i = 0; i < (int)ItemLv.BUFF_ID.MAX; i++)
            {
                oldBuffLv[i] = 0;
            }
        }

        //----------------------
        // 更新
        //----------------------
        void Update()
        {
            // 更新する必要があるか
            if (ChageChk())
            {
                Image insImage = null;
                for (int i = 0; i < Common.equipBuff.Length; i++)
                {
                    insImage = objTbl[i].transform.GetChild(CHILD_IMAGE).transform.GetComponent<Image>();
                    Text txtLv = objTbl[i].transform.GetChild(CHILD_TEXT).transform.GetComponent<Text>();
                    // An empty slot hides its icon.
                    if (Common.equipBuff[i] != Common.NO_EQUIP_ID)
                    {
                        //------------------
                    // 新規になったら画像差し替え
                        //------------------
                        insImage.sprite = Database.BuffDatabase[Common.equipBuff[i]].IconSprite;
                        // The barrier and delivery buffs also switch on the matching generator on
                        // the player. They are never switched off here.
                        if (Common.equipBuff[i] == (int)ItemLv.BUFF_ID.IMOTAL_ITEM)
                        {   // バリア生成クラス
                            insPlayer.transform.GetComponent<PlayerBarriaGeneretor>().enabled = true;
                        }
                        if (Common.equipBuff[i] == (int)ItemLv.BUFF_ID.RECOVERY_ITEM_DELIVERY)
                        {   // 宛先配送
                            insPlayer.transform.GetComponent<PlayerDeliveryGenerator>().enabled = true;
                        }
                        insImage.enabled = true;
                        txtLv.text = "Lv " + ItemLv.tblBuffLv[Common.equipBuff[i]].ToString();
                    }
                    else
                    {
                        insImage.enabled = false;
                    }
                    // The slot's level goes with its buff, and away when the slot is emptied.
                    txtLv.enabled = insImage.enabled;
                }
            }
            DrawLv();
        }
    }
}
