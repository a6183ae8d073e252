/*
 * Declares the outcome kinds a processing step reports. With default numbering Success is 0, so a
 * default ProcessResultType value reads as Success, not Undefined.
 */
using System;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Collections.Concurrent;
using ObreLor.Executables;
using ObreLor.Export;
using ObreLor.Forms.Base;
using ObreLor.Forms.Support.ProcessSupport;
using ObreLor.Sound;
using ObreLor.Sprite;
using ObreLor.Supplement;
using Controller.Memory;
using ObreLor.Forms.MassExecution;
using Encoder = ObreLor.Export.Encoder;
using Index = ObreLor.Export.Index;
using Encoding = System.Text.Encoding;

namespace ObreLor.Forms.Processing
{
    public enum ProcessResultType
    {
        Success, Error, Warning, Info, Undefined
    }
}
