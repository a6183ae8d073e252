namespace ObreLor.UnitData
{
    /// <summary>
    /// The command list of a character (input spec, header, lever and footer nodes). The SF unit
    /// specs give no command list address, so the set stays empty; callers only hold it.
    /// </summary>
    public class CommandSet
    {
        public CommandSet()
        {
        }
    }
}
