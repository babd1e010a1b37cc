/*
 * Reads and writes game progress, switches, shop data, equipment and options as separate keys in
 * one ES3 file at Save\WordnyaRevenge.sav under the current working directory. Each load supplies
 * a default, so a missing file or key yields those defaults. GameDataLoad runs every load group in
 * a fixed order and ends by applying the screen mode. GameDataSave writes every group except the
 * equipment one, which is written only through a direct HenseiSave call. The key names used by
 * each Save must match those read by its Load.
 */
using UnityEngine;
using System.IO;
using Assets.script.SubWeponInfo;
using Assets.script.Shop;
using Assets.script.Option;

namespace Assets.script
{
    public class GameDataSaveLoad : MonoBehaviour
    {
        /// <summary>
        /// セーブファイル名
        /// </summary>
        const string SAVE_FILE_NAME = @"\WordnyaRevenge.sav";

        /// <summary>
        /// セーブ対象のパスを返す
        /// </summary>
        static string GameDataFilePath => Directory.GetCurrentDirectory() + ALL_SAVE_PATH;

        /// <summary>
        /// セーブするファイルの設定（カレントディレクトリからの相対パスで指定）
        /// </summary>
        const string ALL_SAVE_PATH = @"\Save\WordnyaRevenge.sav";

        /// <summary>
        /// Full screen is loaded last because loading it also switches the screen mode right away.
        /// </summary>
        public static void GameDataLoad()
        {
            MainProgressLoad();
            SamonProgressLoad();
            GameSwitchLoad();
            ShopBuffLoad();
            AudioSettingLoad();
            HenseiLoad();
            MsgBigModeLoad();
            FullScreenLoad();
        }

        public static void AudioSettingLoad()
        {

            // Each volume falls back to 80 when its key is missing.
            UI_OptionParent.MasterVolume = ES3.Load<float>("Master",GameDataFilePath, 80);
            UI_OptionParent.BgmVolume = ES3.Load<float>("Bgm",GameDataFilePath, 80);
            UI_OptionParent.SeVolume = ES3.Load<float>("Se",GameDataFilePath, 80);
            UI_OptionParent.BgsVolume = ES3.Load<float>("Bgs",GameDataFilePath, 80);
            UI_OptionParent.VoiceVolume = ES3.Load<float>("Voice",GameDataFilePath, 80);



        }

        public static void MainProgressLoad()
        {
            Common.ProgressStage = ES3.Load<int>("ProgressStage",GameDataFilePath, 0);

        }

        public static void SamonProgressLoad()
        {
            Common.ProgressSamonStage = ES3.Load<int>("ProgressSamonStage",GameDataFilePath, 0);
        }

        public static void GameSwitchLoad()
        {
           int MAX_NO = (int)clsGameSwitch.GAME_SWITCH_NO.MAX;

            bool[] gameswitch_tmp;

            // Without a saved array, the current in-memory switch array is reused and goes through
            // the same length check.
            if (!ES3.KeyExists("GameSwitch", GameDataFilePath))
            {
                gameswitch_tmp = clsGameSwitch.GameSwitch;
            }
            else
            {
                gameswitch_tmp = ES3.Load<bool[]>("GameSwitch", GameDataFilePath);               
            }


            // A saved array with the wrong length is resized to MAX_NO: extra entries are dropped and
            // missing ones start false.
            if (gameswitch_tmp.Length == MAX_NO)
            {
                // When the length matches, the loaded array itself becomes the switch table.
                clsGameSwitch.GameSwitch = gameswitch_tmp;
                return;
            }
            else
            {
                clsGameSwitch.GameSwitch = new bool[MAX_NO];

                // For example, a saved array of 5 with MAX_NO 8 copies 5 values and leaves 3
                // false, and a saved array of 10 keeps only its first 8.
                System.Array.Copy(gameswitch_tmp, clsGameSwitch.GameSwitch, Mathf.Min(gameswitch_tmp.Length, MAX_NO));
            }



        }

        public static void ShopBuffLoad()
        {
            // Falls back to zero entries when no shop data is saved.
            ShopCommon.ShopDetail = ES3.Load<int[]>("tblShopDetail",GameDataFilePath, new int[(int)Database.SHOP_ITEM_ID.MAX]);

            // Money is loaded together with the shop table and defaults to 0.
            ShipMonneyLoad();
        }

