/*
 * Healing pickup that runs the shared item logic each frame, then falls at fFallSpeed units per
 * second until it rests at y = 0. When taken, it heals the touching Player by a share of its
 * maximum HP, plays the sound, and spawns a popup under the canvas that is given the amount, green
 * and the player's transform.
 */
using UnityEngine;
using Assets.script.UI;
using Assets.script.Player_Character;
using Assets.script.Shop;

namespace Assets.script.Item_Character
{
	/// <summary>
	/// 回復アイテムの制御
	/// </summary>
    public class ItemCharcterRecovery : ItemCharacterBase
    {
        [SerializeField, Tooltip("落下速度")]
        private     float           fFallSpeed = 100.0f;    //! 落下速度

        [SerializeField, Tooltip("プレファブ")]
        private     GameObject      preRecovery;            //!  回復プレファブ

                    bool            isFallStop = false;     //! 落下処理停止

        // Update 処理
        protected override void UpdateProc()
        {
            base.UpdateProc();

            // 落下処理
            if (!isFallStop) {
                Vector3 vecPosTmp = transform.position;

                // Scaled by frame time, so at the default 100 units per second and 0.02 s per
                // frame the item sinks 2 units.
                vecPosTmp.y -= fFallSpeed * Time.deltaTime;

                // Y座標が0より↓になったら
                if (vecPosTmp.y <= 0.0f) {
                    // Once the item reaches the ground, the height is clamped to 0 and falling
                    // stops for good; the magnet pull keeps whatever height it finds.
                    isFallStop = true;
                    vecPosTmp.y = 0.0f;
                }

                // 反映
                transform.position = vecPosTmp;
            }
        }

        protected override void PlayerItemHit(Collider other)
        {
            base.PlayerItemHit(other);

			// プレイヤーのデータ取得
			Player          insPlayerTmp = other.transform.GetComponent<Player>();

            Debug.Log("回復!");

            // The heal is 15% of MaxHp plus the shop bonus, floored; MaxHp 100 with no bonus heals
            // 15.
            int intTmp = Mathf.FloorToInt(insPlayerTmp.MaxHp * (0.15f + ShopCommon.ShopBuff_AddRecovery));

			// 回復
			insPlayerTmp.HpRecovery( intTmp );

            insAudioMake.PlaySe(adcGetSe);

            // 回復UI生成
            GameObject insRecovery = Instantiate(preRecovery);
            insRecovery.transform.SetParent(Common.SerchCanvas());
            insRecovery.GetComponent<UI_DamegePopUp>().SetPopUpOut(intTmp, Color.green, insPlayerTmp.transform);
        }
    }
}
