using UnityEngine;
using UnityEngine.UI;
using Assets.script.Shop;
namespace Assets.script.UI
{
    /// <summary>
    /// お金更新
    /// </summary>
    public class UI_ShopMoney : MonoBehaviour
    {
        /// <summary>
        /// Redrawn every frame, so any change to ShopCommon.ShopMoney shows at once.
        /// </summary>
        private Text txtMoney;
        // Use this for initialization
        void Start()
        {
            txtMoney = transform.GetComponent<Text>();
        }

        // Update is called once per frame
        void Update()
        {
            txtMoney.text = ShopCommon.ShopMoney.ToString();
        }
    }
}