        public static void ShipMonneyLoad()
        {
            ShopCommon.ShopMoney = ES3.Load<int>("tblShopCoin",GameDataFilePath, 0);
        }

        public static void HenseiLoad()
        {
            // Only slot 0 of equipWepon is stored; the defaults are weapon 0, the CURE amulet and
            // SELECT_SAMON.GOBLIN.
            Common.equipWepon[0] = ES3.Load<int>("SubWeponEquip", GameDataFilePath, 0);
            Common.EquipAmuret = ES3.Load<Common.SELECT_AMURET>("AmuletEquip", GameDataFilePath, Common.SELECT_AMURET.CURE);
            Common.EquipSamon = ES3.Load<Common.SELECT_SAMON>("SamonEquip", GameDataFilePath,Common.SELECT_SAMON.GOBLIN);


        }

        public static void MsgBigModeLoad()
        {
            // Defaults to true when no value is saved.
            Common.BigMsgMode = ES3.Load<bool>("MsgBigMode", GameDataFilePath, true);
        }

        public static void FullScreenLoad()
        {
            Common.FullScreen = ES3.Load<bool>("FullMode", GameDataFilePath, false);

            // The saved flag is applied immediately, calling FullScreenChange when true and
            // NormalScreenChange otherwise, so loading always sets a screen mode.
            if(Common.FullScreen)
            {
                Common.FullScreenChange();
            }
            else
            {
                Common.NormalScreenChange();
            }
        }



        /// <summary>
        /// Writes in the same order as GameDataLoad; HenseiSave is not among these calls.
        /// </summary>
        public static void GameDataSave()
        {
            MainProgressSave();
            SamonProgressSave();
            GameSwitchSave();
            ShopBuffSave();
            AudioSettingSave();
            MsgBigModeSave();
            FullScreenSave();
        }
        public static void AudioSettingSave()
        {
            ES3.Save<float>("Master",UI_OptionParent.MasterVolume, GameDataFilePath);
            ES3.Save<float>("Bgm",UI_OptionParent.BgmVolume, GameDataFilePath);
            ES3.Save<float>("Se", UI_OptionParent.SeVolume, GameDataFilePath);
            ES3.Save<float>("Bgs", UI_OptionParent.BgsVolume, GameDataFilePath);
            ES3.Save<float>("Voice", UI_OptionParent.VoiceVolume, GameDataFilePath);



        }

        public static void MainProgressSave()
        {
            ES3.Save<int>("ProgressStage",Common.ProgressStage, GameDataFilePath);

        }

        public static void SamonProgressSave()
        {
            ES3.Save<int>("ProgressSamonStage",Common.ProgressSamonStage, GameDataFilePath);
        }

        public static void GameSwitchSave()
        {
            // The whole array is written at its current length; GameSwitchLoad resizes it to
            // MAX_NO on the next load if the lengths differ.
            ES3.Save<bool[]>("GameSwitch",clsGameSwitch.GameSwitch,GameDataFilePath);

        }

        public static void ShopBuffSave()
        {
            ES3.Save<int[]>("tblShopDetail", ShopCommon.ShopDetail, GameDataFilePath);

            // Saving the shop table also writes the money.
            ShopMoneySave();
        }

        public static void ShopMoneySave()
        {
            ES3.Save<int>("tblShopCoin", ShopCommon.ShopMoney, GameDataFilePath);
        }

        public static void HenseiSave()
        {
            ES3.Save<int>("SubWeponEquip", Common.equipWepon[0],GameDataFilePath);
            ES3.Save<Common.SELECT_AMURET>("AmuletEquip", Common.EquipAmuret, GameDataFilePath);
            ES3.Save<Common.SELECT_SAMON>("SamonEquip", Common.EquipSamon, GameDataFilePath);
        }

        public static void MsgBigModeSave()
        {
            ES3.Save<bool>("MsgBigMode", Common.BigMsgMode, GameDataFilePath);
        }

        public static void FullScreenSave()
        {
            ES3.Save<bool>("FullMode", Common.FullScreen, GameDataFilePath);
        }



    }


}
