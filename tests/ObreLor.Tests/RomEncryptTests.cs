/*
 * Checks that RomEncrypt.MaskRomData undoes itself under the same two keys, and that its mask
 * depends on the word's position and on the key pair: one pass changes the data, zero words show
 * different masks at offsets 0 and 4, another key pair masks zeros differently, and a second pass
 * restores the plain bytes.
 */
using System;
using ObreLor.GameData;
using Xunit;

namespace ObreLor.Tests
{
    public class RomEncryptTests
    {
        [Fact]
        public void MaskingTwiceRestoresTheWordsAndTheMaskFollowsAddressAndKeys()
        {
            byte[] plain = new byte[16];
            for (int i = 0; i < plain.Length; i++)
                plain[i] = (byte)(i * 17);

            byte[] data = (byte[])plain.Clone();
            RomEncrypt.MaskRomData(data, data.Length, 0x23323EE3, 0x03021972);
            Assert.NotEqual(plain, data);
            // Each word gets its own mask: equal plain words at two addresses differ once masked.
            byte[] zeros = new byte[8];
            RomEncrypt.MaskRomData(zeros, zeros.Length, 0x23323EE3, 0x03021972);
            Assert.NotEqual(BitConverter.ToUInt32(zeros, 0), BitConverter.ToUInt32(zeros, 4));
            // Other keys give another mask.
            byte[] other = new byte[8];
            RomEncrypt.MaskRomData(other, other.Length, 0xA55432B4, 0x0C129981);
            Assert.NotEqual(zeros, other);

            // Masking the already masked buffer again with the first key pair must give back the
            // plain bytes exactly.
            RomEncrypt.MaskRomData(data, data.Length, 0x23323EE3, 0x03021972);
            Assert.Equal(plain, data);
        }
    }
}
