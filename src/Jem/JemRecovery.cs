/*
 * Healing gem whose strength is the CURE entry of the gem effect table, scaled by the shop amulet
 * buff, whichever amulet is equipped. SetRecovery moves it onto the player, heals intPoint percent
 * of MaxHp and shows a green popup. UpdateProc hides the object when its animation has played
 * through.
 */
using UnityEngine;
using Assets.script.SubWeponInfo;
using Assets.script.Shop;
using Assets.script.UI;

namespace Assets.script.Jem
{
	/// <summary>
	/// 回復系ジェムの制御
	/// </summary>
    public class JemRecovery : JemBase
    {
        [SerializeField,Tooltip("プレファブ")]
        private     GameObject      preRecovery;            //!  回復UI
        // 回復処理
        public  void    SetRecovery()
        {
            //! 対象の位置に移動
            transform.position = tranPlayer.position;

            // intPoint is read as a percentage: MaxHp 200 with intPoint 10 heals 20, and the cast
            // truncates any fraction.
            int intTmp = (int)(insPlayer.MaxHp * (intPoint * 0.01f));

            insPlayer.HpRecovery( intTmp );

            // 回復UI生成
            GameObject insRecovery = Instantiate(preRecovery);
            insRecovery.transform.SetParent(Common.SerchCanvas());
            insRecovery.GetComponent<UI_DamegePopUp>().SetPopUpOut(intTmp , Color.green , insPlayer.transform);
        }

        protected override void AwakeProc()
        {
            base.AwakeProc();

            insAnimator = GetComponent<Animator>();

            //! 数値設定
            intPoint = SubWeponEffective.GetJemEffective[(int)Common.SELECT_AMURET.CURE].EffPoint;
            intPoint = (int)(intPoint * ShopCommon.ShopBuff_AmyuretEffctive);
        }

        protected override void UpdateProc()
        {
            // アニメ情報取得
            // 終了判定
            if (insAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
                transform.gameObject.SetActive(false);
            }
        }
    }
}
