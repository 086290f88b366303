namespace Boggle.Net.Model {
    using System;
    using System.ComponentModel.Composition;
    using System.Configuration;
    using System.Reactive.Concurrency;
    using System.Reactive.Linq;
    using System.Threading;

    [Export(typeof(ISolver)), PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class Solver : ISolver {
        /// <summary>
        /// Loaded once, by the first search, from the file that the WordList setting names.
        /// </summary>
        readonly Lazy<BasicWordList> _wordList = new Lazy<BasicWordList>(
            () => new BasicWordList(ConfigurationManager.AppSettings["WordList"]));

        /// <summary>
        /// Searches on the task pool and hands each play back on the calling thread's context.
        /// </summary>
        public IObservable<AcceptablePlay> FindAllWordsIn(Tray tray) {
            return tray.FindAllWordsIn(_wordList.Value)
                .ToObservable(TaskPoolScheduler.Default)
                .Select(result => new AcceptablePlay(result))
                .ObserveOn(SynchronizationContext.Current);
        }
    }
}
