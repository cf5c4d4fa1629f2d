// Declarations only: the Google Play Games and Google Play services types, and the AOT namespace,
// that src/GooglePlayGames and src/Com name. Nothing in src/ calls them, so they hold no members.
namespace AOT
{
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : System.Attribute
    {
        public MonoPInvokeCallbackAttribute(System.Type type) { }
    }
}

namespace GooglePlayGames.OurUtils
{
    public static class Misc { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration { }
    public interface TokenClient { }
    public enum CommonStatusCodes { Success = 0 }
    public enum ResponseStatus { Success = 1 }
    public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public class GoogleApiClient { }
    public interface PendingResult<R> { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface PlayerStats { }
}
