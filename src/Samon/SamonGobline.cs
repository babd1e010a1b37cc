/*
 * Runs a summon in a straight horizontal line along a given angle, at fMoveSpeed units per second,
 * while the game state is GO. Its sprite is flipped as requested, and its damage comes from the
 * GOBLIN entry of the summon table.
 */
using UnityEngine;

namespace Assets.script.Samon
{
    /// <summary>
    /// ゴブリン：指定の向きへ走り抜ける（タグ"SamonGobline"で触れたアイテムを引き寄せる）
    /// </summary>
    public class SamonGobline : SamonBase
    {
        [SerializeField, Tooltip("走る速さ")]
        private float fMoveSpeed = 10f;

        private Vector3 vec3Dir;

        public void SetGobline(Vector3 vec3Pos, bool isFlipX, float fAngle)
        {
            // The sprite must be on the first child, which must carry a SpriteRenderer.
            transform.GetChild(0).GetComponent<SpriteRenderer>().flipX = isFlipX;
            // An angle of 0 gives +z, and 90 gives +x.
            vec3Dir = Quaternion.Euler(0, fAngle, 0) * Vector3.forward;
            SetSamon(vec3Pos, Common.SELECT_SAMON.GOBLIN);
        }

        protected override void UpdateProc()
        {
            if (Common.g_GameState == Common.GAME_STATE.GO)
            {
                // Scaling by deltaTime keeps the speed in units per second whatever the frame
                // rate. Outside GO the summon stays still, but its life timer is separate.
                transform.position += vec3Dir * fMoveSpeed * Time.deltaTime;
            }
        }
    }
}
