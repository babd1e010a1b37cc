using UnityEngine;

namespace Assets.script.character_base
{
    /// <summary>
    /// 弾を撃つものの基底クラス
    /// 派生クラスが AwakeProc で攻撃力・ディレイ・弾速・当たる相手のタグを設定する
    /// </summary>
    public class BuretGeneratorBase : MonoBehaviour
    {
        /// <summary>
        /// 攻撃力
        /// </summary>
        protected int intAttackPow;
        /// <summary>
        /// 弾撃てない時間（フレーム）
        /// </summary>
        protected int intDelayShootDeray;
        /// <summary>
        /// 弾速
        /// </summary>
        protected float fMoveSpeed;
        /// <summary>
        /// 当たる相手のタグ
        /// </summary>
        protected string strTargetTag;

        private void Awake()
        {
            AwakeProc();
        }

        protected virtual void AwakeProc()
        {
        }
    }
}
