namespace Boggle.Net.Model {
    using System;

    /// <summary>
    /// A game's clock: counts the time it has been running and raises Tick, on the UI thread, while
    /// it runs.
    /// </summary>
    public interface IStopwatch : IDisposable {
        event EventHandler Tick;
        bool IsRunning { get; set; }
        TimeSpan TotalRunningTime { get; }
    }
}
