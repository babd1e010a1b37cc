/*
 * A shot sprite built on SpriteCameraFoword. Leaving the camera view deactivates its parent and
 * lowers Common.BurretActiveCount, and each LateUpdate pass forces its z rotation to fRotZ, which
 * is set through SetRotZ.
 */
using Assets.script;
using Assets.script.CharacterSprite;
using UnityEngine;

/// <summary>
/// ショット用
/// </summary>
public class ShootSpriteCameraFoword : SpriteCameraFoword
{
    /// <summary>
    /// Ｚ軸回転度
    /// </summary>
    [SerializeField, Tooltip("Ｚ軸回転度")]
    private float fRotZ;

    /// <summary>
    /// 非表示時動作処理
    /// </summary>
    protected override void OnBecameInvisibleProc()
    {
        DelObj();
    }

    /// <summary>
    /// 表示時動作処理
    /// </summary>
    protected override void OnBecameVisibleProc()
    {
    }

    /// <summary>
    /// 削除時処理
    /// </summary>
    protected override void DelObj()
    {
        // Only an active parent is deactivated and counted, so repeated calls lower the count
        // once.
        if (transform.parent.gameObject.activeSelf)
        {
            transform.parent.gameObject.SetActive(false);
            Common.BurretActiveCount--;
        }
    }

    /// <summary>
    /// 後処理
    /// </summary>
    protected override void LateUpdateProc()
    {
        base.LateUpdateProc();
        // This runs after the base pass, so its x and y rotation stay and only z is replaced.
        Vector3 v3Wrk = transform.rotation.eulerAngles;
        transform.rotation = Quaternion.Euler(v3Wrk.x, v3Wrk.y, fRotZ);
    }

    /// <summary>
    /// Setter
    /// </summary>
    public float SetRotZ { set { fRotZ = value; } }
}
