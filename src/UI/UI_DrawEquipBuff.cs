using Assets.script.Player_Character;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    /// <summary>
    /// Draws the six buff slots: icons and level texts are refreshed when the equipped IDs change,
    /// and level texts also when a buff level changes. 99 means an empty slot.
    /// </summary>
    public class UI_DrawEquipBuff : MonoBehaviour
    {
        private const int CHILD_IMAGE = 0;
        private const int CHILD_TEXT = 1;

        /// <summary>
        /// Starts all zero, so a slot that starts as ID 0 is not seen as changed until some other
        /// slot differs.
        /// </summary>
        private int[] oldtblBuffLv = new int[6];               /// <summary> バフ装備テーブル 更新チェック用 </summary>
        /// <summary>
        /// Holds one cached level per buff ID; 15 must match the length of ItemLv.tblBuffLv.
        /// </summary>
        private int[] oldBuffLv = new int[15];

        [SerializeField]
        [Tooltip("Player")]
        private Player insPlayer;
        [SerializeField]
        [Tooltip("バフテーブル6個")]
        private GameObject[] objTbl = new GameObject[6];          /// <summary> テーブル バフ分 </summary>

        private void DrawLv()
        {
            for (int i = 0; i < 15; i++)
            {
                // Only changed levels are redrawn; a level that is still 0 is never shown.
                if (oldBuffLv[i] != ItemLv.tblBuffLv[i])
                {
                    for (int j = 0; j < 6; j++)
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
            for (int i = 0; i < 6; i++)
            {
                // Stops at the first changed slot, so only that slot's cache is updated; other
                // changed slots are picked up on later frames, and each time all icons are
                // redrawn.
                if (oldtblBuffLv[i] != Common.equipBuff[i])
                {
                    isChege = true;
                    oldtblBuffLv[i] = Common.equipBuff[i];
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
            for (int i = 0; i < 15; i++)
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
                    // 99 marks an empty slot and hides its icon.
                    if (Common.equipBuff[i] != 99)
                    {
                        //------------------
                    // 新規になったら画像差し替え
                        //------------------
                        insImage.sprite = Database.BuffDatabase[Common.equipBuff[i]].IconSprite;
                        // Buff IDs 9 and 14 also switch on the matching generator on the player.
                        // They are never switched off here.
                        if (Common.equipBuff[i] == 9)
                        {   // バリア生成クラス
                            insPlayer.transform.GetComponent<PlayerBarriaGeneretor>().enabled = true;
                        }
                        if (Common.equipBuff[i] == 14)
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
