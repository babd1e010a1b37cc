/*
 * Drives a boss HP gauge. BossGageInfoSet binds a boss object, copies its sprite and name into the
 * gauge and shows the gauge. From then on, Update divides the boss's current HP by its max HP each
 * frame and rewrites the slider and its fill colour only when that ratio has changed. Until
 * BossGageInfoSet is called, the bound boss is null and Update does nothing.
 */
using Assets.script.Enemy_Character;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    public class UI_BossGageSetting : MonoBehaviour
    {
        [SerializeField] [Tooltip("ボスゲージ親")]
        GameObject objGageParent;
        [SerializeField] [Tooltip("ボスイHPスライダー")]
        Slider objBossSlider;
        [SerializeField] [Tooltip("ボスグラ")]
        Image imgMyBoss;
        [SerializeField] [Tooltip("ボス名")]
        Text txtMyBossName;
        /// <summary>
        /// Set only by BossGageInfoSet; while it is null, BossGageUpDate skips all work.
        /// </summary>
        BossEnemy insMyBossEnemy;

        /// <summary>
        /// Last ratio written to the slider. It starts at 0, so the first nonzero reading after
        /// binding always updates the bar.
        /// </summary>
        float fOldHpParsent;

        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            BossGageUpDate();
        }

        private void BossGageUpDate()
        {
            //ボスインスタンスが生成されているなら
            if (insMyBossEnemy != null)
            {
                //HP割合を求める
                float fHpParsent = ((float)insMyBossEnemy.NowHp) / ((float)insMyBossEnemy.MaxHp);

                //以前のHPと変わっていたら処理
                if (fOldHpParsent != fHpParsent)
                {
                    //HP代入
                    objBossSlider.value = fHpParsent;


                    //HP値が一定の水準になったら色替え
                    //HP25%以下
                    if (objBossSlider.value < 0.25f)
                    {
                        // Colour bands: below 0.25 the fill is red, below 0.5 a muted red, and
                        // otherwise yellow. At exactly 1 (full HP) the existing fill colour is
                        // left unchanged.
                        objBossSlider.fillRect.transform.GetComponent<Image>().color = Color.red;
                    }
                    else if (objBossSlider.value < 0.5f)
                    {
                        objBossSlider.fillRect.transform.GetComponent<Image>().color = new Color(0.75f, 0.5f, 0.5f);
                    }
                    else if (objBossSlider.value != 1)
                    {
                        objBossSlider.fillRect.transform.GetComponent<Image>().color = Color.yellow;
                    }
                    fOldHpParsent = fHpParsent;
                }
            }
        }

        /// <summary>
        /// ボスのゲージを表示
        /// </summary>
        /// <param name="objBossEnemy">ボスの情報が入ったオブジェクト</param>
        /// <param name="strBossName">ボスの名前</param>
        public void BossGageInfoSet(GameObject objBossEnemy, string strBossName)
        {
            //ボスのインスタンスを取得
            insMyBossEnemy = objBossEnemy.transform.GetComponent<BossEnemy>();
            // The sprite comes from the SpriteRenderer on the boss's first child, so child 0 must
            // carry one.
            imgMyBoss.sprite = objBossEnemy.transform.GetChild(0).transform.GetComponent<SpriteRenderer>().sprite;
            //ネーム入力
            txtMyBossName.text = strBossName;

            // The gauge parent is shown only after the boss, sprite and name are set, so the first
            // visible frame already has its data.
            objGageParent.SetActive(true);
        }
    }
}
