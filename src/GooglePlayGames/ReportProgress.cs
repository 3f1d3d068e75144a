/*
 * Delegate type for reporting progress of an id, answering through a boolean callback.
 */
namespace GooglePlayGames
{
    using System;

    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
