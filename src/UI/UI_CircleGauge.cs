/*
 * Runs a circular cooldown gauge for the equipped sub weapon or summon. Start reads the parent's
 * RectTransform and AudioSource, keeps the parent's starting scale and turns the base delay into a
 * cooldown reduced by a shop buff. UseCircleGageSkill is called from outside. When the cooldown
 * has ended it fills the gauge and plays the effect sound; otherwise it plays the buzzer. In both
 * cases it restarts a short grow-and-shrink pulse of the parent. Update drains the fill over the
 * cooldown time and raises isCoolDownEnd when the fill reaches zero, which GetCoolDownEndFlg
 * reports.
 */
using Assets.script.Shop;
using Assets.script.SubWeponInfo;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.script.UI
{
    public class UI_CircleGauge : MonoBehaviour
    {
        [SerializeField] private Image gaugeImage;       /// <summary> ゲージイメージ </summary>
        /// <summary>
        /// NONE matches neither branch in Start, so only AMURET and SAMON get a cooldown time
        /// computed there.
        /// </summary>
        private enum ATTRI_TYPE         // 取得種別
        {
            NONE,
            AMURET,     /// <summary> サブ武器 </summary>
            SAMON,      /// <summary> 呼び出し </summary>
        }
        [SerializeField]
        [Tooltip("取得種別")]
        private ATTRI_TYPE enmAttri;
        private AudioSource insAudioSource;                 /// <summary> 音再生クラス </summary>
        [SerializeField]
        [Tooltip("発動音")]
        private AudioClip adcEffectiveSe;                   /// <summary> 再生音 </summary>
        /// <summary>
        /// Loaded in Start and played when the skill is used before the cooldown has ended.
        /// </summary>
        private AudioClip adcBuzzerSe;
        /// <summary>
        /// Handle of the running pulse; UseCircleGageSkill stops it before starting a new one, and
        /// ZoomStart clears it when it finishes.
        /// </summary>
        private Coroutine corZoom;                         /// <summary> 拡大コルーチン </summary>
        /// <summary>
        /// Starts true, so the first use after Start is accepted.
        /// </summary>
        private bool isCoolDownEnd = true;                  /// <summary> クールダウン終了か </summary>
        /// <summary>
        /// Seconds the gauge takes to drain from full to empty.
        /// </summary>
        private float fCooldownTime;                        /// <summary> クールダウン </summary>
        /// <summary>
        /// Parent scale captured in Start; every pulse starts from it and returns to it, so rapid
        /// uses never stack the growth.
        /// </summary>
        private Vector3 vec3InitScale;                      /// <summary> 初期サイズ </summary>
        private RectTransform rectParent;                   /// <summary> 親オブジェクト </summary>

        //----------------------
        // 初期化
        //----------------------
        private void Start()
        {
            // The gauge object must be a child, because both the scaled RectTransform and the
            // AudioSource come from its parent.
            rectParent = gameObject.transform.parent.GetComponent<RectTransform>();
            vec3InitScale = rectParent.localScale;
            insAudioSource = gameObject.transform.parent.GetComponent<AudioSource>();
            adcBuzzerSe = Common.BuzzerSeLoad();
            // サブ武器クールダウン計算
            if (enmAttri == ATTRI_TYPE.AMURET)
            {
                // The cooldown is Delay × (1 − buff): a Delay of 10 with a buff of 0.2 gives 10 −
                // 2 = 8 seconds.
                fCooldownTime = SubWeponEffective.GetJemEffective[(int)Common.EquipAmuret].Delay -
                    SubWeponEffective.GetJemEffective[(int)Common.EquipAmuret].Delay * ShopCommon.ShopBuff_AmyuretDelay;
            }
            // サブ召喚クールダウン計算
            else if (enmAttri == ATTRI_TYPE.SAMON)
            {
                fCooldownTime = SubWeponEffective.GetSamonEffective[(int)Common.EquipSamon].Delay -
                    SubWeponEffective.GetSamonEffective[(int)Common.EquipSamon].Delay * ShopCommon.ShopBuff_Samon_Delay;
            }
            // Starts empty, which matches isCoolDownEnd starting true.
            gaugeImage.fillAmount = 0;
        }

        //----------------------
        // 更新
        //----------------------
        private void Update()
        {
            // クールダウン中ならクールダウン処理をする
            if (!isCoolDownEnd)
            {
                // クールダウン時間に合わせてゲージを減らす
                gaugeImage.fillAmount -= (1 / fCooldownTime) * Time.deltaTime;
                // ゲージが空になったらフラグをtrueに変える
                if (gaugeImage.fillAmount <= 0)
                {
                    // With an 8 second cooldown the fill drops by deltaTime/8 each frame, so about
                    // 480 frames at 60 fps take it from 1 to 0 and end the cooldown here.
                    isCoolDownEnd = true;
                }
            }
        }
        
        //------------------------
        // クールダウン確認ゲッター
        //------------------------
        public bool GetCoolDownEndFlg { get {return isCoolDownEnd;} }

        //-------------------------
        // サークルゲージ使用時呼び出し
        //------------------------
        public void UseCircleGageSkill()
        { 
            // クールダウン確認をする
            if (isCoolDownEnd)
            {
                // クールダウン中にする
                gaugeImage.fillAmount = 1;
                // Clearing the flag makes Update start draining on the next frame and sends
                // further uses to the buzzer branch until the gauge is empty.
                isCoolDownEnd = false;
                // Stopping first cuts off any sound still playing on the parent's AudioSource
                // before the new one starts.
                insAudioSource.Stop();
                // 新しいSeを鳴らす
                insAudioSource.PlayOneShot(adcEffectiveSe);
            }
            else
            {
                insAudioSource.Stop();
                insAudioSource.PlayOneShot(adcBuzzerSe);
            }
            // 拡大作動中なら拡大を止める
            if (corZoom != null)
            {
                // Stopping the old pulse keeps two coroutines from writing the parent scale at the
                // same time.
                StopCoroutine(corZoom);
                corZoom = null;
            }
            // The pulse runs on both an accepted use and a refused one.
            corZoom = StartCoroutine(ZoomStart());
        }
        private IEnumerator ZoomStart()
        {
            // Snapping back to the starting scale first means an interrupted pulse restarts from
            // the same size.
            rectParent.localScale = vec3InitScale;
            // Grows x and y by 0.15 and leaves z unchanged.
            Vector3 targetScale = new Vector3(vec3InitScale.x + 0.15f, vec3InitScale.y + 0.15f, vec3InitScale.z );
            Vector3 wrkScale;

            // 目標値になるまで
            while (true)
            {
                // 現時点の参照を取る
                wrkScale = rectParent.localScale;
                // Each frame covers 75% of the remaining gap. From x = 1.0 the gap of 0.15 shrinks
                // to 0.0375, 0.0094, 0.0023 and then 0.0006, so the loop ends on the fourth frame.
                wrkScale = Vector3.Lerp(wrkScale, targetScale, 0.75f);
                rectParent.localScale = wrkScale;

                // 参照取った値が目標値と-0.001f以上 +0.001f以内になったら
                if (wrkScale.x < targetScale.x + 0.001f && wrkScale.x > targetScale.x - 0.001f)
                {

                    // 目標値にセットして抜ける
                    rectParent.localScale = targetScale;

                    break;
                }
                yield return null;
            }

            // Holds the enlarged size for one frame before shrinking back.
            yield return null;
            targetScale = vec3InitScale;

            // 目標値になるまで
            while (true)
            {
                // 現時点の参照を取る
                wrkScale = rectParent.localScale;
                // Moving 75% of the remaining gap each frame, as the growth does.
                wrkScale = Vector3.Lerp(wrkScale, targetScale, 0.75f);
                rectParent.localScale = wrkScale;

                // 参照取った値が目標値と-0.001f以上 +0.001f以内になったら
                if (wrkScale.x < targetScale.x + 0.001f && wrkScale.x > targetScale.x - 0.001f)
                {

                    // 目標値にセットして抜ける
                    break;
                }
                yield return null;
            }
            // The shrink loop breaks without snapping, so the exact starting scale is set here.
            rectParent.localScale = targetScale;
            yield return null;
            // Cleared last, so UseCircleGageSkill sees that no pulse is running.
            corZoom = null;
        }
    }
}
