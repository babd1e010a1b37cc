/*
 * Shakes a standing portrait sideways whenever the player's HP drops. Update compares the HP of
 * the object named "Player" with the value from the previous frame and restarts the shake
 * coroutine on each drop. GetDamegeShake reports whether the shake is in its moving phase.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Assets.script.UI
{
    /// <summary>
    /// 立ち絵ダメージアニメーション
    /// </summary>
    public class UI_StandIrastDamegeAnimetion : MonoBehaviour
    {
        // Player移動クラス
        private Creture insCre;
        // ダメージ揺らし
        private Coroutine corAnimeShake;
        // 初期揺らし位置
        private Vector3 vec3OriginalPos;
        // ダメージ揺らし中
        private bool isDamegeShake = false;
        // 前回プレイヤーHP
        private int intOldHp = -1;
        // ダメージ揺らし配列
        private float[] fShakeTbl = new float[]
        {
            -3.0f,3.0f,3.0f,-3.0f,
            -2.0f,2.0f,2.0f,-2.0f,
            -1.0f,1.0f,1.0f,-1.0f
        };


        // Use this for initialization
        void Start()
        {

            // Needs a scene object named exactly Player, with a Creture component, when Start
            // runs.
            insCre = GameObject.Find("Player").transform.GetComponent<Creture>();
            vec3OriginalPos = transform.localPosition;

        }

        // Update is called once per frame
        void Update()
        {
            // intOldHp starts at -1, so for any HP of -1 or more the first frame only records the
            // value and does not shake.
            if(intOldHp != insCre.NowHp)
            {
                // Only a decrease shakes; a rise just updates the stored value.
                if (intOldHp > insCre.NowHp)
                {
                    if (corAnimeShake != null)
                    {
                        StopCoroutine(corAnimeShake);
                        corAnimeShake = null;
                    }

                    // 揺れるよ
                    corAnimeShake = StartCoroutine(DamegeShake());
                }
                intOldHp = insCre.NowHp;
            }
        }

        /// <summary>
        /// ダメージ揺らさぶり
        /// </summary>
        /// <returns></returns>
        IEnumerator DamegeShake()
        {
            // Restores x and z from the start position but keeps the current y, so a shake cut off
            // midway leaves no sideways offset.
            transform.localPosition = new Vector3(vec3OriginalPos.x, transform.localPosition.y, vec3OriginalPos.z);
            int index = 0;
            isDamegeShake = false;
            // 1フレーム進める
            yield return null;
            // The moving phase begins one frame after the reset.
            isDamegeShake = true;

            for(index = 0;index < fShakeTbl.Length; index++)
            {
                Vector3 wrkPos = transform.localPosition;
                // Offsets add up on the current x, so relative to the origin the positions over 12
                // frames are -3, 0, +3, 0, then -2, 0, +2, 0, then -1, 0, +1, 0.
                wrkPos.x += fShakeTbl[index];
                transform.localPosition = wrkPos;
                yield return null;
            }

            // Snaps x back to the start, then clears the flag and the handle.
            transform.localPosition = new Vector3(vec3OriginalPos.x, transform.localPosition.y, vec3OriginalPos.z);
            isDamegeShake = false;
            corAnimeShake = null;
        }

        public bool GetDamegeShake
        {
            get
            {
                return isDamegeShake;
            }
        }

    }
}
