
/*
 * Experience pickup. While Common.Lv is below Common.MAX_LV it plays the sound and adds the buffed
 * intPoint to Common.Exp. At max level nothing is added, but the base class still consumes the
 * item.
 */
namespace Assets.script.Item_Character
{
	/// <summary>
	/// 経験値の動作
	/// </summary>
    public class ItemCharacterExp : ItemCharacterBase
    {
        private const int LV_MAX = Common.MAX_LV;     //! 最大レベル

        protected override void PlayerItemHit(UnityEngine.Collider other)
        {
            if (Common.Lv < LV_MAX)
            {
                base.PlayerItemHit(other);

                //! 100Lvになる前にパーティクルが出ていたら
                if (Common.Lv < LV_MAX) {
                    insAudioMake.PlaySe(adcGetSe);

                    Common.Exp += PasiveBuffAdd.BuffExpUp(intPoint);

                }
            }
        }
    }
}
