/*
 * Shared enums and one delegate for the Play Games basic API. Every enum member has an explicit
 * numeric value, so each maps to a fixed integer rather than to its position in the declaration.
 */
namespace GooglePlayGames.BasicApi {
    public enum DataSource
    {
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1
    };

    public enum Gravity
    {
        /// <summary>
        /// Gravity values are fixed integers, so popup placement is passed as these exact numbers
        /// rather than as ordinal positions.
        /// </summary>
        TOP = 48,
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1
    };

    /// <summary>
    /// Handler invoked with a received invitation and the shouldAutoAccept flag that comes with it.
    /// </summary>
    public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);

    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered = 2
    };

    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3
    };

    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2
    };

    public enum VideoCaptureMode
    {
        /// <summary>
        /// In the video enums, Unknown is -1, outside the range of the real cases, which start at 0
        /// or 1.
        /// </summary>
        Unknown = -1,
        File = 0,
        Stream = 1
    };

    public enum VideoCaptureOverlayState
    {
        Unknown = -1,
        Shown = 1,
        Started = 2,
        Stopped = 3,
        Dismissed = 4
    };

    public enum VideoQualityLevel
    {
        Unknown = -1,
        SD = 0,
        HD = 1,
        XHD = 2,
        FullHD = 3
    };
}
