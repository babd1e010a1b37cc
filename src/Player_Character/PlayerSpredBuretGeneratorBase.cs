/*
 * Base for spreading-shot generators. After the parent's Awake setup it sets power 3, firing delay
 * 120 and speed 50, and targets objects tagged Enemy.
 */
using Assets.script.character_base;
using UnityEngine;

namespace Assets.script.Player_Character
{
    /// <summary>
    /// 拡散型弾　基底クラス
    /// </summary>
    public class PlayerSpredBuretGeneratorBase : BuretGeneratorBase
    {

        protected override void AwakeProc()
        {
            base.AwakeProc();

            //弾撃てない時間短縮(ディレイ時間)
            intAttackPow = 3;
            intDelayShootDeray = 120;
            fMoveSpeed = 50;
            strTargetTag = "Enemy";
        }//Void.e
    }//Class.e
}//namespace.e
