/*
 * Attack gem whose damage comes from the gem effect table entry for the equipped amulet, scaled by
 * the shop amulet buff. SetAtt places it on the player with the given yaw and opens a hit window:
 * the box collider is enabled after a delay and disabled later. Enemies entering the box take
 * intPoint damage. The object deactivates once its child animator has played the first layer's
 * state through.
 */
using System.Collections;
using UnityEngine;
using Assets.script.Shop;
using Assets.script.SubWeponInfo;
using Assets.script.Enemy_Character;

namespace Assets.script.Jem
{
	/// <summary>
	/// 攻撃系ジェムの制御
	/// </summary>
    public class JemAttack : JemBase
    {
        private 	BoxCollider 	colBox;			//! コライダー制御

        protected override void AwakeProc()
        {
            base.AwakeProc();
            insAnimator		= transform.GetChild (0).GetComponent<Animator> ();
            // 数値設定
            intPoint	= SubWeponEffective.GetJemEffective[(int)Common.EquipAmuret].EffPoint;
            // The cast truncates, so an effect value of 30 with a 1.25 buff gives 37.
            intPoint	= (int)(intPoint * ShopCommon.ShopBuff_AmyuretEffctive);
        }

        // トリガー関数
        private void OnTriggerEnter(Collider other)
		{
			// 敵キャラに当たったら
            if(other.tag == "Enemy"){ other.gameObject.GetComponent<Enemy>().DamegeProc(intPoint); }
        }

        protected override void StartProc()
        {
            base.StartProc();
            colBox = GetComponent<BoxCollider>();
        }

        protected override void UpdateProc()
        {
            base.UpdateProc();

			// アニメ情報取得
			// 終了判定
            if (insAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime >= 1.0f) {
				transform.gameObject.SetActive (false);
			}
        }

        // スタート処理
        public  void    SetAtt( float fRot = 0.0f)
        {
            transform.position = insPlayer.transform.position;
            //! 角度の設定
            Vector3 vec3Rot = transform.rotation.eulerAngles;
            // Only the yaw is replaced; pitch and roll keep their current values.
            vec3Rot.y = fRot;
            transform.rotation = Quaternion.Euler(vec3Rot);

            // ちょっとした疑似ディレイを入れる
            StartCoroutine(ColSet());
        }

        IEnumerator ColSet()
        {
            // Hits are counted on entering the box, and the box exists only inside this window.
            // Enemies already overlapping when it switches on still receive an enter event.
            yield return Common.WaitTime(5);
            colBox.enabled = true;
            yield return Common.WaitTime(25);
            colBox.enabled = false;
        }
    }
}
