using Assets.script.Player_Character;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    /// <summary>
    /// Draws the six weapon slots the same way as the buff slots, with WEPON_ID.MAX weapon IDs and
    /// NO_EQUIP_ID for an empty slot.
    /// </summary>
    public class UI_DrawEquipWepon : MonoBehaviour
    {
        private const int CHILD_IMAGE = 0;
        private const int CHILD_TEXT = 1;

        private int[] oldtblEquipWepon = new int[Common.WEPON_EQIP_MAX];               /// <summary> 武器所持数テーブル 更新チェック用 </summary>
        /// <summary>
        /// Holds one cached level per weapon ID.
        /// </summary>
        private int[] oldWeponLv = new int[(int)ItemLv.WEPON_ID.MAX];

        [SerializeField]
        [Tooltip("Player")]
        private Player insPlayer;
        [SerializeField]
        [Tooltip("武器テーブル6個")]
        private GameObject[] objTbl = new GameObject[6];          /// <summary> テーブル 武器分 </summary>

        private void DrawLv()
        {
            for (int i = 0; i < (int)ItemLv.WEPON_ID.MAX; i++)
            {
                // Only changed levels are redrawn, so a weapon still at level 0 shows no text.
                if (oldWeponLv[i] != ItemLv.tblWeponLv[i])
                {
                    for (int j = 0; j < Common.WEPON_EQIP_MAX; j++)
                    {
                        if (i == Common.equipWepon[j])
                        {
                            var txtObj = objTbl[j].transform.GetChild(CHILD_TEXT).transform.
                                GetComponent<Text>();
                            txtObj.enabled = true;
                            txtObj.text = "Lv " + ItemLv.tblWeponLv[i].ToString();
                            break;
                        }
                    }
                    // Cached even when the weapon is not equipped; equipping it later draws its
                    // level with the icon.
                    oldWeponLv[i] = ItemLv.tblWeponLv[i];
                }
            }
        }

        //----------------------
        // 変動チェック
        //----------------------
        private bool ChageChk()
        {
            bool isChege = false;
            for (int i = 0; i < Common.WEPON_EQIP_MAX; i++)
            {
                // Returns after the first changed slot; the rest of the cache catches up over the
                // next frames.
                if (oldtblEquipWepon[i] != Common.equipWepon[i])
                {
                    isChege = true;
                    oldtblEquipWepon[i] = Common.equipWepon[i];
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
            for (int i = 0; i < (int)ItemLv.WEPON_ID.MAX; i++)
            {
                oldWeponLv[i] = 0;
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
                for (int i = 0; i < Common.equipWepon.Length; i++)
                {
                    insImage = objTbl[i].transform.GetChild(CHILD_IMAGE).transform.GetComponent<Image>();
                    Text txtLv = objTbl[i].transform.GetChild(CHILD_TEXT).transform.GetComponent<Text>();
                    if (Common.equipWepon[i] != Common.NO_EQUIP_ID)
                    {
                        //------------------
                    // 新規になったら画像差し替え
                        //------------------
                        insImage.sprite = Database.WeponDatabase[Common.equipWepon[i]].IconSprite;
                        // Enables every equipped weapon each time any slot changes, so
                        // WeponEquipEnable is called again for weapons already enabled.
                        insPlayer.WeponEquipEnable((ItemLv.WEPON_ID)Common.equipWepon[i]);

                        insImage.enabled = true;
                        txtLv.text = "Lv " + ItemLv.tblWeponLv[Common.equipWepon[i]].ToString();
                    }
                    else
                    {
                        insImage.enabled = false;
                    }
                    // The slot's level goes with its weapon, and away when the slot is emptied.
                    txtLv.enabled = insImage.enabled;
                }
            }
            DrawLv();
        }
    }
}
