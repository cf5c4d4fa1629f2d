/*
 * Internal contract for platform-specific client work. It builds a platform configuration and a
 * token client, fetches player stats through a callback, and sets popup gravity. It also declares
 * a delegate that reports progress for an id and answers through a bool callback.
 */
using System;

using AOT;

using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames {
    internal interface IClientImpl{
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

		void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

        void SetGravityForPopups(IntPtr apiClient, GooglePlayGames.BasicApi.Gravity gravity);
    }

    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
