namespace GooglePlayGames.BasicApi.Events
{
    using System.Collections.Generic;

    /// <summary>
    /// Numbering starts at 1, so 0 matches neither visibility.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// The event will not be shown to the user in the new event UI, but may still
        /// be shown in the legacy leaderboard UI (which is being depricated). This visibility does
        /// not prevent the event from appearing via the API, and does not affect whether events
        /// are included in the data feed.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// The event may or may not show up in any automated UI.
        /// The 'RevealEvent' API may be called.
        /// </summary>
        Revealed = 2,
    }

    /// <summary>
    /// Interface for the Events API. This interface allows uses to manage which events are
    /// associated with the currently player, fetch their current state, or record
    /// progress against one or more events.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Asynchronously retrieve the events that the current player has access to.
        /// When the DataSource is set to source ReadCacheOrNetwork, this call may first
        /// return locally cached data before returning fresh data from the network.
        /// When the DataSource is set to source ReadNetworkOnly, the call will only
        /// return fresh data from the network.
        /// </summary>
        /// <param name="source">DataSource for the event.</param>
        /// <param name="callback">Callback triggered when the fetching is finished.
        /// this callback will be passed with a status, to indicate if the operation
        /// succeed, and the IEvent data</param>
        void FetchAllEvents(DataSource source,
            System.Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Asynchronously retrieve a particular event by its id.
        /// When the DataSource is set to source ReadCacheOrNetwork, this call may first
        /// return locally cached data before returning fresh data from the network.
        /// When the DataSource is set to source ReadNetworkOnly, the call will only
        /// return fresh data from the network.
        /// </summary>
        /// <param name="source">DataSource for the event.</param>
        /// <param name="eventId">The events's id.</param>
        /// <param name="callback">callback when the fetching finishes. this callback
        /// will be passed with a status, to indicate if the operation succeed, and
        /// the IEvent data</param>
        void FetchEvent(DataSource source, string eventId,
            System.Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the progress of the event with the given identifier
        /// for the current player.
        /// If the current player has unlocked the event and the event has not yet
        /// reached its completion goal, then its progress will be incremented by the
        /// specified value.
        /// If the current player has not unlocked the event, the event has already
        /// been completed, the value supplied is illegal (for example, zero
        /// or negative), or no event could be found with the specified ID, then this
        /// call will be ignored.
        /// The information about event progress will be saved locally; at an appropriate
        /// time (such as when network connectivity is available), the factual data of
        /// the event's state will be updated from the server.
        /// The value of the increment is added to any previously stored progress increments,
        /// even if they happened in a different session or while the device was offline.
        /// When the device is online, this function blocks on a network request to the
        /// server, so it may take longer than usual to complete.
        /// If the requests to the server are successful, the value of
        /// the event in the Event Manager is immediately updated to reflect the
        /// new value, although it will not be visible to other players for up to
        /// an hour.
        /// </summary>
        /// <param name="eventId">The event's id.</param>
        /// <param name="stepsToIncrement">number of steps to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
