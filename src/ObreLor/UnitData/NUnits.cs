/*
 * Reference exception kinds, one for each invalid index (unit, action group, action, data), and
 * SuperArtFlag values 0, 1 and 3, with no member for 2.
 */
using ObreLor.GameRom;
using ObreLor.Project;
using ObreLor.Records;
using ObreLor.UnitData;

namespace ObreLor.UnitData
{
    public enum ReferenceExceptionType
    {
        Undefined = 0,
        InvalidIndexUnit = 1,
        InvalidIndexActionGroup = 2,
        InvalidIndexAction = 3,
        InvalidIndexData = 4
    }

    public enum SuperArtFlag
    {
        Normal = 0,
        DecreaseGauge = 1,
        ActivateOnDeath = 3
    }
}
