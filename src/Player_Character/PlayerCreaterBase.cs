/*
 * Base MonoBehaviour for weapons that spawn attacks on a timer, driven by a level that each
 * derived class reads every frame into intNowLv. Start caches the Player and the AttackCreater
 * pool, then calls StartProc. Each Update calls BeforeUpdateProc and then UpdateProc. When the
 * level differs from the last applied one, UpdateProc runs the matching LvNSetting, and the first
 * such change starts LoopProc. LoopProc then starts LoopInstance and waits for the buffed delay,
 * over and over. Fields written by the level settings are read fresh on every cycle.
 */
using Assets.script.AttackObj;
using System.Collections;
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// プレイヤー攻撃生成の基底クラス（プレイヤーにアタッチ、装備されるまで無効）
    /// intNowLv が変わったらそのレベルの LvNSetting を反映し、
    /// ディレイ（GO中のフレーム）毎に LoopInstance を起動する。
    /// 各 LvNSetting は base で下のレベルの設定を先に反映する。
    /// </summary>
    public class PlayerCreaterBase : MonoBehaviour
    {
        #region メンバー
        /// <summary>
        /// 攻撃力
        /// </summary>
        protected int intAttackPower;
        /// <summary>
        /// 生成ディレイ（フレーム）
        /// </summary>
        protected int intDelayTime;
        /// <summary>
        /// 生成数
        /// </summary>
        protected int intShootMax;
        /// <summary>
        /// 今のレベル（派生クラスが毎フレーム設定）
        /// </summary>
        protected int intNowLv;
        /// <summary>
        /// プレイヤー
        /// </summary>
        protected Player insPlayer;
        /// <summary>
        /// 攻撃オブジェクトのプール
        /// </summary>
        protected AttackCreater insAttackCreater;

        /// <summary>
        /// 反映済みのレベル（0:未取得）
        /// </summary>
        private int intOldLv = 0;
        /// <summary>
        /// 生成ループ
        /// </summary>
        private Coroutine corLoop;
        #endregion

        #region Unity標準メソッド
        private void Start()
        {
            insPlayer = GetComponent<Player>();
            // The scene must contain an object named "ObjPool" that carries an AttackCreater,
            // because derived LoopInstance methods pull their objects from it.
            insAttackCreater = GameObject.Find("ObjPool").GetComponent<AttackCreater>();
            // StartProc runs after both caches are set, so a derived StartProc can already use
            // insPlayer and insAttackCreater.
            StartProc();
        }

        private void Update()
        {
            BeforeUpdateProc();
            UpdateProc();
        }
        #endregion

        #region 派生クラス用
        protected virtual void StartProc()
        {
        }

        protected virtual void BeforeUpdateProc()
        {
        }

        /// <summary>
        /// レベルが変わったら設定を反映し、初めて反映した時に生成ループを始める
        /// </summary>
        protected virtual void UpdateProc()
        {
            // A level outside 1 to 9 matches no case, so the fields keep their old values, but
            // intOldLv is still updated and the loop can still start.
            if (intOldLv != intNowLv)
            {
                switch (intNowLv)
                {
                    case 1: Lv1Setting(); break;
                    case 2: Lv2Setting(); break;
                    case 3: Lv3Setting(); break;
                    case 4: Lv4Setting(); break;
                    case 5: Lv5Setting(); break;
                    case 6: Lv6Setting(); break;
                    case 7: Lv7Setting(); break;
                    case 8: Lv8Setting(); break;
                    case 9: Lv9Setting(); break;
                }
                // Recording the applied level keeps the same settings from being re-run every
                // frame.
                intOldLv = intNowLv;

                // Only one loop is ever started; later level changes only rewrite the fields that
                // the running loop reads on its next cycle.
                if (corLoop == null)
                {
                    corLoop = StartCoroutine(LoopProc());
                }
            }
        }

        /// <summary>
        /// 生成してからディレイ（クールダウンバフ込み）を待つ
        /// </summary>
        private IEnumerator LoopProc()
        {
            // This loop has no exit, so it runs until Unity stops this object's coroutines.
            while (true)
            {
                // LoopInstance is started as its own coroutine, so its internal waits do not hold
                // back this timer. A long spawn run can therefore overlap the next cycle.
                StartCoroutine(LoopInstance());
                // intDelayTime is read each time round, so a delay lowered by a level-up takes
                // effect from the next wait.
                yield return Common.WaitTime(PasiveBuffAdd.BuffCoolDownDec(intDelayTime));
            }
        }

        /// <summary>
        /// １回分の生成
        /// </summary>
        protected virtual IEnumerator LoopInstance()
        {
            yield return null;
        }

        /// <summary>
        /// プールから１つ取る
        /// </summary>
        protected virtual GameObject TransferObj()
        {
            return null;
        }

        /// <summary>
        /// Each level calls the one below it. In a derived class, LvN runs its base, which runs the
        /// overridden LvN-1, and so on down to Lv1. Lower levels are therefore applied first and
        /// higher ones overwrite them; for example, Lv3 applies the Lv1 values, then the Lv2
        /// changes, then the Lv3 changes.
        /// </summary>
        protected virtual void Lv1Setting() { }
        protected virtual void Lv2Setting() { Lv1Setting(); }
        protected virtual void Lv3Setting() { Lv2Setting(); }
        protected virtual void Lv4Setting() { Lv3Setting(); }
        protected virtual void Lv5Setting() { Lv4Setting(); }
        protected virtual void Lv6Setting() { Lv5Setting(); }
        protected virtual void Lv7Setting() { Lv6Setting(); }
        protected virtual void Lv8Setting() { Lv7Setting(); }
        protected virtual void Lv9Setting() { Lv8Setting(); }
        #endregion
    }
}
