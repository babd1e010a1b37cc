/*
 * Coin pickup that plays the pickup sound and adds intPoint times the shop coin multiplier to
 * Common.Coins; the cast truncates, so 10 × 1.25 adds 12.
 */
using Assets.script.Shop;

namespace Assets.script.Item_Character
{
	/// <summary>
	/// コインの動作
	/// </summary>
    public class ItemCharacterCoin : ItemCharacterBase
    {
        protected override void PlayerItemHit(UnityEngine.Collider other)
        {
            base.PlayerItemHit(other);

            insAudioMake.PlaySe(adcGetSe);

			// 獲得コイン
            Common.Coins	+= (int)(intPoint * ShopCommon.ShopBuff_Coin);
        }
    }
} 
