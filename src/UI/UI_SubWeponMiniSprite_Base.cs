/*
 * Base for small icons that follow a selected sub-weapon: Start caches the Image and then calls
 * StartProc, and Update calls UpdateProc every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    /// <summary>
    /// お守り/召喚獣の楽屋表示用継承スクリプト
    /// </summary>
    public class UI_SubWeponMiniSprite_Base : MonoBehaviour
    {
        /// <summary>
        /// Derived classes index this list by enum value, so its order must match that enum.
        /// </summary>
        [SerializeField,Tooltip("スプライトリスト")]
        protected List<Sprite> lstSprite = new List<Sprite>();
        protected Image imgMyImg;
        // Use this for initialization
        void Start()
        {
            imgMyImg = GetComponent<Image>();
            StartProc();
        }

        // Update is called once per frame
        void Update()
        {
            UpdateProc();
        }
        protected virtual void StartProc()
        {

        }

        protected virtual void UpdateProc()
        {

        }
    }
}
