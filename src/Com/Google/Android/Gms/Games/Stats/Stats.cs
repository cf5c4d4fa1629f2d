/*
 * Declares a player-stats loader. It takes an API client and a force-reload flag, and returns a
 * pending result whose value yields the player's stats.
 */
namespace Com.Google.Android.Gms.Games.Stats {
	public interface Stats {

		Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResult> loadPlayerStats (Com.Google.Android.Gms.Common.Api.GoogleApiClient apiClient, bool forceReload);

	}

	public interface Stats_LoadPlayerStatsResult : global::Com.Google.Android.Gms.Common.Api.Result {

		PlayerStats getPlayerStats ();

	}
}
