/*
 * Maps a supplement name to a new, empty supplement instance. The names returned by
 * GetSupplementKeys are exactly the ones GetNewSupplement accepts, and any other name throws
 * ArgumentException.
 */
using System;

using ObreLor.User.Supplement;
using ObreLor.Records;

namespace ObreLor.User
{
    public static class SupplementHandler
    {
        public static RecordableSupplement GetNewSupplement(string key)
        {
            switch (key)
            {
                case "ReferenceGroup": return ReferenceGroup.Create();
                case "Description": return DescriptionSupplement.Create();
            }
            throw new ArgumentException("SupplementHandler: Key " + key + " does not exist");
        }

        public static string[] GetSupplementKeys()
        {
            return new string[] { "ReferenceGroup", "Description" };
        }
    }
}
