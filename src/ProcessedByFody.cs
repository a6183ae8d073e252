/// <summary>
/// Carries two internal const version strings, fixed at compile time and copied into any code that
/// reads them.
/// </summary>
internal class ProcessedByFody
{
    internal const string FodyVersion = "4.2.1.0";
    internal const string Costura = "3.3.3.0";
}
