/*
 * Checks the item-database editor scenes on a private copy of ItemDatabase.txt. The constructor
 * points Application.streamingAssetsPath at a StreamingAssets folder under strSaveFolder and
 * copies the shipped file there, and Dispose points the path back. Input goes in as host commands
 * (type, click) through a fresh Runner, each followed by one frame. Results are read from the
 * InputFields on screen and from the file's tab-separated lines, found by table name and id.
 */
using System;
using System.IO;
using System.Linq;
using Assets.script;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The item-database editor, on a copy of the database file.</summary>
    public class EditorTest : GameTest, IDisposable
    {
        /// <summary>
        /// This is read before the constructor changes the path, so Dispose can restore the shipped
        /// path.
        /// </summary>
        private readonly string strShipped = Application.streamingAssetsPath;
        private readonly string strFile;

        public EditorTest()
        {
            Application.streamingAssetsPath = Path.Combine(strSaveFolder, "StreamingAssets");
            Directory.CreateDirectory(Application.streamingAssetsPath);
            strFile = Path.Combine(Application.streamingAssetsPath, "ItemDatabase.txt");
            // File.Copy without the overwrite flag throws if ItemDatabase.txt already exists in
            // that folder.
            File.Copy(Path.Combine(strShipped, "ItemDatabase.txt"), strFile);
        }

        /// <summary>
        /// new hides the base Dispose. Because the class lists IDisposable again, calls through the
        /// interface reach this method, which restores the path before the base cleanup runs.
        /// </summary>
        public new void Dispose()
        {
            Application.streamingAssetsPath = strShipped;
            base.Dispose();
        }

        /// <summary>One input line, through the host's runner; then the frame after it.</summary>
        private static void Do(string line)
        {
            string[] cmd = line.Split(' ');
            // A new Runner is made for each line, with its output dropped. "type ItemName Big
            // Sickle" passes ItemName, Big and Sickle, and the field then shows "Big Sickle".
            new Runner(TextWriter.Null).Apply(cmd[0], cmd.Skip(1).ToArray());
            Engine.Step(1);
        }

        private static string Shown(string name) => GameObject.Find(name).GetComponent<InputField>().text;

        /// <summary>
        /// The trailing tab keeps id 1 from matching 10 or 11. Single throws unless exactly one
        /// line matches.
        /// </summary>
        private string Line(string table, int id) => File.ReadAllLines(strFile).Single(l => l.StartsWith(table + "\t" + id + "\t"));

        [Fact]
        public void APageShowsARecordOfItsTable()
        {
            Start(Game.SCENE_DB_BUFF);
            // Three Next clicks from record 0 reach record 3.
            Do("click Next"); Do("click Next"); Do("click Next");
            Assert.Equal(new[] { "3", "EXP_UP", "Buff_EXP_UP", "5" }, new[] { Shown("ID"), Shown("ItemName"), Shown("IconName"), Shown("LvLimit") });
            // Comment1 is the sixth tab-separated field of the record's line, index 5.
            Assert.Equal(Line("BUFF", 3).Split('\t')[5], Shown("Comment1"));

            Start(Game.SCENE_DB_SHOP);
            Assert.Equal(new[] { "0", "HP", "Lv1: max HP +5", "100", "5" }, new[] { Shown("ID"), Shown("ItemName"), Shown("Tip1"), Shown("Price1"), Shown("Point1") });
            NoExceptions();
        }

        [Fact]
        public void TypingAndPagingSavesThePageAndShowsTheNeighbour()
        {
            Start(Game.SCENE_DB_WEPON);
            Do("type ItemName Big Sickle");
            Do("type LvLimit 7");
            Do("click Next");
            Assert.Equal(new[] { "1", "BURET" }, new[] { Shown("ID"), Shown("ItemName") });
            // Leaving the page saves it twice over: in memory in Database.WeponDatabase, and in
            // the file, where LvLimit 7 is the fifth field.
            Assert.Equal("Big Sickle", Database.WeponDatabase[0].ItemName);
            Assert.StartsWith("WEPON\t0\tBig Sickle\tWepon_SICKLE\t7\t", Line("WEPON", 0));

            Do("type ItemName Rifle");
            // Back also saves the page it leaves, so record 1 now starts with Rifle, while record
            // 0 shows the values saved before.
            Do("click Back");
            Assert.Equal(new[] { "0", "Big Sickle", "7" }, new[] { Shown("ID"), Shown("ItemName"), Shown("LvLimit") });
            Assert.StartsWith("WEPON\t1\tRifle\t", Line("WEPON", 1));
            NoExceptions();
        }

        [Fact]
        public void ChangingTheIconNameUpdatesThePreview()
        {
            Start(Game.SCENE_DB_WEPON);
            Image preview = GameObject.Find("IconPreview").GetComponent<Image>();
            Assert.Equal("sprite\\Icon\\Wepon_SICKLE", preview.sprite.name);
            Do("type IconName NoSuchIcon");
            // The preview's sprite name is the Icon path joined with backslashes; an icon name
            // with no sprite sets it to null.
            Assert.Null(preview.sprite);
            Do("type IconName Buff_EXP_UP");
            Assert.Equal("sprite\\Icon\\Buff_EXP_UP", preview.sprite.name);
            NoExceptions();
        }

        [Fact]
        public void TheNextStageStartReadsWhatTheEditorSaved()
        {
            Start(Game.SCENE_DB_WEPON);
            Do("type ItemName Big Sickle");
            Do("type LvLimit 4");
            Do("click Next");
            Start(Game.SCENE_DB_SHOP);
            Do("type ItemName Vitality");
            Do("type LvLimit 2");
            Do("click Next");

            // Fresh empty arrays, so the values checked after SCENE_INIT_LOAD can only come from
            // reading the saved file.
            Database.WeponDatabase = new DatabaseItem[12];
            Database.ShopDatabase = new DatabaseShopItem[20];
            Start(Game.SCENE_INIT_LOAD);
            Assert.Equal(("Big Sickle", 4), (Database.WeponDatabase[0].ItemName, Database.WeponDatabase[0].LvLimit));
            Assert.Equal(("Vitality", 2), (Database.ShopDatabase[0].ItemName, Database.ShopDatabase[0].LvLimit));
            Assert.NotNull(Database.WeponDatabase[0].IconSprite);
            NoExceptions();
        }

        [Theory]
        [InlineData(Game.SCENE_DB_WEPON, 12)]
        [InlineData(Game.SCENE_DB_SHOP, 20)]
        public void PagingStopsAtTheFirstAndTheLastRecord(string scene, int count)
        {
            Start(scene);
            // Back on the first record stays on record 0.
            Do("click Back");
            Assert.Equal("0", Shown("ID"));
            // count + 2 clicks is more than enough to pass the end, yet the page stops at count -
            // 1; for the 12 weapons that is 11.
            for (int i = 0; i < count + 2; i++) Do("click Next");
            Assert.Equal((count - 1).ToString(), Shown("ID"));
            Do("click Back");
            Assert.Equal((count - 2).ToString(), Shown("ID"));
            NoExceptions();
        }

        [Theory]
        [InlineData(Game.SCENE_DB_BUFF, "Comment1 Comment2 Comment3 Comment4 Comment5 Comment6 Comment7 Comment8 Comment9")]
        [InlineData(Game.SCENE_DB_SHOP, "Tip1 Tip2 Tip3 Tip4 Tip5 Price1 Price2 Price3 Price4 Price5 Point1 Point2 Point3 Point4 Point5")]
        public void EveryFieldRoundTripsThroughTheFile(string scene, string fields)
        {
            string[] names = new[] { "ItemName", "IconName", "LvLimit" }.Concat(fields.Split(' ')).ToArray();
            // LvLimit and names starting with P (Price and Point) get their 1-based position. The
            // others get "text" and that position: ItemName "text 1", IconName "text 2", LvLimit
            // "3".
            string[] values = names.Select((n, i) => n == "LvLimit" || n.StartsWith("P") ? (i + 1).ToString() : "text " + (i + 1)).ToArray();
            Start(scene);
            Do("click Next");
            for (int i = 0; i < names.Length; i++) Do($"type {names[i]} {values[i]}");
            // Next saves record 1. The scene is then started again and paged back to record 1 to
            // read every field.
            Do("click Next");

            Start(scene);
            Do("click Next");
            Assert.Equal(values, names.Select(Shown));
            NoExceptions();
        }
    }
}
