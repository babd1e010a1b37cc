/*
 * Keeps thirteen fixed-size pools of player attack objects, one per prefab, each sized by a
 * constant from Common. Start instantiates every object up front as an inactive child of this
 * object, and afterwards each public method scans its pool for a free one. Nothing is added later,
 * so a fully active pool returns null until something deactivates an object. Lookups made before
 * Start has run find null lists and throw.
 */
using System.Collections.Generic;
using UnityEngine;
using static Assets.script.Common;

namespace Assets.script.AttackObj
{
    /// <summary>
    /// プレイヤー攻撃のプール（"ObjPool"にアタッチ）
    /// Start で全部作って非表示にしておき、各 Transfar は最初の非アクティブを返す（無ければ null）。
    /// 呼び出し側でアクティブにすること。
    /// </summary>
    public class AttackCreater : MonoBehaviour
    {
        #region エディタ上で設定するデータ
        /// <summary>
        /// Every prefab here has to be assigned before Start, since each one is instantiated for
        /// its pool.
        /// </summary>
        [SerializeField, Tooltip("通常弾プレファブ（BuretAtt）")]
        private GameObject preBurret;
        [SerializeField, Tooltip("八方向弾プレファブ（BuretAtt）")]
        private GameObject preOctHex;
        [SerializeField, Tooltip("隕石プレファブ（MeteoAtt）")]
        private GameObject preMeteo;
        [SerializeField, Tooltip("反射弾プレファブ（RefAtt）")]
        private GameObject preReflect;
        [SerializeField, Tooltip("回転砲撃プレファブ（WipsAtt）")]
        private GameObject preRotWepon;
        [SerializeField, Tooltip("雷プレファブ（ThanderAtt）")]
        private GameObject preThander;
        [SerializeField, Tooltip("バリアプレファブ（BariaAtt）")]
        private GameObject preBaria;
        [SerializeField, Tooltip("近接攻撃プレファブ（InfightAtt）")]
        private GameObject preInfight;
        [SerializeField, Tooltip("ホーミング弾プレファブ（HomingAtt）")]
        private GameObject preHoming;
        [SerializeField, Tooltip("ブーメランプレファブ（BoomeranAtt）")]
        private GameObject preBoomeran;
        [SerializeField, Tooltip("レーザープレファブ（LaserAtt）")]
        private GameObject preLaser;
        [SerializeField, Tooltip("炎の足跡プレファブ（FireRunAtt）")]
        private GameObject preFireRun;
        [SerializeField, Tooltip("爆弾プレファブ（BombAtt）")]
        private GameObject preBomb;
        #endregion

        #region プライベートメンバー
        /// <summary>
        /// There is one list per prefab, built once in Start and never resized.
        /// </summary>
        private List<GameObject> lstBurret, lstOctHex, lstMeteo, lstReflect, lstRotWepon, lstThander, lstBaria,
            lstInfight, lstHoming, lstBoomeran, lstLaser, lstFireRun, lstBomb;
        #endregion

        private void Start()
        {
            // A pool-size constant of 0 or less yields an empty pool, whose lookups always return
            // null.
            lstBurret = MakePool(preBurret, MAX_BURET_EFEECT);
            lstOctHex = MakePool(preOctHex, MAX_OCTOR_HEX_SHOT);
            lstMeteo = MakePool(preMeteo, MAX_METEO);
            lstReflect = MakePool(preReflect, MAX_REFLECT_OBJ);
            lstRotWepon = MakePool(preRotWepon, MAX_ROTWEPON_EFEECT);
            lstThander = MakePool(preThander, MAX_THANDER);
            lstBaria = MakePool(preBaria, MAX_BARIA);
            lstInfight = MakePool(preInfight, MAX_INFIGHT_EFEECT);
            lstHoming = MakePool(preHoming, MAX_HOMING_EFEECT);
            lstBoomeran = MakePool(preBoomeran, MAX_BOMERAN_EFEECT);
            lstLaser = MakePool(preLaser, MAX_LASER);
            lstFireRun = MakePool(preFireRun, MAX_FIRE_RUN);
            lstBomb = MakePool(preBomb, MAX_BOMB);
        }

        /// <summary>
        /// プレファブを指定数作ってこのオブジェクトの子にし、非表示にする
        /// </summary>
        private List<GameObject> MakePool(GameObject objPre, int intMax)
        {
            List<GameObject> lstPool = new List<GameObject>();
            for (int intCnt = 0; intCnt < intMax; intCnt++)
            {
                GameObject objWrk = Instantiate(objPre);
                objWrk.transform.SetParent(this.transform);
                // Names get the creation index, so a pool of 3 gives prefabname_0, prefabname_1
                // and prefabname_2.
                objWrk.name = objPre.name + "_" + intCnt.ToString();
                objWrk.SetActive(false);
                lstPool.Add(objWrk);
            }
            return lstPool;
        }

        /// <summary>
        /// 最初の非アクティブなオブジェクトを返す（無ければ null）
        /// </summary>
        private GameObject Transfar(List<GameObject> lstPool)
        {
            for (int intCnt = 0; intCnt < lstPool.Count; intCnt++)
            {
                // activeSelf checks the object's own flag, so a pooled object counts as free or
                // taken whether or not this parent is active. Taken objects at the front are
                // rechecked on every call, which makes each lookup linear in the pool size.
                if (lstPool[intCnt].activeSelf == false)
                {
                    return lstPool[intCnt];
                }
            }
            return null;
        }

        #region パブリックメソッド
        /// <summary>
        /// Returning an object does not mark it taken: the same object comes back on the next call
        /// until the caller activates it. Callers must also check for null.
        /// </summary>
        public GameObject BurretTransfar() { return Transfar(lstBurret); }
        public GameObject OctHexWeponTransfar() { return Transfar(lstOctHex); }
        public GameObject MeteoWeponTransfar() { return Transfar(lstMeteo); }
        public GameObject ReflectTransfar() { return Transfar(lstReflect); }
        public GameObject RotWeponTransfar() { return Transfar(lstRotWepon); }
        public GameObject ThanderTransfar() { return Transfar(lstThander); }
        public GameObject BariaTransfer() { return Transfar(lstBaria); }
        public GameObject InfightTransfar() { return Transfar(lstInfight); }
        public GameObject HomingTransfar() { return Transfar(lstHoming); }
        public GameObject BoomeranTransfar() { return Transfar(lstBoomeran); }
        public GameObject LaserTransfar() { return Transfar(lstLaser); }
        public GameObject FireRunTransfar() { return Transfar(lstFireRun); }
        public GameObject BombTransfar() { return Transfar(lstBomb); }
        #endregion
    }
}
