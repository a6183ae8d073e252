/*
 * Sets up a unit with empty group dictionaries and a UnitPropertyLoader whose CallLoadGroup is
 * routed to OnCallLoadPropertyGroup, then loads the unit.
 */
using System.Collections.Generic;

using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData
{
    class UnitCar : UnitSF
    {
        public UnitCar(GameSpec spec
            , uint address
            , int index)
            : base(spec, address, index)
        {
            propertyGroups = new Dictionary<PropertyType, PropertyGroup>();
            actionGroups = new Dictionary<ActionType, ActionGroup>();

            propertyLoader = new UnitPropertyLoader(gameSpec, this);
            propertyLoader.CallLoadGroup = OnCallLoadPropertyGroup;

            // Runs last, once the loader and its callback are in place.
            LoadUnit();
        }
    }
}
