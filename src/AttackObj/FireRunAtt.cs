/*
 * Fire trail piece that stays where it is placed; it only sets its power and passes its lifetime
 * in frames to ExistEnd.
 */
namespace Assets.script.AttackObj
{
    /// <summary>
    /// 炎の足跡：地面に残って指定フレームだけ燃える
    /// </summary>
    public class FireRunAtt : AttackObjBase
    {
        public void SetFireRun(int intPower, int intFrame)
        {
            intAttackPoint = intPower;
            StartCoroutine(ExistEnd(intFrame));
        }
    }
}
