/*
 * Lists the keys for saved settings: recent load and export paths, sprite injection axes and
 * folders, the export destination and the last loaded version.
 */
namespace ObreLor
{
    public enum RegSubKey
    {
        RecentPathLoadProject,
        RecentPathLoadRom,
        RecentPathExportSprites,
        RecentPathAddSpritePalette,
        RecentPathAddSpriteSourceDir,
        SpriteInjectionXAxis,
        SpriteInjectionYAxis,
        SpriteInjectionLastSourceDir,
        SpriteInjectionLastPaletteDir,
        ExportSpriteLastDestinationDir,
        LastLoadVersion,
        
    }
}
