/*
 * Scythe melee hit that stays where it is placed; it sets its power and passes its lifetime in
 * frames to ExistEnd.
 */
namespace Assets.script.AttackObj
{
    /// <summary>
    /// 鎌の近接攻撃：置かれた所で指定フレームだけ当たる
    /// </summary>
    public class InfightAtt : AttackObjBase
    {
        public void SetInfight(int intPower, int intFrame)
        {
            intAttackPoint = intPower;
            StartCoroutine(ExistEnd(intFrame));
        }
    }
}
