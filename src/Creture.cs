using UnityEngine;

/// <summary>
/// コンポーネント
/// キャラクター用
/// </summary>
public class Creture : MonoBehaviour
{
    #region 変数
    /// <summary>
    /// ----キャラクター設定------
    /// </summary>
    [Header("----キャラクター設定------")]
    /// <summary>
    /// 現HP
    /// </summary>
    [SerializeField, Tooltip("現HP")]
    private int intNowHp;

    /// <summary>
    /// 最大HP
    /// </summary>
    [SerializeField, Tooltip("最大HP")]
    private int intMaxhp = 1;

    /// <summary>
    /// 死亡判定
    /// true:死亡
    /// </summary>
    private bool isDefauted;

    /// <summary>
    /// 無敵時間
    /// </summary>
    [SerializeField, Tooltip("無敵時間")]
    private int intImoTime = 10;

    /// <summary>
    /// 無敵判定
    /// true:無敵
    /// </summary>
    [SerializeField]
    private bool isImotal;

    /// <summary>
    /// 元無敵時間保持
    /// </summary>
    protected int intImotalOriginal;

    /// <summary>
    /// 無敵時間カウント開始保持用
    /// </summary>
    private Coroutine corImoTime;
    #endregion

    #region 特殊関数
    /// <summary>
    /// 初期化処理
    /// </summary>
    private void Start()
    {
        // HP starts full, and any current HP set in the inspector is overwritten.
        intNowHp = intMaxhp;
        // Holds the inspector value before any change through ImoTime.
        intImotalOriginal = intImoTime;
        StartProc();
    }
    #endregion

    #region 標準メソッド
    /// <summary>
    /// 初期処理
    /// </summary>
    protected virtual void StartProc()
    {
        Application.targetFrameRate = 60;//ターゲットフレームレート設定
    }

    /// <summary>
    /// 再セット
    /// </summary>
    protected void NewHpSet(int intNewHp)
    {
        // Sets both current and maximum HP, so the character is refilled to the new maximum.
        intNowHp = intMaxhp = intNewHp;
    }

    /// <summary>
    /// HP減算
    /// </summary>
    /// <param name="_intPoint">減算値</param>
    protected void HpGain(int _intPoint)
    {
        // Damage is ignored while an invulnerability countdown is running.
        if (corImoTime == null/*無敵時間でない*/)
        {


            // Only one hit lands per window, and that hit starts the next window.
            if (!isImotal)
            {
                intNowHp -= _intPoint;
                isImotal = true;
                corImoTime = StartCoroutine(ImotalProc());
            }

            // HP is clamped at zero and the death flag is set; nothing in this method clears it.
            if (intNowHp <= 0)
            {
                intNowHp = 0; //0以下は０
                isDefauted = true;//死亡
            }


        }
    }

    /// <summary>
    /// 無敵時間処理
    /// のけぞり用
    /// </summary>
    protected void ImoprocTyukei()
    {
        // Starts the same window without damage, for knockback.
        if (!isImotal)
        {
            isImotal = true;
            corImoTime = StartCoroutine(ImotalProc());
        }
        return;
    }

    /// <summary>
    /// キャラを拘束する
    /// </summary>
    protected void Catch()
    {
    }

 
    /// <summary>
    /// 無敵時間処理
    /// 
    /// </summary>
    /// <returns>Null</returns>
    private System.Collections.IEnumerator ImotalProc()
    {
        // Counts frames, not seconds: 10 frames at the 60 fps target is about 0.17 s.
        for (int i = 0; i < intImoTime; i++)
            yield return null;
        isImotal = false;
        corImoTime = null;
    }
    #endregion

    #region ゲッター
    /// <summary>
    /// 現在のHP取得
    /// </summary>
    public int NowHp { get { return intNowHp; } set { intNowHp = value; } }

    /// <summary>
    /// 現在の最大HP取得
    /// </summary>
    public int MaxHp { get { return intMaxhp; } set { intMaxhp = value; } }

    /// <summary>
    /// 現在の生死確認がほしい時にお待ち下さい
    /// true:死亡
    /// </summary>
    public bool Defauted { get { return isDefauted; } set { isDefauted = value; } }

    /// <summary>
    /// 現在の無敵状態がほしい時にお待ちください
    /// true:無敵状態
    /// </summary>
    public bool Imotal { get { return isImotal; } set { isImotal = value; } }

    /// <summary>
    /// 強制リセット用
    /// 無敵停止1
    /// </summary>
    protected void ResetData()
    {

        // Stopping the coroutine and clearing the handle lets HpGain accept damage again at once.
        if (corImoTime != null)
        {
            StopCoroutine(corImoTime);
            corImoTime = null;
        }
        isImotal = false;  //強制解除
    }

    /// <summary>
    /// 無敵時間変更用
    /// </summary>
    protected int ImoTime { get {  return intImoTime; } set { intImoTime = value; } }
    #endregion
}
