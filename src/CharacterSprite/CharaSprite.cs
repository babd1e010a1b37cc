/*
 * Holds a character's three sprite lists. Each loader appends every Sprite found under a Resources
 * path to one list, and ResetSprits empties all three. The list references never change, so
 * loading again without a reset makes the list longer instead of replacing it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.script.CharacterSprite
{
    /// <summary>
    /// キャラクターのスプライト一式（待機・移動・倒れ）
    /// スプライトシートをResourcesから読み込んで持つ
    /// </summary>
    public class CharaSprite
    {
        #region スプライトリスト
        /// <summary>
        /// 待機スプライト
        /// </summary>
        public List<Sprite> WaitSprits { get; } = new List<Sprite>();

        /// <summary>
        /// 移動スプライト
        /// </summary>
        public List<Sprite> MoveSprite { get; } = new List<Sprite>();

        /// <summary>
        /// 倒れスプライト
        /// </summary>
        public List<Sprite> DefautedSprite { get; } = new List<Sprite>();
        #endregion

        #region 読み込み
        /// <summary>
        /// 待機スプライトシートの読み込み（後ろに追加）
        /// </summary>
        /// <param name="strPath">Resourcesからのパス</param>
        public void LoadSprite_SprWait(string strPath)
        {
            // Resources.LoadAll returns an empty array when nothing is found at the path, so a
            // wrong path adds no frames instead of failing.
            WaitSprits.AddRange(Resources.LoadAll<Sprite>(strPath));
        }

        /// <summary>
        /// 移動スプライトシートの読み込み（後ろに追加）
        /// </summary>
        /// <param name="strPath">Resourcesからのパス</param>
        public void LoadSprite_SprMove(string strPath)
        {
            // The frames go after any already in the list, so two calls build one longer list.
            MoveSprite.AddRange(Resources.LoadAll<Sprite>(strPath));
        }

        /// <summary>
        /// 倒れスプライトシートの読み込み（後ろに追加）
        /// </summary>
        /// <param name="strPath">Resourcesからのパス</param>
        public void LoadSprite_SprDefauted(string strPath)
        {
            DefautedSprite.AddRange(Resources.LoadAll<Sprite>(strPath));
        }

        /// <summary>
        /// 読み込んだスプライトをすべて外す（プールから再登場する時）
        /// </summary>
        public void ResetSprits()
        {
            // Clearing keeps the same list instances, so anything holding these property values
            // sees them empty.
            WaitSprits.Clear();
            MoveSprite.Clear();
            DefautedSprite.Clear();
        }
        #endregion
    }
}
