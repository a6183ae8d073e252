/*
 * Delegates for group address updates and unit loads, and property kinds numbered from 10,
 * directly after the action groups at 0 to 9 in ActionType.
 */
using ObreLor.UnitData;

namespace ObreLor.UnitData
{
	public delegate void OnUpdateGroupAddressDelegate(int typeNum, uint newAddress);
	public delegate void OnLoadUnitDelegate(int unitIndex);

    public enum PropertyType
    {
        TweakMotion = 10,
        Acceleration = 11,
        SettingsFooterDamage = 12,
        SupportGraphics = 13,
        SupportGraphicsExt = 14,
        ThrownOpponentSpec = 15,
        AllCollision = 16,
        HittableCollision = 17,
        ExtendedCollision = 18,
        ThrowCollision = 19,
        ThrowableCollision = 20,
        AttackCollision = 21,
        BaseCollision = 22,
        AttackDetails = 23,
        EnemyCtrl = 24,
        MissileConfig = 25,
        SAEffect = 26,
        Palette = 27,
        StandardCollision = 28,
        None = 29,
        /// <summary>
        /// Bounds of the unit pointer table's property slots, 10 to 23 (UnitSpecSF's redirect).
        /// </summary>
        GroupDefGroupHeader_2 = TweakMotion,
        /// <summary>
        /// GroupDefGroupHeader_15 equals AttackDetails at 23, and because these aliases share
        /// values, ToString on 10 or 23 may return either name.
        /// </summary>
        GroupDefGroupHeader_15 = AttackDetails
    }
}
