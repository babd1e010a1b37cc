using UnityEngine;

namespace Assets.script.Gallery
{
    /// <summary>
    /// ギャラリー画面の親
    /// </summary>
    public class UI_Gallery_Parent : MonoBehaviour
    {
        /// <summary>ギャラリーの前にいたシーン名</summary>
        public static string gBeforeSceneName = "";
    }
}
