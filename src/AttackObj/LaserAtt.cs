/*
 * Laser that has no movement code of its own; it sets its power and passes its lifetime in frames
 * to ExistEnd.
 */
namespace Assets.script.AttackObj
{
    /// <summary>
    /// レーザー：プレイヤーから伸びたまま指定フレームだけ当たる
    /// </summary>
    public class LaserAtt : AttackObjBase
    {
        public void SetLaser(int intPower, int intFrame)
        {
            intAttackPoint = intPower;
            StartCoroutine(ExistEnd(intFrame));
        }
    }
}
