/*
 * Shows the shared defeated-enemy count in this object's Text, refreshed from
 * Common.EnemyDestoroyCount every frame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    public class UI_DestoryEnemy : MonoBehaviour
    {
        private Text txtDestoryEnemy;	                         /// <summary> 文字 </summary>

        //----------------------
        // 初期化
        //----------------------
        private void Start()
        {
            // The Text must be on the same object.
            txtDestoryEnemy = gameObject.GetComponent<Text>();
        }

        //----------------------
        // 更新
        //----------------------
        private void Update()
        {
            txtDestoryEnemy.text = Common.EnemyDestoroyCount.ToString();
        }
    }
}
