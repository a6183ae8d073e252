/*
 * Callbacks for moving a record with its pointer locations and for adjusting data size.
 */
using ObreLor.GameData;
using ObreLor.Records;
using ObreLor.UnitData;

namespace ObreLor.User
{
    public delegate uint OnMoveRecord(uint address, int size, uint newAddress, uint[] pointerLocations);
    public delegate uint OnAddRemoveData(uint adderss, uint offset, int adjustment);
}
