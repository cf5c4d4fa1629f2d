using System;
using System.Collections.Generic;

using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Values start at 1, so an uninitialised EventVisibility holds 0, which is neither Hidden nor
    /// Revealed.
    /// </summary>
    public enum EventVisibility
    {
        Hidden = 1,
        Revealed = 2
    }

    /// <summary>
    /// This is the interface for custom events.
    /// An event represents some activity, with a particular name, that occurred.
    /// You can track how many times each event has occurred.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all the events.
        /// </summary>
        /// <param name="source">Source. Can be from cache or from network.</param>
        /// <param name="callback">A callback to receive the result of the fetch.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches a single event by its ID.
        /// </summary>
        /// <param name="source">Source. Can be from cache or from network.</param>
        /// <param name="eventId">The ID of the event to fetch.</param> 
        /// <param name="callback">A callback to receive the result of the fetch.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        ///  Increments the progress of the event with the given event ID.
        /// </summary>
        /// <param name="eventId">The ID of the event to update.</param>
        /// <param name="stepsToIncrement">The number of steps by which to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
