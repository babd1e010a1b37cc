/*
 * Static tables of effect amount and reuse time, one for amulets and one for summons, each indexed
 * by its enum. Both arrays start with every slot null until SetJemEffective and SetSamonEffective
 * fill them. SamonBase reads the summon table when a summon is set.
 */
namespace Assets.script.SubWeponInfo
{
    /// <summary>
    /// アミュレットと召喚の効果量と再使用までの時間
    /// </summary>
    public static class SubWeponEffective
    {
        /// <summary>
        /// １種類の効果
        /// </summary>
        public class Effective
        {
            /// <summary>
            /// For summons, SamonBase uses this as the damage dealt on contact.
            /// </summary>
            public int EffPoint;    //効果量（回復量・攻撃力）
            /// <summary>
            /// This is in seconds, while the attack generators count their delays in frames.
            /// </summary>
            public float Delay;     //再使用までの秒数
            public Effective(int intEffPoint, float fDelay)
            {
                EffPoint = intEffPoint;
                Delay = fDelay;
            }
        }

        #region プロパティ
        /// <summary>
        /// アミュレットの効果（Common.SELECT_AMURET：回復・炎・氷）
        /// </summary>
        public static Effective[] GetJemEffective { get; private set; } = new Effective[(int)Common.SELECT_AMURET.MAX];
        /// <summary>
        /// 召喚の効果（Common.SELECT_SAMON：ゴブリン・オーガ・触手・ドラゴン）
        /// </summary>
        public static Effective[] GetSamonEffective { get; private set; } = new Effective[(int)Common.SELECT_SAMON.MAX];
        #endregion

        /// <summary>
        /// アミュレットの効果を設定する
        /// </summary>
        public static void SetJemEffective()
        {
            // Each call creates new Effective objects, so a reference read earlier still points to
            // the old object.
            GetJemEffective[(int)Common.SELECT_AMURET.CURE] = new Effective(30, 20f);
            GetJemEffective[(int)Common.SELECT_AMURET.FIRE] = new Effective(40, 15f);
            GetJemEffective[(int)Common.SELECT_AMURET.ICE] = new Effective(30, 15f);
        }

        /// <summary>
        /// 召喚の効果を設定する
        /// </summary>
        public static void SetSamonEffective()
        {
            // Only these four summon slots are filled; any other index below MAX stays null.
            GetSamonEffective[(int)Common.SELECT_SAMON.GOBLIN] = new Effective(10, 30f);
            GetSamonEffective[(int)Common.SELECT_SAMON.OGRE] = new Effective(40, 40f);
            GetSamonEffective[(int)Common.SELECT_SAMON.TENTACLE] = new Effective(20, 40f);
            GetSamonEffective[(int)Common.SELECT_SAMON.DRAGON] = new Effective(60, 60f);
        }
    }
}
