/*
 * Internal contract exposing one read-only 16-bit SpecValue.
 */
using System.Windows.Forms;

namespace ObreLor.Forms
{
    internal interface ICancelConfig
    {
        ushort SpecValue { get; }
    }
}
