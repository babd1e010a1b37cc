/*
 * Builds fixed pools of normal and large enemy objects once in Start and hands out inactive ones
 * on request. Start instantiates MAX_GENERATE_ENEMY (385) copies of one prefab and MAX_LARGE_ENEMY
 * (14) of another, parents each under this object, gives it a start position, deactivates it and
 * adds one to the shared Common.MakeCounts. EnemyTransfar and LargeEnemyTransfar scan their pool
 * for the first inactive object and return it still inactive, or null when none is free.
 */
using System.Collections.Generic;
using UnityEngine;
using static Assets.script.Common;

namespace Assets.EnemyGenerator
{
    public class EnemyCreater : MonoBehaviour
    {
        /// <summary>
        /// The lists are filled only in Start, so before Start runs both transfer methods find an
        /// empty list and return null.
        /// </summary>
        private List<GameObject> lstEnemyObj = new List<GameObject>();
        private List<GameObject> lstLargeEnemyObj = new List<GameObject>();
        [SerializeField, Tooltip("プレファブオブジェクト")]
        private GameObject objPreObj;
        [SerializeField, Tooltip("プレファブラージエネミー")]
        private GameObject objPreRargeObj;
        [SerializeField, Tooltip("プレファブボスエネミー")]
        private GameObject objPreBossObj;
        
        private static CHARACTER_ID enmMakeMainEnemy = CHARACTER_ID.MAX;
        private void Start()
        {
            int intCnt;
            for (intCnt = 0; intCnt < MAX_GENERATE_ENEMY; intCnt++)
            {
                lstEnemyObj.Add(Instantiate(objPreObj));
                lstEnemyObj[intCnt].transform.SetParent(this.transform);
                // Names carry the pool index; for example, the fourth normal enemy becomes
                // EnemyID_3.
                lstEnemyObj[intCnt].name = "EnemyID_" + intCnt.ToString();
                // Every pooled enemy gets the same start point: this object's x and z with y fixed
                // at 1.02. The prefab must have an Enemy component, or GetComponent returns null
                // here and the assignment throws.
                lstEnemyObj[intCnt].GetComponent<script.Enemy_Character.Enemy>().SetInitPos = new Vector3(this.transform.position.x, 1.02f, this.transform.position.z);
                lstEnemyObj[intCnt].SetActive(false);
                // MakeCounts is static in Common and is never reset here, so each EnemyCreater
                // that starts adds 399 to it (385 + 14).
                MakeCounts++;
            }
            for (intCnt = 0; intCnt < MAX_LARGE_ENEMY; intCnt++)
            {
                lstLargeEnemyObj.Add(Instantiate(objPreRargeObj));
                lstLargeEnemyObj[intCnt].transform.SetParent(this.transform);
                lstLargeEnemyObj[intCnt].name = "LargeID_" + intCnt.ToString();
                lstLargeEnemyObj[intCnt].GetComponent<script.Enemy_Character.LargeEnemy>().SetInitPos = new Vector3(this.transform.position.x, 1.02f, this.transform.position.z);
                lstLargeEnemyObj[intCnt].SetActive(false);
                MakeCounts++;
            }
        }
        private void Update()
        {
        }


        public GameObject EnemyTransfar()
        {
            GameObject objTransfar = null;
            // Normal enemies are handed out only while Common.EnemyActiveCount is at most 385;
            // this method only reads that count and never changes it.
            if (EnemyActiveCount <= MAX_GENERATE_ENEMY)
            {
                // The first inactive entry wins, so low indexes are reused first; if every entry
                // is active, objTransfar stays null.
                for (int intCnt = 0; intCnt < this.lstEnemyObj.Count; intCnt++)
                {
                    if (this.lstEnemyObj[intCnt].activeSelf == false)
                    {
                        objTransfar = this.lstEnemyObj[intCnt];
                        break;
                    }
                }
            }
            return objTransfar;
        }
        public GameObject LargeEnemyTransfar()
        {
            GameObject objTransfar = null;
            // Unlike EnemyTransfar there is no EnemyActiveCount check here; a large enemy is
            // returned whenever one has activeSelf false.
            for (int intCnt = 0; intCnt < this.lstLargeEnemyObj.Count; intCnt++)
            {
                if (this.lstLargeEnemyObj[intCnt].activeSelf == false)
                {
                    objTransfar = this.lstLargeEnemyObj[intCnt];
                    break;
                }
            }
            return objTransfar;
        }
        public GameObject SerchPoolObj(Vector3 vec3Target)
        {
            return null;
        }
    }
}
