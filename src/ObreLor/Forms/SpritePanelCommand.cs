namespace ObreLor.Forms
{
    /// <summary>
    /// Collision button option
    /// </summary>
    public enum ClsnButtonOption
    {
        /// <summary>
        /// Expose
        /// </summary>
        Expose
    }

    /// <summary>
    /// What is being modified
    /// </summary>
    public enum ModifyMode
    {
        /// <summary>
        /// Collision
        /// </summary>
        Collision,
        /// <summary>
        /// Nothing
        /// </summary>
        None,
        /// <summary>
        /// Sprite
        /// </summary>
        Sprite,
        /// <summary>
        /// Location
        /// </summary>
        Location
    }

    /// <summary>
    /// Command that can be sent to a sprite panel
    /// </summary>
    public enum SpritePanelCommand
    {
        /// <summary>
        /// Commands for the sprite panel: zoom, outline toggles, centring and one-step nudges.
        /// </summary>
        ZoomIn,
        ZoomOut,
        ResetZoom,
        ToggleSpriteOutline,
        ToggleGroupOutline,
        ToggleTileOutline,
        Center,
        NudgeUp,
        NudgeDown,
        NudgeLeft,
        NudgeRight,
        /// <summary>
        /// CollisionOption and Clsn1 to Clsn6 select collision display options and collision box
        /// slots.
        /// </summary>
        CollisionOption,
        /// <summary>
        /// There are six collision box slots, Clsn1 through Clsn6.
        /// </summary>
        Clsn1,
        Clsn2,
        Clsn3,
        Clsn4,
        Clsn5,
        Clsn6
    }
}
