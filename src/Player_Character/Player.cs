/*
 * Drives the player character each frame while the game state is GO. It reads pad or mouse input
 * to pick the wait or move animation and the facing, moves the transform on the x–z plane within
 * collision limits, and aims a direction arrow. It also fires the equipped amulet or summon when
 * that circular gauge's cooldown has ended. Trigger contacts with enemies and enemy shots deal
 * damage after the defence buff, lower HP, show a popup and start a timed invulnerability guarded
 * by isDamegeEffect; when HP runs out, the fall animation counts frames and then either opens the
 * revive scene, undone by RevivalSet, or runs the game-over sequence. intAnimCount and
 * intPlayIndex are shared by the wait, move and fall animations, and BeforeAnimePtn resets them
 * whenever the pattern changes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.script.Input_Control;
using Assets.script.character_base;
using Assets.script.CameraCtrl;
using Assets.script.UI;
using Assets.script.Jem;
using Assets.script.Samon;
using Assets.script.Aiming;
using Assets.script.Shop;

namespace Assets.script.Player_Character {
    public class Player : CharacterAnimetion {
        [SerializeField, Tooltip("初期移動速度")]
        float fMoveSpeed = 2f;
        [SerializeField, Tooltip("衣装パターン")]
        CLOTH_PATERN enmClothPaten = CLOTH_PATERN.NORMAL;
        [HeaderAttribute("---召喚獣のアタッチ---")]
        [SerializeField, Tooltip("ゴブリン")]
        GameObject[] objGob = new GameObject[3];

        /// <summary>
        /// Set through BuffImotal; while true, OnTriggerStayProc skips all damage.
        /// </summary>
        bool isBuffImotal = false;

        /// <summary>
        /// Wall transforms fetched from the main camera's CameraChaice in StartProc; PlayerMove
        /// compares the player position against them.
        /// </summary>
        Transform tranLeftWall;
        Transform tranRightWall;
        Transform tranUpWall;
        Transform tranDownWall;
        [SerializeField, Tooltip("向き矢印")]
        Transform tranDirArrow;

        [SerializeField, Tooltip("移動制限")]
        PlayerLimitChk insLimitChk;

        [SerializeField, Tooltip("蘇生シーン")]
        GameObject objReviveScene;

        CameraChaice insCameraChaise;

        /// <summary>
        /// MAX differs from WAIT, MOVE and DEFAUTED, the patterns this class assigns, so the first
        /// BeforeAnimePtn call sees a change and resets the animation counters.
        /// </summary>
        ANIMETION_PATERN oldAnimePatern = ANIMETION_PATERN.MAX;

        AudioSource insMusic;
        [SerializeField, Tooltip("ダメージ")]
        AudioClip adcDmgSe;

        /// <summary>
        /// Extra margin subtracted from the up wall's limit in PlayerMove, so the upper bound sits
        /// 6.5 units further in than the wall's edge.
        /// </summary>
        const float UP_LIMIT_OFFSET = 6.5f;

        const string PLAYER_WAIT_ANIME_NAME = "プレイヤー正面_ドット";
        const string PLAYER_MOVE_ANIME_NAME = "プレイヤー正面_ドット";
        const string PLAYER_DEFAUTED_ANIME_NAME = "プレイヤーダウン_ドット";

        /// <summary>
        /// The values are offsets added to the frame index when reading the wait and move sprite
        /// lists (0, 2, 4); the defeated sprite list uses the separate 0 to 2 indexes below
        /// instead.
        /// </summary>
        private enum CLOTH_PATERN {
            NORMAL = 0,
            AB = 2,
            DRESS = 4,
        }

        /// <summary>
        /// Indexes into DefautedSprite, one per costume, chosen in DefautedAnime; NORMAL_INDEX is
        /// also the first frame index of the wait and move loops.
        /// </summary>
        const int NORMAL_INDEX = 0;
        const int AB_INDEX = 1;
        const int DRESS_INDEX = 2;

        /// <summary>
        /// Max HP after the shop HP bonus and base setup, recorded in StartProc; AddMaxHpChk
        /// recomputes from it so level bonuses don't stack.
        /// </summary>
        int intStartMaxHp;

        /// <summary>
        /// Move speed with the shop bonus applied; MoveSpeedLvChange derives the buffed speed from
        /// this value rather than from fMoveSpeed, so repeated level changes don't compound.
        /// </summary>
        public float fStartMoveSpeed = 0;

        /// <summary>
        /// Speed-up level seen on the last MoveSpeedLvChange call; it starts at 0, so speed is
        /// recomputed only once the level differs from 0.
        /// </summary>
        int oldMoveLv;
        [HeaderAttribute("---アミュレット・召喚---")]
        [SerializeField,Tooltip("アミュレットゲージ")]
        UI_CircleGauge insAmuretGage;
        [SerializeField, Tooltip("召喚ゲージ")]
        UI_CircleGauge insSamonGage;
        /// <summary>
        /// Frame counter and current frame index shared by the wait, move and fall animations.
        /// </summary>
        int intAnimCount = 0;
        int intPlayIndex = 0;
        [SerializeField, Tooltip("オーガ")]
        GameObject objOrgg;
        [SerializeField, Tooltip("触手")]
        GameObject objTentacle;
        [SerializeField, Tooltip("ドラゴン")]
        GameObject objDragon;
        [HeaderAttribute("---アミュレットのアタッチ---")]
        [SerializeField, Tooltip("回復アミュレット")]
        GameObject objRecovery;
        [SerializeField, Tooltip("炎アミュレット")]
        GameObject objFireStom;
        [SerializeField, Tooltip("氷アミュレット")]
        GameObject objIceStom;
        [SerializeField, Tooltip("UI_Aimingから角度を設定")]
        UI_AimingMove insUiAiming;


        /// <summary>
        /// True during the post-hit and post-revive invulnerability coroutines; OnTriggerStayProc
        /// ignores contacts while it is set.
        /// </summary>
        bool isDamegeEffect = false;

        Rigidbody insRigBody;

        /// <summary>
        /// Last aiming angle in degrees; PadDirection keeps the previous value when neither stick
        /// is moved.
        /// </summary>
        float fRetAngle;

        /// <summary>
        /// Cancel fires the amulet; Confirm fires the summon only once ProgressSamonStage is
        /// non-zero.
        /// </summary>
        void AmuretSamonInput() {
            //アミュレットの入力
            if (PadKeyInput.CancelButtonPush()) {
                AmuretSelect();
            }

            if (PadKeyInput.ConfirmButtonPush()&&Common.ProgressSamonStage!=0) {
                SamonSelect();
            }
        }

        /// <summary>
        /// Activates the object for the equipped amulet; fire and ice also receive the arrow's y
        /// angle as their direction. The gauge skill call at the end sits outside the cooldown
        /// check and is reached on every call.
        /// </summary>
        void AmuretSelect() {
            //入力
            if (insAmuretGage.GetCoolDownEndFlg) {
                switch (Common.EquipAmuret) {
                    case Common.SELECT_AMURET.CURE:
                    //回復
                    objRecovery.SetActive(true);
                    objRecovery.transform.GetComponent<JemRecovery>().SetRecovery();
                    break;
                    //炎 
                    case Common.SELECT_AMURET.FIRE:
                    objFireStom.SetActive(true);
                    objFireStom.transform.GetComponent<JemAttack>().SetAtt(getDirection.y);
                    break;
                    //氷
                    case Common.SELECT_AMURET.ICE:
                    objIceStom.SetActive(true);
                    objIceStom.transform.GetComponent<JemAttack>().SetAtt(getDirection.y);
                    break;
                    default:
                    break;
                }
                
            }

            //アミュレットゲージ使用
            insAmuretGage.UseCircleGageSkill();
        }
        /// <summary>
        /// Follows the same pattern as AmuretSelect for the equipped summon; only the goblins get
        /// the arrow angle and sprite flip, while the others start from the player position alone.
        /// </summary>
        void SamonSelect() {
            if (insSamonGage.GetCoolDownEndFlg) {
                //ゴブリンだけ3体出るから指定の座標をずらしている
                switch (Common.EquipSamon) {
                    case Common.SELECT_SAMON.GOBLIN:
                    objGob[0].SetActive(true);
                    objGob[1].SetActive(true);
                    objGob[2].SetActive(true);
                    // The offsets +90, +75 and +105 fan the three goblins 15 degrees to either
                    // side of the centre one; with y at 0 they head off at 90, 75 and 105.
                    objGob[0].transform.GetComponent<Samon.SamonGobline>().SetGobline(this.transform.position, sprRend.flipX, getDirection.y + 90f);
                    objGob[1].transform.GetComponent<Samon.SamonGobline>().SetGobline(this.transform.position, sprRend.flipX, getDirection.y + 75f);
                    objGob[2].transform.GetComponent<Samon.SamonGobline>().SetGobline(this.transform.position, sprRend.flipX, getDirection.y + 105f);
                    break;
                    case Common.SELECT_SAMON.OGRE:
                    //オーガ
                    objOrgg.SetActive(true);
                    objOrgg.transform.GetComponent<SamonOrg>().SetOrg(this.transform.position);
                    break;
                    case Common.SELECT_SAMON.TENTACLE:
                    //触手 
                    objTentacle.SetActive(true);
                    objTentacle.transform.GetComponent<SamonTentacle>().SetTentacle(this.transform.position);
                    break;
                    case Common.SELECT_SAMON.DRAGON:
                    //ドラゴン
                    objDragon.SetActive(true);
                    objDragon.transform.GetComponent<SamonDragon>().SetDragon(this.transform.position);
                    break;
                    default:
                    break;
                }

            }

            //召喚ゲージ使用
            insSamonGage.UseCircleGageSkill();
        }

        /// <summary>
        /// Setting GAME_OVER stops this class's UpdateProc, which only runs in GO. After one frame
        /// the loop waits until the game-over UI deactivates itself, then fades out for
        /// UI_FADE_OUT_TIME before loading a scene.
        /// </summary>
        IEnumerator DefautedSceneChange() {
            Common.g_GameState = Common.GAME_STATE.GAME_OVER;
            GameObject objGameOver = Common.UI_GameOverMake();

            yield return null;
            while (objGameOver.activeSelf) {
                yield return null;
            }

            Common.UI_FadeOutMake();
            yield return Common.WaitTimeStateNonStop(Common.UI_FADE_OUT_TIME);

            // On Stage4 with the boss gauge object still present, the defeat loads ButEnding; any
            // other defeat goes to InterMission.
            if (SceneManager.GetActiveScene().name == "Stage4" && GameObject.Find("UI_BossGage") != null) {
                SceneManager.LoadScene("ButEnding");
            } else {
                SceneManager.LoadScene("InterMission");
            }
        }


        /// <summary>
        /// ダメージ時の座標処理
        /// </summary>
        /// <param name="tran"></param>
        protected override void HitEffectSet(Transform tran) {
            base.HitEffectSet(tran);

            objDamegeEffect.transform.position = tran.position;

            // z comes from the first child so the effect draws 0.2 in front of it, while y is
            // lifted 3.5 above the hit transform.
            float z = this.transform.GetChild(0).transform.position.z;
            //ダメージ演出設定
            //あたった時にオブジェクトを持ってきて、Activeして親にする。
            //こうすることで複数のダメージがあたった演出が出せる。
            objDamegeEffect.transform.position = new Vector3(tran.transform.position.x,
                                                tran.transform.position.y + 3.5f,
                                                z - 0.2f
                                                );
            objDamegeEffect.transform.localScale = new Vector3(5f, 5f, 5f);
            objDamegeEffect.SetActive(true);
        }


        /// <summary>
        /// Chooses the defeated sprite for the current costume on the first counted frame and
        /// counts frames. At DEFAUTED_END it shows the revive scene if revive items remain, or else
        /// starts the game-over sequence; the check is an equality, so that branch runs once per
        /// fall.
        /// </summary>
        void DefautedAnime() {
            //今装備している衣装パターンに合わせてアニメーションの処理を変える。
            // Checked before the count goes up, so the first frame of the fall picks the costume.
            if (intAnimCount==(int)Common.TIME.ANIME_START) {
                switch (enmClothPaten) {
                    case CLOTH_PATERN.NORMAL:
                    intPlayIndex = NORMAL_INDEX;
                    break;
                    case CLOTH_PATERN.AB:
                    intPlayIndex = AB_INDEX;
                    break;
                    case CLOTH_PATERN.DRESS:
                    intPlayIndex = DRESS_INDEX;
                    break;
                    default:
                    break;
                }

            }
            intAnimCount++;
            //死んだときに行われる処理。
            if (intAnimCount==(int)Common.TIME.DEFAUTED_END) {
                //蘇生アイテムがあるなら蘇生アイテムを使わせる。
                if (Common.intRezarecCount != 0) {
                    objReviveScene.SetActive(true);
                } else {
                    //死んだときに行われる処理。
                    StartCoroutine(DefautedSceneChange());
                }
                
            }
                        
            //スプライトを倒れたときのものに設定
            sprNowSprite = insCharaSprite.DefautedSprite[intPlayIndex];
        }



        /// <summary>
        /// プレイヤーの移動制限
        /// </summary>
        void OnCollisionStay(Collision collision)
        {
            // Pushes the player out along the first contact normal at half the move speed; with
            // speed 2 and a 0.02 s step, it moves 0.02 units on each physics step while the
            // contact lasts.
            if (collision.gameObject.tag == "Obstacles" && collision.contactCount > 0)
            {
                
                Vector3 vecPush = collision.contacts[0].normal * (fMoveSpeed / 2) * Time.deltaTime;

                this.transform.position += vecPush;

            }
        }

        void OnCollisionExit(Collision collision)
        {

            if(collision.gameObject.tag == "Obstacles")
            {
                insRigBody.isKinematic = true;
                insRigBody.isKinematic = false;
            }
        }

        //死んだ時の演出
        IEnumerator DefautedEffect() {
            // Tints red for PLAYER_DEFATEd_EFFCT_TIME, then back to white; isDamegeEffect is
            // untouched because the DEFAUTED player state already blocks further hits.
            sprRend.color = Color.red;
            yield return Common.WaitTime((int)Common.TIME.PLAYER_DEFATEd_EFFCT_TIME);
            sprRend.color = Color.white;
        }

        /// <summary>
        /// Runs up to its first yield as soon as StartCoroutine is called, so isDamegeEffect is set
        /// before the next trigger callback. The phases are a red flash with the hit effect, then
        /// ghost alpha, then solid again, then a last invulnerable wait before hits count again.
        /// </summary>
        IEnumerator DamegeEffect() {
            isDamegeEffect = true;
            insAudioMake.PlaySe(adcDmgSe);
            objDamegeEffect.SetActive(true);
            HitEffectSet(this.transform);
            sprRend.color = Color.red;

            yield return Common.WaitTime((int)Common.TIME.PLAYER_IMOTAL_TIME_EFFECT_TIME);
            objDamegeEffect.SetActive(false);
            sprRend.color = Color.white;
            sprRend.color = new Color(1, 1, 1, Common.ALPHA.GHOST);
            yield return Common.WaitTime((int)Common.TIME.PLAYER_IMOTAL_TIME_WAIT_TIME);
            sprRend.color = new Color(1, 1, 1, Common.ALPHA.TANGIBLE);

            yield return Common.WaitTime((int)Common.TIME.PLAYER_IMOTAL_TIME_POST);

            isDamegeEffect = false;
        }

        /// <summary>
        /// 当たり判定　衝突中
        /// </summary>
        void OnTriggerStay(Collider other) {
            // OnTriggerStay fires on every physics step while overlapping, so the flags checked in
            // OnTriggerStayProc are what limit damage to one hit per invulnerability window.
            OnTriggerStayProc(other);
        }

        public void OnTriggerStayProc(Collider other) {

            //無敵じゃないときに当たり判定を行う。
            if (Common.gPlayerState == Common.OBJ_STATE.NORMAL &&
                isDamegeEffect == false && isBuffImotal == false) {
                // Stays 0 for tags not listed below; DamegeProc then receives 0 and the popup
                // shows 0.
                int intDamege = 0;

                //当たったのが敵だったら
                if (other.tag == "Enemy") {
                    //プレイヤーにダメージを受けます。
                    intDamege = PlayerDamegeSum(other.transform.GetComponent<Enemy_Character.Enemy>().GetAttackPoint);
                }
                else if (other.tag == "FireAttack")//当たったのが炎だったら
                {
                    // Fire shots deal half damage while the ice amulet is equipped, and ice shots
                    // deal half with the fire amulet. Integer division rounds down, so 7 becomes 3
                    // before the defence buff is subtracted.
                    Debug.Log("炎当たった！");
                    //プレイヤーにダメージを受けます。
                    intDamege = PlayerDamegeSum(Common.EquipAmuret == Common.SELECT_AMURET.ICE ? other.transform.GetComponent<Enemy_Character.EnemyShoot>().GetDmgPoint / 2 :other.transform.GetComponent<Enemy_Character.EnemyShoot>().GetDmgPoint);
                    // The shot is reset only after its damage point has been read above.
                    other.transform.GetComponent<Enemy_Character.EnemyShoot>().ResetShot();
                } else if (other.tag == "IceAttack") {//ダメージを受ける
                    intDamege = PlayerDamegeSum(Common.EquipAmuret == Common.SELECT_AMURET.FIRE ? other.transform.GetComponent<Enemy_Character.EnemyShoot>().GetDmgPoint / 2 : other.transform.GetComponent<Enemy_Character.EnemyShoot>().GetDmgPoint);
                    other.transform.GetComponent<Enemy_Character.EnemyShoot>().ResetShot();
                }

                DamegeProc(intDamege);

                //ダメージがいくら受けたか文章を出すやつを出します。
                GameObject objDamegePopUpCreate = Instantiate(preDamege);
                objDamegePopUpCreate.SetActive(true);
                objDamegePopUpCreate.transform.SetParent(tranParentCanvas);
                objDamegePopUpCreate.transform.GetComponent<UI_DamegePopUp>().SetPopUpOut(intDamege, Color.white,this.transform);

                // Defauted is read after DamegeProc has applied the damage, so the hit that
                // empties HP plays the red defeat tint instead of the invulnerability sequence.
                if (Defauted == false) {
                    StartCoroutine(DamegeEffect());
                } else {
                    StartCoroutine(DefautedEffect());
                }
            }
        }

        /// <summary>
        /// Subtracts the defence buff value from the raw damage and clamps the result at 0; 10
        /// against a buff of 3 gives 7, and 2 against 5 gives 0.
        /// </summary>
        int PlayerDamegeSum(int intPoint) {
            int intRet = intPoint - PasiveBuffAdd.BuffDefUp(Common.intBoostDefPoint);
            if (intRet <= 0) {
                intRet = 0;
            }
            return intRet;
        }

        void CostumeChange() {
            // Switches to the AB costume at or below a quarter of max HP: 25 of 100 switches, 26
            // does not. The float casts keep integer division from turning the ratio into 0.
            // Nothing in this class switches back to NORMAL.
            if ((float)NowHp / (float)MaxHp <= 0.25f) {
                enmClothPaten = CLOTH_PATERN.AB;
            }

        }

        void MoveSpeedLvChange() {
            // Compares the speed-up buff level with the last seen level and recomputes the speed
            // only on a change.
            int intLv = ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.PLAYER_SPEED_UP];
            
            if (oldMoveLv != intLv) {
                fMoveSpeed = PasiveBuffAdd.BuffPlayerSpeedUp(fStartMoveSpeed);
            
                oldMoveLv = intLv;
            }
        }

        void DirectionCtrl() {
            if (insUiAiming.getImgEnable == false) {
                PadDirection();
            } else {
                MouseDirection();
            }
        }

        void PadDirection() {
            // Atan2(y, x) gives the stick angle in radians, converted to degrees below: right on
            // the move stick is 0 and up is 90. The right stick's vertical axis is negated before
            // the conversion.
            float fRadDir = Mathf.Atan2(PadKeyInput.MoveInputVertical(), PadKeyInput.MoveInputHorizontal());
            float fRadDirR = Mathf.Atan2(-PadKeyInput.RightStickVertical(), PadKeyInput.RightStickHorizontal());

            float fAngleDir = fRadDir * (180 / Mathf.PI);
            float fAngleDirR = fRadDirR * (180 / Mathf.PI);




            if (PadKeyInput.MoveInputVertical() != 0 ||
                PadKeyInput.MoveInputHorizontal() != 0) {
                fRetAngle = fAngleDir;
            }

            //右スティックの角度を分解します。
            if (PadKeyInput.RightStickVertical() != 0 ||
                PadKeyInput.RightStickHorizontal() != 0) {
                // Assigned after the move stick, so the right stick wins when both are moved.
                fRetAngle = fAngleDirR;
            }

            //向き矢印のオブジェクトを回転させます。
            tranDirArrow.rotation = Quaternion.Euler((float)Common.PLAYER_ROT.X,
                                                     (float)Common.PLAYER_ROT.Y,
                                                     fRetAngle
                                                     );
        }

        /// <summary>
        /// Uses the angle from the player's screen position to the mouse; a mouse straight above
        /// the player gives dx 0, dy above 0 and 90 degrees.
        /// </summary>
        void MouseDirection() {
            //マウスの座標（スクリーン座標）
            var mousePos = Input.mousePosition;

            //プレイヤーの座標（ワールド座標）
            var playerPos = Camera.main.WorldToScreenPoint(this.transform.position);

            //差を求める
            float dx = mousePos.x - playerPos.x;
            float dy = mousePos.y - playerPos.y;

            float rad = Mathf.Atan2(dy, dx);

            float angle = rad * (180 / Mathf.PI);

            fRetAngle = angle;
            //向き矢印のオブジェクトを回転させます。
            tranDirArrow.rotation = Quaternion.Euler((float)Common.PLAYER_ROT.X,
                                                     (float)Common.PLAYER_ROT.Y,
                                                     fRetAngle
                                                     );
        }



        /// <summary>
        /// Runs before AnimeFlgSet in UpdateProc, so a pattern change made there is detected, and
        /// its counters reset, on the next frame.
        /// </summary>
        void BeforeAnimePtn() {
            if (oldAnimePatern != enmAnimPattern) {

                intAnimCount = (int)Common.TIME.ANIME_START;
                intPlayIndex = NORMAL_INDEX;

                oldAnimePatern = enmAnimPattern;
            }
        }

        /// <summary>
        /// ATTACK and DAMEGE do nothing here, leaving sprNowSprite as it was last set.
        /// </summary>
        void AnimePattern() {

            switch (enmAnimPattern) {
                case ANIMETION_PATERN.WAIT:
                    WaitAnimetion();
                    break;
                case ANIMETION_PATERN.MOVE:
                    MoveAnimetion();
                    break;
                case ANIMETION_PATERN.DEFAUTED:
                    DefautedAnime();
                    break;
                case ANIMETION_PATERN.ATTACK:
                    break;
                case ANIMETION_PATERN.DAMEGE:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Moves on the x–z plane, with horizontal input driving x and vertical input driving z,
        /// both scaled by fMoveSpeed and deltaTime; input 1 at speed 2 over 0.016 s moves 0.032.
        /// </summary>
        void PlayerMove(float fXmove, float fYmove) {
            Vector3 posNow = this.transform.position;

            bool isMoveHorizontal = true;
            bool isMoveVertical = true;


            if (Common.gPlayerMoveHorizontal == Common.DIRECTION.LEFT &&
                tranLeftWall.position.x + tranLeftWall.localScale.x < posNow.x) {
                isMoveHorizontal = true;
            }
            if (Common.gPlayerMoveHorizontal == Common.DIRECTION.RIGHT &&
                tranRightWall.position.x - tranRightWall.localScale.x > posNow.x) {
                isMoveHorizontal = true;
            }
            if (Common.gPlayerMoveVertical == Common.DIRECTION.DOWN &&
                tranDownWall.position.z + tranDownWall.localScale.z < posNow.z) {
                isMoveVertical = true;
            }
            if (Common.gPlayerMoveVertical == Common.DIRECTION.UP &&
                tranUpWall.position.z - tranUpWall.localScale.z - UP_LIMIT_OFFSET > posNow.z) {
                isMoveVertical = true;
            }

            //移動制限
            if (insLimitChk.ColisionInfo_Left && fXmove < 0) {
                fXmove = 0;
            }
            if (insLimitChk.ColisionInfo_Right && fXmove > 0) {
                fXmove = 0;
            }
            if (insLimitChk.ColisionInfo_Down && fYmove < 0) {
                fYmove = 0;
            }
            if (insLimitChk.ColisionInfo_Up && fYmove > 0) {
                fYmove = 0;
            }

            if (isMoveHorizontal) {
                posNow.x += fXmove * fMoveSpeed * Time.deltaTime;
            }
            if (isMoveVertical) {
                posNow.z += fYmove * fMoveSpeed * Time.deltaTime;
            }

            this.transform.position = posNow;
        }


        /// <summary>
        /// Publishes the input direction to the shared Common move flags only while in MOVE and
        /// clears them otherwise; it relies on AnimeFlgSet having set the pattern earlier in the
        /// same frame.
        /// </summary>
        void EncountEnemyCtrol() {
            if (enmAnimPattern == ANIMETION_PATERN.MOVE) {
                float fYmove = PadKeyInput.MoveInputVertical();
                float fXmove = PadKeyInput.MoveInputHorizontal();




                //軸の回転で向きを決めます
                if (fYmove > 0) {
                    Common.gPlayerMoveVertical = Common.DIRECTION.UP;
                } else if (fYmove < 0) {
                    Common.gPlayerMoveVertical = Common.DIRECTION.DOWN;
                } else {
                    Common.gPlayerMoveVertical = Common.DIRECTION.NONE;
                }

                if (fXmove > 0) {
                    Common.gPlayerMoveHorizontal = Common.DIRECTION.RIGHT;
                } else if (fXmove < 0) {
                    Common.gPlayerMoveHorizontal = Common.DIRECTION.LEFT;
                } else {
                    Common.gPlayerMoveHorizontal = Common.DIRECTION.NONE;
                }

                PlayerMove(fXmove, fYmove);
            } else {
                Common.gPlayerMoveHorizontal = Common.DIRECTION.NONE;
                Common.gPlayerMoveVertical = Common.DIRECTION.NONE;

            }

        }


        /// <summary>
        /// Sets WAIT or MOVE from the move input unless the player is defeated; a defeated player
        /// keeps the DEFAUTED pattern set by DamegeProc.
        /// </summary>
        void AnimeFlgSet() {
            float fXmove = 0;

            //オブジェクト通常でスプライトの向きを醜変更します。
            if (Defauted == false) {
                float fYmove = PadKeyInput.MoveInputVertical();
                fXmove = PadKeyInput.MoveInputHorizontal();

                //もし上下左右に移動してないならば
                if (fYmove == 0 && fXmove == 0) {
                    //待機状態に
                    enmAnimPattern = ANIMETION_PATERN.WAIT;
                } else {
                    //それ以外だったら、移動状態
                    enmAnimPattern = ANIMETION_PATERN.MOVE;

                    //左右に移動していたら、出でくるスプライトの左右を変える。
                    if (fXmove < 0) {
                        // With zero horizontal input, flipX is left alone and the last facing is
                        // kept.
                        sprRend.flipX = true;
                    } else if (fXmove > 0) {
                        sprRend.flipX = false;
                    }
                }
            }
        }

        /// <summary>
        /// ダメージ処理
        /// </summary>
        /// <param name="intDamegePoint"></param>
        public override void DamegeProc(int intDamegePoint) {

            //ダメージを与えると同時に入る処理。
            Damege(intDamegePoint);

            //HPが少なかったら、衣装を変える。
            CostumeChange();

            //死んでいるなら、
            if (Defauted == true) {
                //アニメーションを変える
                enmAnimPattern = ANIMETION_PATERN.DEFAUTED;
                //状態を死んだ状態に変える
                Common.gPlayerState = Common.OBJ_STATE.DEFAUTED;
                //アニメーションをカウント 0に
                intAnimCount = (int)Common.TIME.ANIME_START;
            }

        }

        /// <summary>
        /// Counts frames and advances the frame index every MOVE_CHANGE_NOW frames, wrapping at the
        /// sprite count minus 4; the costume value is then added as an offset. With 6 move sprites
        /// the index runs 0 to 1, so NORMAL reads 0–1, AB 2–3 and DRESS 4–5.
        /// </summary>
        protected override void MoveAnimetion() {
            //スプライトのインデックスを両立移動スプライトに設定
            base.MoveAnimetion();

            intAnimCount++;//アニメーションの時間を足す。

            if (intAnimCount % ((int)Common.TIME.MOVE_CHANGE_NOW) == 0) {
                intPlayIndex++;//アニメーションのインデックスを足す。
            }
            //移動スプライト
            if (intPlayIndex >= insCharaSprite.MoveSprite.Count - (int)CLOTH_PATERN.DRESS) {
                intPlayIndex = NORMAL_INDEX;
                intAnimCount = (int)Common.TIME.ANIME_START;
            }
            //そしてそのスプライトの中の今準備されている衣装のものを設定します。
            sprNowSprite = insCharaSprite.MoveSprite[intPlayIndex + (int)enmClothPaten];
        }
        /// <summary>
        /// Uses the same frame stepping as MoveAnimetion over WaitSprits, advancing every
        /// WAIT_CHANGE_NOW frames.
        /// </summary>
        protected override void WaitAnimetion() {
            //スプライトのインデックスを待機のスプライトに設定
            base.WaitAnimetion();

            intAnimCount++;//アニメーションの時間を足す。

            if (intAnimCount % ((int)Common.TIME.WAIT_CHANGE_NOW) == 0) {
                intPlayIndex++;//アニメーションのインデックスを足す。
            }
            //待機スプライト
            if (intPlayIndex >= insCharaSprite.WaitSprits.Count - (int)CLOTH_PATERN.DRESS) {
                intPlayIndex = NORMAL_INDEX;
                intAnimCount = (int)Common.TIME.ANIME_START;
            }
            //そしてそのスプライトの中の今準備されている衣装のものを設定します。
            sprNowSprite = insCharaSprite.WaitSprits[intPlayIndex + (int)enmClothPaten];
        }

        /// <summary>
        /// Runs only in the GO state. Order matters here. Speed is updated first, and the pattern
        /// change is checked before AnimeFlgSet picks this frame's pattern. Movement then reads
        /// that pattern, and aiming runs before amulet and summon input so those use the current
        /// arrow angle.
        /// </summary>
        protected override void UpdateProc() {
            if (Common.g_GameState == Common.GAME_STATE.GO) {
                //スプライトを再ロード
                base.UpdateProc();
                MoveSpeedLvChange();
                BeforeAnimePtn();
                AnimeFlgSet();
                EncountEnemyCtrol();
                AnimePattern();
                DirectionCtrl();
                AmuretSamonInput();
            }
        }
        /// <summary>
        /// The shop HP bonus is added before base.StartProc and NowHp is filled to it;
        /// intStartMaxHp is taken afterwards as the baseline for AddMaxHpChk. Both move-speed
        /// fields get the shop multiplier, so 2 with a 1.5 bonus gives 3. Owning the costume item
        /// starts the player in DRESS.
        /// </summary>
        protected override void StartProc() {
            MaxHp += ShopCommon.ShopBuff_HP;
            NowHp = MaxHp;
            //最大ＨＰの決定
            base.StartProc();

            intStartMaxHp = MaxHp;

            insCharaSprite.LoadSprite_SprWait("sprite\\Player\\" + PLAYER_WAIT_ANIME_NAME);
            insCharaSprite.LoadSprite_SprMove("sprite\\Player\\" + PLAYER_MOVE_ANIME_NAME);
            insCharaSprite.LoadSprite_SprDefauted("sprite\\Player\\" + PLAYER_DEFAUTED_ANIME_NAME);
            // The main camera must carry a CameraChaice component when the player starts, since
            // the four wall transforms are read from it.
            insCameraChaise = Camera.main.GetComponent<CameraChaice>();
            tranLeftWall = insCameraChaise.GetWallInfo(CameraChaice.GENERATOR_INFO.LEFT).transform;
            tranRightWall = insCameraChaise.GetWallInfo(CameraChaice.GENERATOR_INFO.RIGHT).transform;
            tranUpWall = insCameraChaise.GetWallInfo(CameraChaice.GENERATOR_INFO.UP).transform;
            tranDownWall = insCameraChaise.GetWallInfo(CameraChaice.GENERATOR_INFO.DOWN).transform;

            fStartMoveSpeed = fMoveSpeed * ShopCommon.ShopBuff_MoveSpeed;
            fMoveSpeed *= ShopCommon.ShopBuff_MoveSpeed;

            if (ShopCommon.ShopDetail[(int)Database.SHOP_ITEM_ID.COSTUME] == 1) {
                enmClothPaten = CLOTH_PATERN.DRESS;
            }
            insRigBody = GetComponent<Rigidbody>();
        }



        protected override void OnEnableProc() {
            base.OnEnableProc();
            // Marks this character as the player each time it is enabled, after the base setup.
            enmCharId = Common.CHARACTER_ID.PLAYER;

        }
        /// <summary>
        /// These public entry points fire the summon or amulet without the button checks in
        /// AmuretSamonInput; the gauge cooldown checks still apply.
        /// </summary>
        public void SamonGo() {
            SamonSelect();
        }
        public void AmyuretGo() {
            AmuretSelect();
        }

        /// <summary>
        /// 蘇生状態にする
        /// </summary>
        public void RevivalSet() {

            //蘇生するぞ
            Common.intRezarecCount--;

            //いまのＨＰを最大ＨＰの半分にする
            NowHp = MaxHp / 2;
            //待機状態に変更
            enmAnimPattern = ANIMETION_PATERN.WAIT;
            //プレイヤーの状態を戻す
            Common.gPlayerState = Common.OBJ_STATE.NORMAL;

            // Starts the revive invulnerability before Defauted is cleared; its first step sets
            // isDamegeEffect at once. NowHp above is half of MaxHp rounded down, so 7 gives 3.
            StartCoroutine(ReviveImotalDoc());

            //アニメーションを変える。
            intAnimCount = (int)Common.TIME.ANIME_START;
            //生き返ったぞ
            Defauted = false;
        }

        /// <summary>
        /// Outside switch for full damage immunity, read by OnTriggerStayProc alongside
        /// isDamegeEffect.
        /// </summary>
        public bool BuffImotal {
            get {
                return isBuffImotal;
            }
            set {
                isBuffImotal = value;
            }
        }

        /// <summary>
        /// Euler angles of the direction arrow as set by PadDirection or MouseDirection; the amulet
        /// and summon code reads its y component.
        /// </summary>
        public Vector3 getDirection {
            get {
                return tranDirArrow.rotation.eulerAngles;
            }
        }

        /// <summary>
        /// Works like DamegeEffect without the red flash: ghost alpha for PLAYER_REVIVE_WAIT_TIME,
        /// then solid for PLAYER_REVIVE_END_TIME, with hits ignored throughout.
        /// </summary>
        IEnumerator ReviveImotalDoc() {
            //演出開始
            isDamegeEffect = true;
            //ゴーストにスプライトの色を変える
            sprRend.color = new Color(1, 1, 1, Common.ALPHA.GHOST);
            //蘇生無敵時間を待ちます
            yield return Common.WaitTime((int)Common.TIME.PLAYER_REVIVE_WAIT_TIME);
            //体の色を浮き彫りにさせて、
            sprRend.color = new Color(1, 1, 1, Common.ALPHA.TANGIBLE);
            //蘇生中後の無敵時間を待ちます
            yield return Common.WaitTime((int)Common.TIME.PLAYER_REVIVE_END_TIME);
            //演出を終了
            isDamegeEffect = false;
        }

        /// <summary>
        /// From the threshold level upward, max HP becomes start HP (which holds the shop HP bonus)
        /// + INIT + RATE × level - 1. NowHp is not changed.
        /// </summary>
        public void AddMaxHpChk() {
            // Below MIN_LV.MAX nothing changes and MaxHp keeps its value. Because the formula
            // starts from intStartMaxHp instead of MaxHp, calling it again at the same level gives
            // the same result.
            if (ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.PLAYER_LIFE_UP] >= (int)ItemLv.MIN_LV.MAX) {
                MaxHp =intStartMaxHp+ (int)Common.HP_ADD_INFO.INIT + (int)Common.HP_ADD_INFO.RATE * ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.PLAYER_LIFE_UP] - 1;
            }
        }

        /// <summary>
        /// Enables the generator component that matches the weapon ID; no case disables another, so
        /// each equipped weapon stays active alongside earlier ones. An ID without a case does
        /// nothing.
        /// </summary>
        public void WeponEquipEnable(ItemLv.WEPON_ID enmWeponInfo) {
            switch (enmWeponInfo) {
                case ItemLv.WEPON_ID.SICKLE:
                    GetComponent<PlayerInfightAttackCreater>().enabled = true;
                break;
                case ItemLv.WEPON_ID.BURET:
                    GetComponent<PlayerNormalShootGenerator>().enabled = true;
                break;
                case ItemLv.WEPON_ID.WIPS:
                    GetComponent<PlayerRotWeponGenerator>().enabled = true;
                break;
                case ItemLv.WEPON_ID.HOMING:
                    GetComponent<PlayerHomingGenerator>().enabled = true;
                break;
                case ItemLv.WEPON_ID.BOOMERAN:
                    GetComponent<PlayerBoomeranGenerator>().enabled = true;
                break;
                case ItemLv.WEPON_ID.OCTOR:
                    GetComponent<PlayerOctorShootGenerator>().enabled = true;
                break;
                case ItemLv.WEPON_ID.METEO:
                    GetComponent<PlayerMeteoGenerator>().enabled = true;
                break;
                case ItemLv.WEPON_ID.LASER:
                    GetComponent<PlayerLaserGenerator>().enabled = true;
                break;
                case ItemLv.WEPON_ID.FIRE:
                    GetComponent<PlayerFireBootsGenerator>().enabled = true;
                break;
                case ItemLv.WEPON_ID.BOMBER:
                    GetComponent<PlayerBombGenerator>().enabled = true;
                break;
                case ItemLv.WEPON_ID.REFLECT:
                    GetComponent<PlayerReflectGenerator>().enabled = true;
                break;
                case ItemLv.WEPON_ID.THANDER:
                    GetComponent<PlayerThanderGeneretor>().enabled = true;
                break;
                default:
                break;
            }
        }
    }
}
