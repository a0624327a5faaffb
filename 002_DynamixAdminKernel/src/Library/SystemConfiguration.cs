namespace DynamixAdmin.Kernel.Library
{
    /// <summary>
    /// Sound is the kind used for music. File covers any file not in the other kinds.
    /// </summary>
    public enum MediaType
    {
        // For now, only picture, music, video, flash, and document are supported,
        // all other files are just files
        Picture, Sound, Video, Flash, Document, File
    }

    /// <summary>
    /// Names the server platforms.
    /// </summary>
    public enum Platform
    {
        PHP, ASPNET
    }
}
