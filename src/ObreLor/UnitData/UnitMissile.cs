/*
 * Same setup as the car unit, except properties come from a MissilePropertyLoader. That loader
 * also receives the config pointer source and the source config count.
 */
using System.Collections.Generic;

using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.UnitData.Missile;

namespace ObreLor.UnitData
{
    class UnitMissile : UnitSF
    {
        public UnitMissile(GameSpec spec
            , uint address
            , int index
            , uint configPointerSource
            , int sourceConfigCount = 0)
            : base(spec, address, index)
        {
            // Fresh dictionaries replace whatever the fields held, so groups start empty before
            // LoadUnit.
            propertyGroups = new Dictionary<PropertyType, PropertyGroup>();
            actionGroups = new Dictionary<ActionType, ActionGroup>();

            // The loader takes the count before the pointer source, the reverse of this
            // constructor's parameter order.
            propertyLoader = new MissilePropertyLoader(spec, this, sourceConfigCount, configPointerSource);
            propertyLoader.CallLoadGroup = OnCallLoadPropertyGroup;

            LoadUnit();
        }
    }
}
