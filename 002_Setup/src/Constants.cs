namespace Setup
{
    static class Constants
    {
        /// <summary>
        /// The video file types whose "Open with" list names the video player.
        /// </summary>
        public static readonly string[] FileExts = { ".avi", ".mp4", ".m4v", ".mkv", ".mov", ".mpg", ".mpeg", ".wmv", ".3gp", ".flv" };
    }
}
