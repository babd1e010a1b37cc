/*
 * Lets a selected character move on the x/z plane but stay inside a circle. CharacterSelected
 * fetches the LineRenderer, takes the current x/z as the circle center, draws a ring of radius
 * fdm, starts a coroutine that eases the main camera toward the character, and sets isSelected.
 * While isSelected is true, Update applies axis input and then pulls the character back onto the
 * ring if it went past it. CharacterUnSelected clears the ring and stops the camera coroutine, so
 * CharacterSelected must have run first.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    [SerializeField, Tooltip("初期dm")]
    private float fdm = 6f;
    [SerializeField, Tooltip("移動速度")]
    private float fMoveSpeed = 100;
    private int intSegment = 100;
    private LineRenderer insLineRenderer;
    private Material matLine;
    /// <summary>
    /// Its y holds world z, since movement is on the x/z plane.
    /// </summary>
    private Vector2 vec2CircleCenter = Vector2.zero; // 円の中心
    private bool isSelected;

    // Update is called once per frame
    void Update()
    {
        if (isSelected)
        {
            // Clamping after moving keeps the position shown this frame inside the ring.
            MoveSet();
            distanceChk();
        }
    }
    private void MoveSet()
    {
        float fX = Input.GetAxis("Horizontal");//左右入力値
        float fZ = Input.GetAxis("Vertical");//上下入力値
        Vector3 wrk = this.transform.position;
        wrk.x += fX * fMoveSpeed * Time.deltaTime;
        wrk.z += fZ * fMoveSpeed * Time.deltaTime;
        this.transform.position = wrk;
    }

    private void LineRenderSet()
    {
        insLineRenderer = this.transform.GetComponent<LineRenderer>();
        insLineRenderer.useWorldSpace = true;
        insLineRenderer.loop = true;
        insLineRenderer.widthMultiplier = 0.05f;
        insLineRenderer.positionCount = intSegment;
        //マテリアル設定
        // Made on the first selection and kept for the next ones.
        if (matLine == null)
        {
            matLine = new Material(Shader.Find("Sprites/Default"));
        }
        insLineRenderer.material = matLine;
        //カラー設定
        insLineRenderer.startColor = Color.blue;
        insLineRenderer.endColor = Color.blue;
    }

    // ドローメソッド（ルーピング）
    private void DrawCircle()
    {
        // 1周分のステップ（360度を100で割った値）
        for (int wI = 0; wI < intSegment; wI++)
        {
            // ラジアンを計算
            float fRad = 2 * Mathf.PI * wI / intSegment;
            // 座標計算
            float x = vec2CircleCenter.x + fdm * Mathf.Cos(fRad);
            // Each of the intSegment points is wI/intSegment of a full turn; because loop is set,
            // the last point joins back to the first.
            float z = vec2CircleCenter.y + fdm * Mathf.Sin(fRad);
            // 指定したポイントにポジションを設定
            insLineRenderer.SetPosition(wI, new Vector3(x, 0.1f, z));
        }
    }
    //限界位置
    private void distanceChk()
    {
        Vector2 vec2Pos = new Vector2(transform.position.x, transform.position.z);
        //ダイアル値より大きければ
        if (Vector2.Distance(vec2Pos, vec2CircleCenter) > fdm)
        {
            // Example: center (0,0), fdm 6 and position (8,0) give direction (1,0) and a new
            // position of (6,0); height y is kept.
            Vector2 vec2PosWrk = (vec2Pos - vec2CircleCenter).normalized;
            Vector2 newPos = vec2CircleCenter + vec2PosWrk * fdm;
            transform.position = new Vector3(newPos.x, transform.position.y, newPos.y);
        }
    }

    /// <summary>
    /// 円の中心を置く場所設定
    /// </summary>
    private void SetCenter()
    {
        vec2CircleCenter = new Vector2(transform.position.x, transform.position.z);
    }

    public void CharacterSelected()
    {
        //Raya表示
        LineRenderSet();
        //円の中心設定
        SetCenter();
        //Raya表示
        DrawCircle();
        corCamera = StartCoroutine(enmCameraMove());
        isSelected = true;

    }

    public void CharacterUnSelected()
    {
        insLineRenderer.positionCount = 0;
        StopCoroutine(corCamera);
        corCamera = null;
        isSelected = false;
    }

    private Coroutine corCamera;
    private System.Collections.IEnumerator enmCameraMove()
    {
        Vector3 vec3CameraPos = Camera.main.transform.position;
        while(true)
        {
            // Each frame closes 2% of the remaining gap, so a gap of 10 becomes 9.8; the speed
            // therefore depends on frame rate, and camera y is never changed.
            vec3CameraPos.x = Mathf.Lerp(vec3CameraPos.x,transform.position.x,0.02f);
            vec3CameraPos.z = Mathf.Lerp(vec3CameraPos.z, transform.position.z, 0.02f);
            Camera.main.transform.position = vec3CameraPos;
            // The loop ends once both x and z are within 0.001 of the character; while the
            // character keeps moving, the camera keeps following.
            if(vec3CameraPos.x > transform.position.x - 0.001f && vec3CameraPos.x < transform.position.x + 0.001f
               && vec3CameraPos.z > transform.position.z - 0.001f && vec3CameraPos.z < transform.position.z + 0.001f)
            {
                break;
            }
            yield return null;
        }
    }


    /// <summary>
    /// 選択中かどうか確認
    /// </summary>
    public bool GetPlayerSelect { get {  return isSelected; } }

}
