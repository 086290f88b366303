namespace Boggle.Net.Model {
    using System;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using System.Windows.Threading;

    [Export(typeof(IStopwatch)), PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class DispatcherStopwatch : IStopwatch {
        readonly Stopwatch _stopwatch = new Stopwatch();
        /// <summary>
        /// Created on the UI thread, so it ticks there; five ticks a second keep the first one within
        /// the extra 0.6 s of a game's time limit.
        /// </summary>
        readonly DispatcherTimer _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(0.2) };

        public event EventHandler Tick {
            add { _timer.Tick += value; }
            remove { _timer.Tick -= value; }
        }

        public bool IsRunning {
            get { return _stopwatch.IsRunning; }
            set {
                if(value) {
                    _stopwatch.Start();
                    _timer.Start();
                } else {
                    _stopwatch.Stop();
                    _timer.Stop();
                }
            }
        }

        public TimeSpan TotalRunningTime { get { return _stopwatch.Elapsed; } }

        public void Dispose() {
            IsRunning = false;
        }
    }
}
