using Assets.script.Shop;
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// 磁石レベル変動時のサイズ変化
    /// </summary>    
    public class PlayerMagnetSizeChange : MonoBehaviour
    {
        /// <summary>
        /// 決めてるマグネットレベル
        /// </summary>
        private int nowMagnetLv = 0;

        /// <summary>
        /// 前回反映したマグネットレベル
        /// </summary>
        private int oldLv = -1;

        /// <summary>
        /// 吸い込み範囲
        /// </summary>
        BoxCollider insCollider = null;

        /// <summary>
        /// 初期の吸い込み範囲
        /// </summary>
        Vector3 vec3InitSize;

        void Start()
        {
            insCollider = transform.GetComponent<BoxCollider>();
            vec3InitSize = insCollider.size;
        }

        // Update is called once per frame
        void Update()
        {
            //最新で磁石レベルを反映させてご
            nowMagnetLv = ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.MAGNET_ADD];

            // Runs only when the buff level changed since the last pass; oldLv starts at -1, so
            // the first frame always applies the current size.
            if(oldLv != nowMagnetLv)
            {
                Vector3 scl = vec3InitSize;

                // Only x and z are widened; y keeps its value. The widening always starts from the
                // initial size, so level changes do not compound.
                scl.x = PasiveBuffAdd.BuffItemGetFildUp(scl.x);
                scl.z = PasiveBuffAdd.BuffItemGetFildUp(scl.z);

                insCollider.size = scl;

                // Recorded after resizing so the same level is not applied twice.
                oldLv = nowMagnetLv;
            }
        }//Update.e
    }//Class.e
}//namespace.e
