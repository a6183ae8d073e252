/*
 * Stores free-text descriptions in the base masterList, keyed by address. It formats them as
 * numbered display lines and uses the address in hex when an address has no text.
 */
using ObreLor.Records;


namespace ObreLor.User.Supplement
{
    public class DescriptionSupplement : RecordableSupplement
    {
        public override string Key { get { return "Description"; } }

        public DescriptionSupplement()
            : base()
        {
        }

        public override void Clear()
        {
            base.Clear();
        }

        public static DescriptionSupplement Create()
        {
            return new DescriptionSupplement();
        }

        /// <summary>
        /// Addresses without an entry return the empty string rather than throwing, and every
        /// formatting method below treats that empty string as missing.
        /// </summary>
        public override string Get(uint address)
        {
            if (!masterList.ContainsKey(address))
            {
                return "";
            }
            return masterList[address];
        }

        public string[] Get(uint[] addresses)
        {
            string[] ret = new string[addresses.Length];
            for (int i = 0; i < addresses.Length; i++)
            {
                ret[i] = Get(addresses[i]);
            }
            return ret;
        }

        public override void Set(uint address, string value)
        {
            SetTag(address, value);
        }

        /// <summary>
        /// Overwrites any existing text. Storing an empty string makes the address read as
        /// undescribed again.
        /// </summary>
        public void SetTag(uint address, string newTag)
        {
            masterList[address] = newTag;
        }

        /// <summary>
        /// The result lines up with the input array: element i is formatted with position i as its
        /// number.
        /// </summary>
        public string[] BuildTaggedList(uint[] addresses, string nullReference = "")
        {
            string[] ret = new string[addresses.Length];
            string[] tags = Get(addresses);
            for (int i = 0; i < addresses.Length; i++)
            {
                ret[i] = GetTaggedDesc(i, tags[i], addresses[i], nullReference);
            }
            return ret;
        }

        public string GetTaggedDesc(int index, string tag, uint address, string nullReference = "")
        {
            // With index 7 and address 0x1A2B, an empty tag gives "0007: 00001A2B" and the tag
            // "Boss" gives "0007: Boss".
            if (tag == "") return string.Format("{0:D4}: {1:X8}", index, address);
            return string.Format("{0:D4}: {1}", index, tag);
        }

        public string GetTaggedDesc(int index, uint address, string nullReference = "")
        {
            return GetTaggedDesc(index, Get(address), address, nullReference);
        }

        public string GetTagOrAddress(uint address)
        {
            string ret = Get(address);
            if (ret == "")
            {
                return string.Format("{0:X8}", address);
            }
            return ret;
        }
    }
}
