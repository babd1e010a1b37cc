// The survivor stages "Stage1".."Stage5" (Stage4 the boss stage): the battle scene as its scene file holds it
// (InitLoad, the main camera with its walls, the spawn director and the stage's music, the floor, the player with its fourteen generators,
// amulets and summons, the pools, the canvas with the reticle, battle buttons, on-screen pad and boss gauge) and the prefabs
// the battle code loads or holds (enemies, shots, items, chest, damage effect and pop-up, attack objects, boss).
using System;
using System.Collections.Generic;
using System.Reflection;
using Assets.EnemyGenerator;
using Assets.script;
using Assets.script.Aiming;
using Assets.script.AttackObj;
using Assets.script.CameraCtrl;
using Assets.script.CharacterSprite;
using Assets.script.Enemy_Character;
using Assets.script.EnemyGenerator;
using Assets.script.Item_Character;
using Assets.script.Jem;
using Assets.script.Player_Character;
using Assets.script.Samon;
using Assets.script.UI;
using Assets.script.UI_ButtonControl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    public static partial class Game
    {
        /// <summary>The project's layers of the battle: the player's attacks and summons, and the arena walls.</summary>
        public const int LAYER_PLAYER_ATTACK = 9;
        /// <summary>
        /// The walls' layer; collisions between it and the player layer are switched off in
        /// RegisterStage.
        /// </summary>
        public const int LAYER_WALL = 10;
        /// <summary>Half the arena's side (world units), the walls stand there.</summary>
        public const float STAGE_HALF = 40f;
        /// <summary>Height of the characters above the ground.</summary>
        private const float CHARA_Y = 1f;

        /// <summary>The settings of one survivor stage (the spawn director's inspector values).</summary>
        private class StageSetting
        {
            /// <summary>
            /// Handed to the spawn director as a new list in this order. Stage3 has seven ids,
            /// Stage5 six, and the others eight.
            /// </summary>
            public Common.CHARACTER_ID[] tblEnemy;
            /// <summary>
            /// Written into the director's intBossEncountTime, from 10 to 15 across the stages.
            /// </summary>
            public int intLimitMinute;
            /// <summary>
            /// Passed unchanged to the director: 0 on Stage1, rising to 3 on Stage5.
            /// </summary>
            public int intUpGreadRate;
            /// <summary>
            /// Only Stage4 sets this. Only then does the director get the boss prefab, the boss
            /// gauge and the boss name.
            /// </summary>
            public bool isBoss;
        }

        /// <summary>
        /// Each key is both a registered scene name and the music path prefix, e.g.
        /// "Bgm\\Stage1_Intro".
        /// </summary>
        private static readonly Dictionary<string, StageSetting> dicStages = new Dictionary<string, StageSetting>
        {
            ["Stage1"] = new StageSetting { intLimitMinute = 10, intUpGreadRate = 0, tblEnemy = new[] {
                Common.CHARACTER_ID.ENEMY_SLIM, Common.CHARACTER_ID.ENEMY_RAT, Common.CHARACTER_ID.ENEMY_SOLDER, Common.CHARACTER_ID.ENEMY_SPIDER,
                Common.CHARACTER_ID.ENEMY_MARGE, Common.CHARACTER_ID.ENEMY_SNAKE, Common.CHARACTER_ID.ENEMY_PRIST, Common.CHARACTER_ID.ENEMY_KNIGHT } },
            ["Stage2"] = new StageSetting { intLimitMinute = 10, intUpGreadRate = 1, tblEnemy = new[] {
                Common.CHARACTER_ID.ENEMY_SOLDER, Common.CHARACTER_ID.ENEMY_SNAKE, Common.CHARACTER_ID.ENEMY_ASASIN, Common.CHARACTER_ID.ENEMY_MARGE,
                Common.CHARACTER_ID.ENEMY_PRIST, Common.CHARACTER_ID.ENEMY_ROGE, Common.CHARACTER_ID.ENEMY_SOWD_FIGHTER, Common.CHARACTER_ID.ENEMY_KNIGHT } },
            ["Stage3"] = new StageSetting { intLimitMinute = 12, intUpGreadRate = 1, tblEnemy = new[] {
                Common.CHARACTER_ID.ENEMY_ROGE, Common.CHARACTER_ID.ENEMY_ASASIN, Common.CHARACTER_ID.ENEMY_SOWD_FIGHTER, Common.CHARACTER_ID.ENEMY_SAGE,
                Common.CHARACTER_ID.ENEMY_AXE_WARRIER, Common.CHARACTER_ID.ENEMT_SPER_WARRIER, Common.CHARACTER_ID.ENEMY_PARADINE } },
            ["Stage4"] = new StageSetting { intLimitMinute = 10, intUpGreadRate = 2, isBoss = true, tblEnemy = new[] {
                Common.CHARACTER_ID.ENEMY_KNIGHT, Common.CHARACTER_ID.ENEMY_SOWD_FIGHTER, Common.CHARACTER_ID.ENEMT_SPER_WARRIER, Common.CHARACTER_ID.ENEMY_SAGE,
                Common.CHARACTER_ID.ENEMY_PARADINE, Common.CHARACTER_ID.ENEMY_MARGE_KNIGHT, Common.CHARACTER_ID.ENEMY_ROYAL_GARD, Common.CHARACTER_ID.ENEMY_GENERAL } },
            ["Stage5"] = new StageSetting { intLimitMinute = 15, intUpGreadRate = 3, tblEnemy = new[] {
                Common.CHARACTER_ID.ENEMY_PARADINE, Common.CHARACTER_ID.ENEMY_SAGE, Common.CHARACTER_ID.ENEMY_MARGE_KNIGHT, Common.CHARACTER_ID.ENEMY_AXE_WARRIER,
                Common.CHARACTER_ID.ENEMY_ROYAL_GARD, Common.CHARACTER_ID.ENEMY_GENERAL } },
        };

        /// <summary>Prefabs that only serialized fields hold (paths of the host's own).</summary>
        private const string PRE_POPUP = "UI\\UI_DamegePopUp";
        /// <summary>
        /// These paths are the keys registered with Engine.RegisterPrefab below and loaded back
        /// through Resources.Load, so both sides must use the same string.
        /// </summary>
        private const string PRE_ENEMY = "obj\\Enemy";
        private const string PRE_LARGE_ENEMY = "obj\\LargeEnemy";
        private const string PRE_BOSS = "obj\\BossEnemy";
        private const string PRE_TRESURE = "obj\\ItemTresureBox";
        /// <summary>
        /// The attack type's name is appended, e.g. "obj\\Attack_LaserAtt"; BuildStage's Att helper
        /// builds the same string.
        /// </summary>
        private const string PRE_ATTACK = "obj\\Attack_";

        /// <summary>
        /// Names the two layers, sets the collision rules, registers one builder per stage and one
        /// factory per prefab. The factories are lambdas, so a prefab another one loads (the pop-up
        /// inside the recovery item) is only fetched when that factory runs.
        /// </summary>
        static partial void RegisterStage()
        {
            // The project's layer collision matrix: the player's own attacks and summons, and the walls, don't
            // meet the player's body.
            LayerMask.Names[LAYER_PLAYER_ATTACK] = "PlayerAttack";
            LayerMask.Names[LAYER_WALL] = "Wall";
            // The player's own attacks, summons and walls pass through the player's body.
            Physics.IgnoreLayerCollision(LAYER_PLAYER, LAYER_PLAYER_ATTACK);
            Physics.IgnoreLayerCollision(LAYER_PLAYER, LAYER_WALL);
            foreach (string scene in dicStages.Keys)
            {
                // The setting is read into a local, and the foreach variable is fresh on each
                // pass, so each lambda keeps its own stage.
                StageSetting setting = dicStages[scene];
                // The builder is called for every load of the scene, so each load builds the whole
                // stage again.
                Engine.RegisterScene(scene, () => BuildStage(scene, setting));
            }
            Engine.RegisterPrefab(PRE_POPUP, () => StPopUp());
            Engine.RegisterPrefab("obj\\DamegeEffect", () =>
            {
                GameObject effect = Make("DamegeEffect", null, typeof(SpriteRenderer));
                effect.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("sprite\\Effect\\DamegeEffect");
                return effect;
            });
            Engine.RegisterPrefab("obj\\ShotFire_parent", () => StShot("ShotFire_parent", "FireAttack"));
            Engine.RegisterPrefab("obj\\ShotIce_parent", () => StShot("ShotIce_parent", "IceAttack"));
            Engine.RegisterPrefab("obj\\ItemCoin_0", () => StItem("ItemCoin_0", typeof(ItemCharacterCoin), 1));
            // The index is the name suffix: ItemExp_0 is worth 1, ItemExp_1 is worth 5 and
            // ItemExp_2 is worth 20.
            int[] tblExp = { 1, 5, 20 };
            for (int i = 0; i < tblExp.Length; i++)
            {
                // The for variable i is shared by every iteration. Without this copy, each lambda
                // would read i as 3 after the loop, and tblExp[3] would throw.
                int lv = i;
                Engine.RegisterPrefab("obj\\ItemExp_" + lv, () => StItem("ItemExp_" + lv, typeof(ItemCharacterExp), tblExp[lv]));
            }
            Engine.RegisterPrefab("obj\\ItemRecovery", () =>
            {
                GameObject item = StItem("ItemRecovery", typeof(ItemCharcterRecovery), 0);
                // The recovery item shows its amount through the damage pop-up prefab.
                Set(item.GetComponent<ItemCharcterRecovery>(), "preRecovery", Resources.Load<GameObject>(PRE_POPUP));
                return item;
            });
            Engine.RegisterPrefab(PRE_TRESURE, () =>
            {
                GameObject item = StItem("ItemTresureBox", typeof(ItemTresureBox), 100);
                // The treasure box is worth 100 and holds the window prefab it opens.
                Set(item.GetComponent<ItemTresureBox>(), "preLvUpObj", Resources.Load<GameObject>(PREFAB_TRESURE_WINDOW));
                return item;
            });
            Engine.RegisterPrefab(PRE_ENEMY, () => StEnemy("Enemy", typeof(Enemy), 1f));
            Engine.RegisterPrefab(PRE_LARGE_ENEMY, () =>
            {
                // A large enemy is 3 units wide and holds the treasure box as its drop.
                GameObject enemy = StEnemy("LargeEnemy", typeof(LargeEnemy), 3f);
                Set(enemy.GetComponent<LargeEnemy>(), "preTresure", Resources.Load<GameObject>(PRE_TRESURE));
                return enemy;
            });
            Engine.RegisterPrefab(PRE_BOSS, () =>
            {
                // The boss is 4 units wide, with 3000 HP and attack 20. Its shot pattern is
                // Enemy's non-public nested enum SHOOT_PATERN at underlying value 3, made with
                // Enum.ToObject.
                GameObject boss = StEnemy("BossEnemy", typeof(BossEnemy), 4f);
                var insBoss = boss.GetComponent<BossEnemy>();
                Set(insBoss, "intMaxhp", 3000);
                Set(insBoss, "intAttackPoint", 20);
                Set(insBoss, "enmShootPtn", Enum.ToObject(typeof(Enemy).GetNestedType("SHOOT_PATERN", BindingFlags.NonPublic), 3));
                Set(insBoss, "strBossSpritePath", "sprite\\Enemy\\Boss");
                return boss;
            });
            // The attack objects, with the width of their hit on the ground.
            var dicAttack = new Dictionary<Type, float> { [typeof(BuretAtt)] = 1f, [typeof(MeteoAtt)] = 3f, [typeof(RefAtt)] = 1.5f, [typeof(WipsAtt)] = 1.5f,
                [typeof(ThanderAtt)] = 3f, [typeof(BariaAtt)] = 4f, [typeof(InfightAtt)] = 4f, [typeof(HomingAtt)] = 1f, [typeof(BoomeranAtt)] = 1.5f,
                [typeof(LaserAtt)] = 1f, [typeof(FireRunAtt)] = 1.5f, [typeof(BombAtt)] = 1f };
            // The foreach variable is fresh on each pass, so each factory keeps its own type and
            // width. The width becomes the collider's x and z size in StAttack.
            foreach (var att in dicAttack) Engine.RegisterPrefab(PRE_ATTACK + att.Key.Name, () => StAttack(att.Key, att.Value));
        }

        /// <summary>One survivor stage.</summary>
        private static void BuildStage(string scene, StageSetting setting)
        {
            // InitLoad is made first, before any other object of the stage.
            Make("InitLoad", null, typeof(InitLoad));

            // The main camera follows the player; it holds the four walls and the spawn director around the view.
            Camera cam = MakeSceneCamera(20f);
            // The music paths come from the scene name, e.g. "Bgm\\Stage4_Intro" and
            // "Bgm\\Stage4_Loop".
            MakeStageSound(cam, "Bgm\\" + scene + "_Intro", "Bgm\\" + scene + "_Loop");
            var walls = new GameObject[4];
            string[] sides = { "Left", "Right", "Up", "Down" };
            // Left and right walls sit at x = ±40 and the up and down walls at z = ±40, all at
            // character height.
            Vector3[] pos = { new Vector3(-STAGE_HALF, CHARA_Y, 0f), new Vector3(STAGE_HALF, CHARA_Y, 0f), new Vector3(0f, CHARA_Y, STAGE_HALF), new Vector3(0f, CHARA_Y, -STAGE_HALF) };
            for (int i = 0; i < 4; i++)
            {
                walls[i] = Make("Wall_" + sides[i], null, typeof(BoxCollider));
                walls[i].tag = "PlayerLimit_" + sides[i];
                walls[i].layer = LAYER_WALL;
                walls[i].transform.position = pos[i];
                // Each wall is 2 thick, spanning 39 to 41 from the centre, and 82 long (40 * 2 +
                // 2), spanning -41 to 41, so the four walls close the corners. Left and right are
                // long along z, up and down along x.
                walls[i].transform.localScale = i < 2 ? new Vector3(2f, 10f, STAGE_HALF * 2f + 2f) : new Vector3(STAGE_HALF * 2f + 2f, 10f, 2f);
                // They are triggers, so they report overlaps rather than block. Each is tagged by
                // its side, e.g. "PlayerLimit_Left".
                walls[i].GetComponent<BoxCollider>().isTrigger = true;
            }
            // The walls are handed to CameraChaice in Left, Right, Up, Down order.
            Set(cam.gameObject.AddComponent<CameraChaice>(), "objWall", walls);
            // A scene event shakes it (CameraShakeOnce.Shake).
            cam.gameObject.AddComponent<CameraShakeOnce>();

            // The floor: a quad laid flat across the arena, its texture tiled once every 10 units.
            GameObject floor = Make("Floor", null, typeof(Renderer), typeof(FixedTileTexture));
            // A 90° turn about x lays the quad on the ground plane, and 80 by 80 covers the arena.
            floor.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
            floor.transform.localScale = new Vector3(STAGE_HALF * 2f, STAGE_HALF * 2f, 1f);
            // 8 equals 80 / 10. This value does not follow STAGE_HALF, so changing the arena size
            // needs it changed as well.
            floor.GetComponent<FixedTileTexture>().baseTiling = new Vector2(8f, 8f);

            // An empty object; nothing here holds it.
            Make("ItemPool", null);
            GameObject pool = Make("EnemysPool", null, typeof(EnemyCreater));
            var creater = pool.GetComponent<EnemyCreater>();
            // The creater holds both the normal and the large enemy prefab.
            Set(creater, "objPreObj", Resources.Load<GameObject>(PRE_ENEMY));
            Set(creater, "objPreRargeObj", Resources.Load<GameObject>(PRE_LARGE_ENEMY));

            GameObject objPool = Make("ObjPool", null, typeof(AttackCreater));
            var attack = objPool.GetComponent<AttackCreater>();
            // Recomputes RegisterStage's path from the type name. Both preBurret and preOctHex get
            // the BuretAtt prefab.
            GameObject Att(Type t) => Resources.Load<GameObject>(PRE_ATTACK + t.Name);
            Set(attack, "preBurret", Att(typeof(BuretAtt)));
            Set(attack, "preOctHex", Att(typeof(BuretAtt)));
            Set(attack, "preMeteo", Att(typeof(MeteoAtt)));
            Set(attack, "preReflect", Att(typeof(RefAtt)));
            Set(attack, "preRotWepon", Att(typeof(WipsAtt)));
            Set(attack, "preThander", Att(typeof(ThanderAtt)));
            Set(attack, "preBaria", Att(typeof(BariaAtt)));
            Set(attack, "preInfight", Att(typeof(InfightAtt)));
            Set(attack, "preHoming", Att(typeof(HomingAtt)));
            Set(attack, "preBoomeran", Att(typeof(BoomeranAtt)));
            Set(attack, "preLaser", Att(typeof(LaserAtt)));
            Set(attack, "preFireRun", Att(typeof(FireRunAtt)));
            Set(attack, "preBomb", Att(typeof(BombAtt)));

            // The canvas: reticle, the amulet and summon battle buttons with their gauges, the on-screen pad, the boss gauge.
            GameObject canvas = MakeUI("Canvas", null, Vector3.zero);
            GameObject aim = MakeUI("UI_Aiming", canvas.transform, Vector3.zero, typeof(Image), typeof(UI_AimingMove));
            aim.GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite\\UI\\Aiming");
            // The reticle starts hidden.
            aim.GetComponent<Image>().enabled = false;

            // The player needs the reticle, and the buttons need the player, so the order here
            // matters. Each button's gauge is then written back into the player.
            GameObject player = StPlayer(aim.GetComponent<UI_AimingMove>());
            var insPlayer = player.GetComponent<Player>();
            // Canvas positions in pixels at the lower right: the amulet button at x 700 and the
            // summon button at x 850.
            Set(insPlayer, "insAmuretGage", StBattleButton("AmuretButton", canvas.transform, new Vector3(700f, -350f, 0f), "AMYURET", insPlayer));
            Set(insPlayer, "insSamonGage", StBattleButton("SamonButton", canvas.transform, new Vector3(850f, -350f, 0f), "SAMON", insPlayer));
            StVirtualPad(canvas.transform);

            // The spawn director: its four side spawners (left, right, top, bottom) just outside the view.
            GameObject director = Make("EnemyGeneratorParent", cam.transform, typeof(EnemyGeneratorParent));
            // A child of the camera, so it follows the view. The local y subtracts the camera's
            // height at build time: a camera at y 20 gives local y -19.
            director.transform.localPosition = new Vector3(0f, CHARA_Y - cam.transform.position.y, 0f);
            var directorParent = director.GetComponent<EnemyGeneratorParent>();
            Common.DIRECTION[] dirs = { Common.DIRECTION.LEFT, Common.DIRECTION.RIGHT, Common.DIRECTION.UP, Common.DIRECTION.DOWN };
            // Spawners sit 26 units to the sides and 15 up and down. Side spawners stretch 30
            // along z and top and bottom ones 52 along x (26 * 2), reaching the side spawners.
            Vector3[] spawnPos = { new Vector3(-26f, 0f, 0f), new Vector3(26f, 0f, 0f), new Vector3(0f, 0f, 15f), new Vector3(0f, 0f, -15f) };
            for (int i = 0; i < 4; i++)
            {
                GameObject spawner = Make("Generator_" + dirs[i], director.transform, typeof(ObjPoolGenerator));
                spawner.transform.localPosition = spawnPos[i];
                spawner.transform.localScale = i < 2 ? new Vector3(1f, 1f, 30f) : new Vector3(52f, 1f, 1f);
                Set(spawner.GetComponent<ObjPoolGenerator>(), "insEnemyCreater", creater);
                // Each spawner gets the shared creater and the direction naming its side.
                Set(spawner.GetComponent<ObjPoolGenerator>(), "enmGeneretorPos", dirs[i]);
            }
            // A new list, so changes the director makes do not reach the static table.
            Set(directorParent, "lstEnId", new List<Common.CHARACTER_ID>(setting.tblEnemy));
            Set(directorParent, "intBossEncountTime", setting.intLimitMinute);
            Set(directorParent, "intUpGreadRate", setting.intUpGreadRate);
            // Non-boss stages leave these three fields unset.
            if (setting.isBoss)
            {
                Set(directorParent, "objBossEnemy", Resources.Load<GameObject>(PRE_BOSS));
                Set(directorParent, "objBossGage", StBossGage(canvas.transform));
                Set(directorParent, "strBossName", "General of the Dark");
            }

            // The rest of the canvas is built last, once the player exists.
            BuildStageUI(canvas.transform, player);
        }

        /// <summary>The player with its sprite, aim arrow, limit check, magnet, generators, amulets and summons.</summary>
        private static GameObject StPlayer(UI_AimingMove aim)
        {
            // The player starts at the centre at character height, on the player layer that
            // ignores its own attacks and the walls.
            GameObject player = Make("Player", null, typeof(Rigidbody), typeof(BoxCollider), typeof(Player), typeof(PasiveBuffAdd), typeof(PlayerRegene));
            player.tag = "Player";
            player.layer = LAYER_PLAYER;
            player.transform.position = new Vector3(0f, CHARA_Y, 0f);
            // With the object at y 1, a box 2 tall spans y 0 to 2, from the ground up.
            player.GetComponent<BoxCollider>().size = new Vector3(1f, 2f, 1f);
            Make("Sprite", player.transform, typeof(SpriteRenderer), typeof(SpriteCameraFoword));
            GameObject arrow = Make("DirArrow", player.transform, typeof(SpriteRenderer));
            arrow.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("sprite\\Player\\Arrow");
            GameObject limit = Make("LimitChk", player.transform, typeof(BoxCollider), typeof(PlayerLimitChk));
            limit.GetComponent<BoxCollider>().isTrigger = true;
            // A 6 by 6 trigger, tagged "PlayerMagnet", around the player.
            GameObject magnet = Make("Magnet", player.transform, typeof(BoxCollider), typeof(PlayerMagnetSizeChange));
            magnet.tag = "PlayerMagnet";
            magnet.GetComponent<BoxCollider>().isTrigger = true;
            magnet.GetComponent<BoxCollider>().size = new Vector3(6f, 2f, 6f);

            // The generators, off until their weapon or buff is picked.
            foreach (Type gen in new[] { typeof(PlayerInfightAttackCreater), typeof(PlayerNormalShootGenerator), typeof(PlayerRotWeponGenerator),
                typeof(PlayerHomingGenerator), typeof(PlayerBoomeranGenerator), typeof(PlayerOctorShootGenerator), typeof(PlayerMeteoGenerator),
                typeof(PlayerLaserGenerator), typeof(PlayerFireBootsGenerator), typeof(PlayerBombGenerator), typeof(PlayerReflectGenerator),
                typeof(PlayerThanderGeneretor), typeof(PlayerBarriaGeneretor), typeof(PlayerDeliveryGenerator) })
            {
                ((Behaviour)player.AddComponent(gen)).enabled = false;
            }

            var insPlayer = player.GetComponent<Player>();
            // 100 HP. The damage numbers use the shared pop-up prefab.
            Set(insPlayer, "intMaxhp", 100);
            Set(insPlayer, "preDamege", Resources.Load<GameObject>(PRE_POPUP));
            Set(insPlayer, "adcDmgSe", Resources.Load<AudioClip>("Sound\\PlayerDamege"));
            Set(insPlayer, "tranDirArrow", arrow.transform);
            Set(insPlayer, "insLimitChk", limit.GetComponent<PlayerLimitChk>());
            Set(insPlayer, "insUiAiming", aim);

            // Amulets and summons wait inactive in the scene.
            GameObject recovery = StPlayerSide("Amulet_Recovery", typeof(JemRecovery), false, typeof(Animator));
            Set(recovery.GetComponent<JemRecovery>(), "preRecovery", Resources.Load<GameObject>(PRE_POPUP));
            Set(insPlayer, "objRecovery", recovery);
            // Fire and ice use the same script and differ only in name and sprite.
            Set(insPlayer, "objFireStom", StPlayerSide("Amulet_Fire", typeof(JemAttack), true));
            Set(insPlayer, "objIceStom", StPlayerSide("Amulet_Ice", typeof(JemAttack), true));
            var gobs = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                // Named Samon_Gobline0 to Samon_Gobline2. The name also picks the sprite, e.g.
                // "sprite\\SubWepon\\Samon_Gobline0".
                gobs[i] = StPlayerSide("Samon_Gobline" + i, typeof(SamonGobline), true);
                gobs[i].tag = "SamonGobline";
            }
            Set(insPlayer, "objGob", gobs);
            Set(insPlayer, "objOrgg", StPlayerSide("Samon_Org", typeof(SamonOrg), true));
            Set(insPlayer, "objTentacle", StPlayerSide("Samon_Tentacle", typeof(SamonTentacle), true));
            Set(insPlayer, "objDragon", StPlayerSide("Samon_Dragon", typeof(SamonDragon), true));
            return player;
        }

        /// <summary>An amulet or summon object: inactive, on the player's attack layer, its picture as child 0.</summary>
        private static GameObject StPlayerSide(string name, Type script, bool isCollider, params Type[] more)
        {
            // Components are added in this order: the script, the extras, then the collider.
            var types = new List<Type> { script };
            types.AddRange(more);
            if (isCollider) types.Add(typeof(BoxCollider));
            GameObject obj = Make(name, null, types.ToArray());
            obj.layer = LAYER_PLAYER_ATTACK;
            // The picture child also gets an Animator, and its sprite path comes from the object's
            // name.
            Make("Sprite", obj.transform, typeof(SpriteRenderer), typeof(Animator)).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("sprite\\SubWepon\\" + name);
            if (isCollider)
            {
                var box = obj.GetComponent<BoxCollider>();
                box.isTrigger = true;
                // A trigger 6 wide and 10 tall, tall enough to meet the enemies.
                box.size = new Vector3(6f, 10f, 6f);
                // The attack amulets switch their collider on for a moment once used.
                if (script == typeof(JemAttack)) box.enabled = false;
            }
            // The object is switched off only after all its setup.
            obj.SetActive(false);
            return obj;
        }

        /// <summary>An amulet or summon battle button: its icon (child 0) and its cooldown gauge (child 1).</summary>
        private static UI_CircleGauge StBattleButton(string name, Transform canvas, Vector3 position, string ptn, Player insPlayer)
        {
            // ptn is a BTN_PTN member name, "AMYURET" or "SAMON", parsed into the non-public
            // nested enum.
            GameObject btn = MakeUI(name, canvas, position, typeof(Image), typeof(EventTrigger), typeof(AudioSource), typeof(UI_SvAmyuretSamonAction));
            btn.GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite\\UI\\" + name);
            var action = btn.GetComponent<UI_SvAmyuretSamonAction>();
            Set(action, "enmBtnPtn", Enum.Parse(typeof(UI_SvAmyuretSamonAction).GetNestedType("BTN_PTN", BindingFlags.NonPublic), ptn));
            Set(action, "insPlayer", insPlayer);
            Set(action, "vec3PickUpScale", new Vector3(1.2f, 1.2f, 1f));
            // Only Enter, Click and Exit are wired; Down and Up reach no action.
            Trigger(btn, EventTriggerType.PointerEnter, action.OnCursolIn);
            Trigger(btn, EventTriggerType.PointerClick, action.OnClick);
            Trigger(btn, EventTriggerType.PointerExit, action.OnCursolOut);
            MakeUI(name + "Icon", btn.transform, Vector3.zero, typeof(Image)).GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite\\UI\\" + name + "Icon");
            GameObject gauge = MakeUI(name + "Gauge", btn.transform, Vector3.zero, typeof(Image), typeof(UI_CircleGauge));
            var insGauge = gauge.GetComponent<UI_CircleGauge>();
            Set(insGauge, "gaugeImage", gauge.GetComponent<Image>());
            // "AMYURET" maps to the gauge's "AMURET". Any other ptn gives SAMON.
            Set(insGauge, "enmAttri", Enum.Parse(typeof(UI_CircleGauge).GetNestedType("ATTRI_TYPE", BindingFlags.NonPublic), ptn == "AMYURET" ? "AMURET" : "SAMON"));
            // The sound path follows the button name, e.g. "Sound\\AmuretButton".
            Set(insGauge, "adcEffectiveSe", Resources.Load<AudioClip>("Sound\\" + name));
            return insGauge;
        }

        /// <summary>The on-screen pad: up, down, left, right; a click writes its axis of VirtualKeyInput.</summary>
        private static void StVirtualPad(Transform canvas)
        {
            string[] names = { "PadUp", "PadDown", "PadLeft", "PadRight" };
            string[] keys = { "V_INPUT", "V_INPUT", "H_INPUT", "H_INPUT" };
            // The arrays match by index: PadUp writes V_INPUT +1, PadDown V_INPUT -1, PadLeft
            // H_INPUT -1 and PadRight H_INPUT +1.
            float[] maths = { 1f, -1f, -1f, 1f };
            // A cross around (-750, -350), each pad 100 pixels from the centre.
            Vector3[] pos = { new Vector3(-750f, -250f, 0f), new Vector3(-750f, -450f, 0f), new Vector3(-850f, -350f, 0f), new Vector3(-650f, -350f, 0f) };
            for (int i = 0; i < names.Length; i++)
            {
                GameObject pad = MakeUI(names[i], canvas, pos[i], typeof(Image), typeof(EventTrigger), typeof(UI_ButtonPickUp_Virtualkey));
                pad.GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite\\UI\\" + names[i]);
                var key = pad.GetComponent<UI_ButtonPickUp_Virtualkey>();
                Set(key, "enmKey", ImEnum(key, "VERTUAL_KEY", keys[i]));
                Set(key, "fMath", maths[i]);
                Set(key, "vec3PickUpScale", new Vector3(1.2f, 1.2f, 1f));
                ImWire(key);
            }
        }

        /// <summary>The boss gauge (hidden until the boss comes): portrait, name and HP slider.</summary>
        private static GameObject StBossGage(Transform canvas)
        {
            // Placed at the top centre of the canvas, 450 pixels up.
            GameObject gage = MakeUI("UI_BossGage", canvas, new Vector3(0f, 450f, 0f), typeof(UI_BossGageSetting));
            GameObject parent = MakeUI("BossGageParent", gage.transform, Vector3.zero);
            GameObject slider = MakeUI("BossHp", parent.transform, Vector3.zero, typeof(Slider));
            GameObject fill = MakeUI("Fill", slider.transform, Vector3.zero, typeof(Image));
            // The slider sizes the Fill image through fillRect.
            slider.GetComponent<Slider>().fillRect = fill.GetComponent<RectTransform>();
            var insGage = gage.GetComponent<UI_BossGageSetting>();
            Set(insGage, "objGageParent", parent);
            Set(insGage, "objBossSlider", slider.GetComponent<Slider>());
            Set(insGage, "imgMyBoss", MakeUI("BossFace", parent.transform, new Vector3(-500f, 0f, 0f), typeof(Image)).GetComponent<Image>());
            Set(insGage, "txtMyBossName", MakeUI("BossName", parent.transform, new Vector3(-300f, 40f, 0f), typeof(Text)).GetComponent<Text>());
            parent.SetActive(false);
            // The gauge and its inner parent both start inactive.
            gage.SetActive(false);
            return gage;
        }

        /// <summary>The damage pop-up: a number (child 0) whose animation plays once.</summary>
        private static GameObject StPopUp()
        {
            // The text is child 0, under the root's Animator and script.
            GameObject popup = MakeUI("UI_DamegePopUp", null, Vector3.zero, typeof(Animator), typeof(UI_DamegePopUp));
            MakeUI("Text", popup.transform, Vector3.zero, typeof(Text));
            return popup;
        }

        /// <summary>An enemy shot: a trigger tagged by its element, its picture as a child.</summary>
        private static GameObject StShot(string name, string tag)
        {
            GameObject shot = Make(name, null, typeof(EnemyShoot), typeof(BoxCollider));
            // The tag names the element, "FireAttack" or "IceAttack", on a 2 by 2 by 2 trigger.
            shot.tag = tag;
            shot.GetComponent<BoxCollider>().isTrigger = true;
            shot.GetComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
            Make("Sprite", shot.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("sprite\\Shot\\" + name);
            return shot;
        }

        /// <summary>A drop: its script, a trigger and its picture.</summary>
        private static GameObject StItem(string name, Type script, int point)
        {
            GameObject item = Make(name, null, script, typeof(BoxCollider), typeof(SpriteRenderer));
            item.GetComponent<BoxCollider>().isTrigger = true;
            item.GetComponent<BoxCollider>().size = new Vector3(1f, 2f, 1f);
            item.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("sprite\\Item\\" + name);
            // intPoint is 1 for the coin, 1, 5 or 20 for experience, 0 for recovery and 100 for
            // the treasure box.
            Set(item.GetComponent(script), "intPoint", point);
            Set(item.GetComponent(script), "adcGetSe", Resources.Load<AudioClip>("Sound\\ItemGet"));
            return item;
        }

        /// <summary>An enemy: tagged "Enemy", a rigidbody and a trigger, its picture as child 0.</summary>
        private static GameObject StEnemy(string name, Type script, float size)
        {
            GameObject enemy = Make(name, null, typeof(Rigidbody), typeof(BoxCollider), script);
            enemy.tag = "Enemy";
            // Enemies are made at character height at the origin.
            enemy.transform.position = new Vector3(0f, CHARA_Y, 0f);
            enemy.GetComponent<BoxCollider>().isTrigger = true;
            enemy.GetComponent<BoxCollider>().size = new Vector3(size, 2f, size);
            // The picture scales with the size: a boss of 4 has sprite scale (4, 4, 4) and a 4 by
            // 2 by 4 collider.
            Make("Sprite", enemy.transform, typeof(SpriteRenderer)).transform.localScale = Vector3.one * size;
            Set(enemy.GetComponent(script), "preDamege", Resources.Load<GameObject>(PRE_POPUP));
            return enemy;
        }

        /// <summary>A player attack object: a trigger tall enough to meet the enemies, its picture (child 0) that
        /// ends it when it leaves the view.</summary>
        private static GameObject StAttack(Type script, float size)
        {
            // Named after its type and put on the player attack layer, so it passes through the
            // player's body.
            GameObject att = Make(script.Name, null, script, typeof(BoxCollider));
            att.layer = LAYER_PLAYER_ATTACK;
            att.GetComponent<BoxCollider>().isTrigger = true;
            att.GetComponent<BoxCollider>().size = new Vector3(size, 10f, size);
            GameObject spr = Make("Sprite", att.transform, typeof(SpriteRenderer), typeof(ShootSpriteCameraFoword));
            spr.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("sprite\\Attack\\" + script.Name);
            // The shot sound path follows the type name, e.g. "Sound\\LaserAtt".
            Set(att.GetComponent(script), "adcShootSe", Resources.Load<AudioClip>("Sound\\" + script.Name));
            return att;
        }
    }
}
