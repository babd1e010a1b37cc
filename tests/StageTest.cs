/*
 * Drives whole stage scenes frame by frame and checks player movement and aiming, weapons and
 * buffs, enemy spawning, chasing and drops, the boss, the amulet and summon, damage rules and the
 * object pools. Each test begins with Open, which resets the shared statics in Common, ShopCommon,
 * UI_AimingMove and Debugtest, seeds the random generator and loads the scene. Tests then step
 * frames with Engine.Step, feed axes, buttons, keys and clicks through Input and StandInPointer,
 * and read or write private fields by reflection with Get and Game.Set. Each test ends with
 * NoExceptions from the base class.
 */
using System.Linq;
using System.Reflection;
using Assets.script;
using Assets.script.Aiming;
using Assets.script.AttackObj;
using Assets.script.Enemy_Character;
using Assets.script.Player_Character;
using Assets.script.Shop;
using Assets.script.UI;
using Host;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class StageTest : GameTest
    {
        /// <summary>A survivor stage with nothing saved (the sickle), the amulet and summon given, no shop buffs.</summary>
        private static Player Open(string scene = "Stage1", Common.SELECT_AMURET amuret = Common.SELECT_AMURET.CURE, Common.SELECT_SAMON samon = Common.SELECT_SAMON.GOBLIN)
        {
            // A fixed seed makes spawn positions and random picks repeat from run to run, which
            // the position and count assertions rely on.
            Random.InitState(4);
            Common.g_GameState = Common.GAME_STATE.GO;
            // Slot 0 gets id 0, the sickle in the summary, so the only weapon at start is
            // PlayerInfightAttackCreater.
            Common.equipWepon[0] = 0;
            Common.EquipAmuret = amuret;
            Common.EquipSamon = samon;
            Common.ProgressSamonStage = 1;
            Common.intRezarecCount = 0;
            // A new array of the same length is all zeros, so no shop purchase from another test
            // carries over.
            ShopCommon.ShopDetail = new int[ShopCommon.ShopDetail.Length];
            UI_AimingMove.isInAmyuretSamon = false;
            // The debug-keys test also clears this at its end, and clearing it here as well covers
            // a run that stopped before that line.
            Debugtest.isConstBoss = false;
            // All the statics above are set before Start, so their values are in place when the
            // scene loads.
            Start(scene);
            return GameObject.Find("Player").GetComponent<Player>();
        }

        /// <summary>
        /// Searches the runtime type's public and non-public instance fields first. A missing
        /// field, or a field whose value is null, falls back to the non-public fields of the direct
        /// base type, one level up only. Value-type fields come back boxed, so a check like
        /// Assert.Equal(270, Get(...)) passes only when the field's type matches the literal's,
        /// such as int with int.
        /// </summary>
        private static object Get(object target, string field) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.GetValue(target)
            ?? target.GetType().BaseType.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        /// <summary>Jumps the stage clock (the timer's count, which sets Common.gTime) to the given second.</summary>
        private static void At(int second) => Game.Set(Object.FindObjectOfType<UI_TimerCount>(), "fTimeCnt", (float)second);

        /// <summary>
        /// The button is held for exactly one step and then released, so code that reads a press on
        /// that frame sees one press.
        /// </summary>
        private static void Press(string button)
        {
            Input.SetButton(button, true);
            Engine.Step(1);
            Input.SetButton(button, false);
        }

        /// <summary>
        /// The mouse is held for a step before the PointerClick event is sent to the named object.
        /// The extra step after the release lets the click's effects settle before the caller
        /// asserts.
        /// </summary>
        private static void Click(string name)
        {
            Input.SetMouseButton(0, true);
            Engine.Step(1);
            StandInPointer.Send(GameObject.Find(name), EventTriggerType.PointerClick, null);
            Input.SetMouseButton(0, false);
            Engine.Step(1);
        }

        /// <summary>
        /// FindGameObjectsWithTag returns only active objects, so pooled enemies that are switched
        /// off are not counted.
        /// </summary>
        private static Enemy[] Enemies() => GameObject.FindGameObjectsWithTag("Enemy").Select(o => o.GetComponent<Enemy>()).ToArray();

        /// <summary>An active enemy made the given kind, standing at the position.</summary>
        private static Enemy EnemyAt(Vector3 position, Common.CHARACTER_ID id = Common.CHARACTER_ID.ENEMY_SLIM)
        {
            // First throws if every active enemy is a LargeEnemy.
            Enemy e = Enemies().First(x => !(x is LargeEnemy));
            // The object is off while its kind and position change and is then enabled again, so
            // Unity's OnEnable callbacks run with the new values.
            e.gameObject.SetActive(false);
            e.setCharId = id;
            e.transform.position = position;
            e.gameObject.SetActive(true);
            return e;
        }

        [Fact]
        public void PlayerMovesInsideTheWallsAndAims()
        {
            Player p = Open();
            Input.SetAxis("Horizontal", 1f);
            Engine.Step(60);
            // At full axis the player covers about 2 units in 60 steps.
            Assert.InRange(p.transform.position.x, 1.9f, 2.1f);
            // The speed buff: Lv5 moves half as fast again.
            ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.PLAYER_SPEED_UP] = 5;
            Engine.Step(60);
            // At 1.5 times the speed, 60 more steps add 3 units, which takes the player from 2 to
            // 5.
            Assert.InRange(p.transform.position.x, 4.9f, 5.1f);
            // Started 1 unit from -38 and moved left for 90 steps, the player reaches the left
            // wall. The 30 extra steps show that x no longer changes, so the wall holds it between
            // -39 and -38.
            p.transform.position = new Vector3(-37f, 1f, 0f);
            Input.SetAxis("Horizontal", -1f);
            Engine.Step(90);
            float x = p.transform.position.x;
            Engine.Step(30);
            Assert.Equal(x, p.transform.position.x);
            Assert.InRange(x, -39f, -38f);
            Input.SetAxis("Horizontal", 0f);

            // The right stick turns the arrow (0 right, 270 up); the mouse shows the reticle and aims at it.
            Input.SetAxis("RightStickVertical", -1f);
            Engine.Step(1);
            Assert.Equal(270f, p.getDirection.y, 2);
            Input.SetAxis("RightStickVertical", 0f);
            Vector3 screen = Camera.main.WorldToScreenPoint(p.transform.position);
            // 200 pixels to the left of the player on screen. Two steps let the reticle switch on
            // and the aim turn to 180, which points left on the scale in the comment above.
            Input.mousePosition = screen + new Vector3(-200f, 0f, 0f);
            Engine.Step(2);
            Assert.True(GameObject.Find("UI_Aiming").GetComponent<Image>().enabled);
            Assert.Equal(180f, p.getDirection.y, 2);
            NoExceptions();
        }

        [Fact]
        public void WeaponsFireHurtEnemiesAndBuffsAct()
        {
            Player p = Open();
            Engine.Step(5);
            Assert.True(p.GetComponent<PlayerInfightAttackCreater>().enabled);
            Assert.NotEmpty(p.GetComponentsInChildren<InfightAtt>());

            // w % 6 keeps the index inside six slots, so later ids overwrite earlier ones. For
            // example, w = 6 lands in slot 0 and replaces the sickle.
            for (int w = 1; w < (int)ItemLv.WEPON_ID.MAX; w++) Common.equipWepon[w % 6] = w;
            ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.IMOTAL_ITEM] = 1;
            ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.RECOVERY_ITEM_DELIVERY] = 1;
            // Every weapon is set to level 1 and enabled directly, whatever the slots hold.
            for (int w = 0; w < (int)ItemLv.WEPON_ID.MAX; w++)
            {
                ItemLv.tblWeponLv[w] = 1;
                p.WeponEquipEnable((ItemLv.WEPON_ID)w);
            }
            p.GetComponent<PlayerBarriaGeneretor>().enabled = true;
            p.GetComponent<PlayerDeliveryGenerator>().enabled = true;
            var seen = new System.Collections.Generic.HashSet<string>();
            bool isImotal = false;
            for (int f = 0; f < 240; f++)
            {
                Engine.Step(1);
                // Type names are collected from both the shared pool and the player's children
                // over 240 steps. A weapon counts if any of its attack objects appeared on any
                // frame.
                foreach (AttackObjBase a in GameObject.Find("ObjPool").GetComponentsInChildren<AttackObjBase>().Concat(p.GetComponentsInChildren<AttackObjBase>())) seen.Add(a.GetType().Name);
                // Immortality may last only some frames, so the flag is ORed over the whole loop.
                isImotal |= p.BuffImotal;
            }
            Assert.Equal(12, seen.Count);
            Assert.True(isImotal);
            Assert.NotNull(GameObject.Find("ItemRecovery(Clone)"));
            Assert.True(Common.EnemyDestoroyCount > 0);

            // The damage field (buff 8) hurts the enemies around the player once a second.
            Enemy e = EnemyAt(p.transform.position + new Vector3(0f, 0f, 3.5f), Common.CHARACTER_ID.ENEMY_GENERAL);
            ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.DAMEGE_FIELD] = 1;
            // HP is read after the buff is set, and the 60 steps that follow span one tick of the
            // field.
            int hp = e.NowHp;
            Engine.Step(60);
            Assert.True(e.NowHp < hp);
            NoExceptions();
        }

        [Fact]
        public void EnemiesComeChaseShootDieAndDrop()
        {
            Player p = Open();
            // Four enemies at start, one beyond each side as RulesOfSpawnSidesLevelsPoolsAndDamage
            // checks.
            Assert.Equal(4, Enemies().Length);
            var dir = GameObject.Find("EnemyGeneratorParent").GetComponent<Assets.script.EnemyGenerator.EnemyGeneratorParent>();

            // Chases the player; a mage shoots fire at it.
            Enemy e = EnemyAt(p.transform.position + new Vector3(10f, 0f, 0f), Common.CHARACTER_ID.ENEMY_MARGE);
            Engine.Step(30);
            // The mage starts 10 units right of the player. It closes about 1 unit in 30 steps
            // while the player stands still.
            Assert.InRange(e.transform.position.x, 8.9f, 9.1f);
            // Setting the counter one below the shoot time makes the next step reach it, so the
            // mage fires on that frame.
            Game.Set(e, "intShootCnt", (int)Get(e, "intShootTime") - 1);
            Engine.Step(1);
            // Single also proves that exactly one enemy shot is out.
            Assert.Equal("FireAttack", GameObject.Find("EnemysPool").GetComponentsInChildren<EnemyShoot>().Single().tag);

            // Hurt with a pop-up, then it dies and drops experience.
            e.DamegeProc(20);
            Engine.Step(1);
            Assert.Contains(GameObject.Find("Canvas").GetComponentsInChildren<UI_DamegePopUp>(), u => u.transform.GetChild(0).GetComponent<Text>().text == "20");
            // The 20 damage is enough to kill the mage within these 40 steps.
            Engine.Step(40);
            Assert.False(e.gameObject.activeSelf);
            Assert.Contains(GameObject.Find("ItemPool").transform.Cast<Transform>(), t => t.name.StartsWith("ItemExp_0"));

            // Half a minute on, the next kind comes; at a minute a large enemy, whose death leaves a chest.
            At(30);
            Engine.Step(2);
            // After the clock jumps to 30 s, the head of the generator's stack is the rat.
            Assert.Equal(Common.CHARACTER_ID.ENEMY_RAT, dir.GetEnemyStack[0]);
            At(60);
            Engine.Step(3);
            LargeEnemy large = Object.FindObjectOfType<LargeEnemy>();
            Assert.Equal(75, large.MaxHp);
            large.DamegeProc(1000);
            Engine.Step(40);
            Assert.NotNull(GameObject.Find("ItemTresureBox(Clone)"));
            // Every two minutes they come faster.
            At(120);
            Engine.Step(2);
            // Reads the spawn delay of ObjPoolGenerator after the clock jumps to 120 s; the boxed
            // value must be the int 55.
            Assert.Equal(55, Get(Object.FindObjectOfType<ObjPoolGenerator>(), "intEnemyMakeDelayTime"));
            NoExceptions();
        }

        [Fact]
        public void TheBossComesAtItsMinuteWithItsGauge()
        {
            Open("Stage4");
            // The boss gauge does not exist until the boss appears.
            Assert.Null(GameObject.Find("UI_BossGage"));
            At(600);
            Engine.Step(3);
            BossEnemy boss = Object.FindObjectOfType<BossEnemy>();
            Assert.Equal(3000, boss.MaxHp);
            Assert.Equal("General of the Dark", GameObject.Find("BossName").GetComponent<Text>().text);
            boss.DamegeProc(2000);
            Engine.Step(12);
            // 2000 of 3000 HP leaves 1000, so after 12 steps the slider reads 1000 / 3000 = 1/3.
            Assert.Equal(1f / 3f, GameObject.Find("BossHp").GetComponent<Slider>().value, 3);
            // The last 1000 HP fells the boss, and within 60 steps the state becomes STAGE_CLEAR.
            boss.DamegeProc(1000);
            Engine.Step(60);
            Assert.Equal(Common.GAME_STATE.STAGE_CLEAR, Common.g_GameState);
            NoExceptions();
        }

        [Fact]
        public void TheDebugKeysBringTheBossAndFellItWhichClearsTheStage()
        {
            Open("Stage4");
            Input.SetKey(KeyCode.F4, true);
            // F4 is held for three steps, after which a boss and its HP slider exist.
            Engine.Step(3);
            Input.SetKey(KeyCode.F4, false);
            BossEnemy boss = Object.FindObjectOfType<BossEnemy>();
            Assert.NotNull(GameObject.Find("BossHp"));
            Input.SetKey(KeyCode.F3, true);
            // F3 is held for 50 steps, and by then the boss is inactive and the stage is cleared.
            Engine.Step(50);
            Input.SetKey(KeyCode.F3, false);
            Assert.False(boss.gameObject.activeSelf);
            Assert.Equal(Common.GAME_STATE.STAGE_CLEAR, Common.g_GameState);
            // The clear screen is instantiated some steps after the state changes.
            Engine.Step(20);
            Assert.NotNull(GameObject.Find("UI_StgClear(Clone)"));
            Debugtest.isConstBoss = false;
            NoExceptions();
        }

        [Fact]
        public void AmuletAndSummonComeWhenTheirGaugeIsFull()
        {
            Player p = Open("Stage1", Common.SELECT_AMURET.FIRE, Common.SELECT_SAMON.OGRE);
            var gauge = GameObject.Find("AmuretButtonGauge").GetComponent<Image>();
            Press("Cancel");
            Assert.True(GameObject.Find("Amulet_Fire") != null);
            Assert.Equal(1f, gauge.fillAmount, 2);
            Engine.Step(90);
            // After firing, the gauge drains by 0.1 over 90 steps.
            Assert.Equal(0.9f, gauge.fillAmount, 2);
            Press("Submit");
            GameObject ogre = GameObject.Find("Samon_Org");
            // The summoned ogre appears exactly at the player's position.
            Assert.Equal(p.transform.position, ogre.transform.position);
            Engine.Step(180);
            Assert.False(ogre.activeSelf);

            // The battle button: a heal once its gauge is full, nothing before.
            p = Open("Stage1", Common.SELECT_AMURET.CURE);
            p.NowHp = 50;
            Click("AmuretButton");
            // 30 % of 100, where 30 * 0.01f * 100 truncates to 29.
            Assert.Equal(79, p.NowHp);
            p.NowHp = 50;
            // The first click emptied the gauge, so the second heals nothing.
            Click("AmuretButton");
            Assert.Equal(50, p.NowHp);
            NoExceptions();
        }

        [Fact]
        public void PlayerTakesContactAndShotDamage()
        {
            Player p = Open("Stage1", Common.SELECT_AMURET.ICE);
            // The starting enemies are moved 100 units away in z, so only the placed enemies can
            // touch the player.
            foreach (Enemy x in Enemies()) x.transform.position += new Vector3(0f, 0f, 100f);
            ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.DEFENCE_ADD] = 1;
            Enemy knight = EnemyAt(p.transform.position, Common.CHARACTER_ID.ENEMY_KNIGHT);
            Engine.Step(2);
            // The knight's contact attack of 12, less 1 for defence level 1, gives 100 - 11 = 89.
            Assert.Equal(100 - (12 - 1), p.NowHp);
            Assert.Contains(GameObject.Find("Canvas").GetComponentsInChildren<UI_DamegePopUp>(), u => u.transform.GetChild(0).GetComponent<Text>().text == "11");
            // Invulnerable for a second.
            Engine.Step(55);
            // The knight still overlaps the player, but 55 more steps leave HP unchanged.
            Assert.Equal(89, p.NowHp);
            knight.gameObject.SetActive(false);

            // A fire shot (a mage's: attack 10) does half its damage against the ice amulet.
            Enemy mage = EnemyAt(p.transform.position + new Vector3(0f, 0f, 10f), Common.CHARACTER_ID.ENEMY_MARGE);
            Game.Set(mage, "intShootCnt", (int)Get(mage, "intShootTime") - 1);
            Engine.Step(30);
            // Fire damage is halved before defence is taken off: 10 / 2 = 5, then 5 - 1 = 4, so 89
            // becomes 85.
            Assert.Equal(89 - (10 / 2 - 1), p.NowHp);
            NoExceptions();
        }

        [Fact]
        public void RulesOfSpawnSidesLevelsPoolsAndDamage()
        {
            // Idle, each side spawns; heading right, only the right one.
            Player p = Open();
            Vector3[] tblAt = Enemies().Select(x => x.transform.position - p.transform.position).ToArray();
            // Offsets from the player: exactly one enemy lies beyond 25 on each x side and beyond
            // 14 on each z side.
            Assert.True(tblAt.Count(v => v.x < -25f) == 1 && tblAt.Count(v => v.x > 25f) == 1 && tblAt.Count(v => v.z > 14f) == 1 && tblAt.Count(v => v.z < -14f) == 1);
            var before = Enemies();
            Input.SetAxis("Horizontal", 1f);
            Engine.Step(61);
            Input.SetAxis("Horizontal", 0f);
            // Except compares by reference, so only objects not active before the move count as
            // new.
            Enemy[] news = Enemies().Except(before).ToArray();
            Assert.NotEmpty(news);
            Assert.All(news, x => Assert.True(x.transform.position.x - p.transform.position.x > 20f));

            // Each level applies its own settings over the lower ones': the sickle's Lv9 has Lv6's power...
            var sickle = p.GetComponent<PlayerInfightAttackCreater>();
            Assert.Equal(3, Get(sickle, "intAttackPower"));
            // At level 7 the four fields read 6, 60, 2 and 1.5f, one step after the level changes.
            ItemLv.tblWeponLv[(int)ItemLv.WEPON_ID.SICKLE] = 7;
            Engine.Step(1);
            Assert.Equal(new object[] { 6, 60, 2, 1.5f }, new[] { "intAttackPower", "intDelayTime", "intShootMax", "fSize" }.Select(f => Get(sickle, f)));
            // ...and the meteor's Lv3 and Lv6 shorten its delay over the lower levels'.
            var meteo = p.GetComponent<PlayerMeteoGenerator>();
            p.WeponEquipEnable(ItemLv.WEPON_ID.METEO);
            ItemLv.tblWeponLv[(int)ItemLv.WEPON_ID.METEO] = 3;
            Engine.Step(1);
            Assert.Equal(270, Get(meteo, "intDelayTime"));
            ItemLv.tblWeponLv[(int)ItemLv.WEPON_ID.METEO] = 6;
            Engine.Step(1);
            Assert.Equal(240, Get(meteo, "intDelayTime"));

            // A pool that is all in use gives nothing.
            var pool = GameObject.Find("ObjPool").GetComponent<AttackCreater>();
            // This first bullet is kept, and never set active, so it can be used for the hit test
            // below.
            GameObject bullet = pool.BurretTransfar();
            int intCount = 0;
            // Each object handed out is switched on so the next call must find another. The loop
            // stops at the first call that returns no GameObject.
            for (; pool.BurretTransfar() is GameObject b; intCount++) b.SetActive(true);
            Assert.Equal(Common.MAX_BURET_EFEECT, intCount);
            var creater = GameObject.Find("EnemysPool").GetComponent<Assets.EnemyGenerator.EnemyCreater>();
            // Raising the active count by the maximum makes the creator see a full field. The
            // count is lowered again afterward so later steps spawn as usual.
            Common.EnemyActiveCount += Common.MAX_GENERATE_ENEMY;
            Assert.Null(creater.EnemyTransfar());
            Common.EnemyActiveCount -= Common.MAX_GENERATE_ENEMY;

            // A hit does the attack plus the power buff (general: 30 HP, bullet 3 + 2).
            ItemLv.tblBuffLv[(int)ItemLv.BUFF_ID.POWER_ADD] = 2;
            Enemy e = EnemyAt(p.transform.position + new Vector3(0f, 0f, 8f), Common.CHARACTER_ID.ENEMY_GENERAL);
            Engine.Step(1);
            bullet.transform.position = e.transform.position;
            // The bullet's attack of 3 plus 2 from the power buff deals 5, so the general goes
            // from 30 to 25.
            bullet.GetComponent<BuretAtt>().SetBurret("Enemy", 0f, 3, 0f);
            Engine.Step(1);
            Assert.Equal(25, e.NowHp);
            NoExceptions();
        }
    }
}
