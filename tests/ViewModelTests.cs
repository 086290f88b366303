/*
 * Tests for the view models: tracing by cell selection, play statistics, play change notification,
 * and the solver handing plays through the caller's SynchronizationContext.
 */
namespace Boggle.Net.Tests {
    using System;
    using System.Linq;
    using System.Reactive.Linq;
    using System.Threading;
    using Model;
    using ViewModels;
    using Xunit;

    public class ViewModelTests {
        // Q I T E
        // A B C D
        // F G H J
        // K L M N
        static readonly Tray QuitTray = new Tray("QITEABCDFGHJKLMN".ToCharArray());

        static AcceptablePlay[] Plays(Tray tray, string words) {
            return tray.FindAllWordsIn(ModelTests.WordList(words))
                .Select(result => new AcceptablePlay(result))
                .ToArray();
        }

        [Fact]
        public void TracingFollowsNeighbouringCells() {
            var tray = new TrayViewModel(QuitTray);
            // Cells come row by row, so a cell's index is row×4 + column: Q is 0, E is 3, B is 5.
            TrayCell[] cells = tray.CellList.ToArray();
            Assert.All(cells, cell => Assert.True(cell.IsEnabled));

            cells[0].IsSelected = true;
            // With Q selected, only Q and its neighbours I, A and B stay enabled.
            Assert.Equal(new[] { 0, 1, 4, 5 }, Enumerable.Range(0, 16).Where(index => cells[index].IsEnabled));
            cells[3].IsSelected = true;
            // E is not next to Q, so its selection is refused and reads back false.
            Assert.False(cells[3].IsSelected);

            cells[1].IsSelected = true;
            cells[2].IsSelected = true;
            // The Q cell adds QU, so three cells spell four letters.
            Assert.Equal("QUIT", tray.SelectedWord);
            Assert.Equal(new[] { new Tray.Location(0, 0), new Tray.Location(1, 0), new Tray.Location(2, 0) },
                tray.SelectedPath);

            cells[1].IsSelected = false;
            Assert.Equal("QUIT", tray.SelectedWord);
            cells[2].IsSelected = false;
            Assert.Equal("QUI", tray.SelectedWord);

            tray.Selection.Clear();
            tray.TracedPlay = Plays(QuitTray, "QUIT").Single();
            cells[5].IsSelected = true;
            Assert.Null(tray.TracedPlay);

            // B is already on the selection, so pushing it again throws; the pop leaves the stack
            // empty, so a second pop throws.
            Assert.Throws<ArgumentException>(() => tray.Selection.Push(cells[5]));
            tray.Selection.Pop();
            Assert.Throws<InvalidOperationException>(() => tray.Selection.Pop());
        }

        [Fact]
        public void StatisticsCountEachWordOnceAtItsBestScore() {
            // ABA runs both ways along the first row.
            var plays = Plays(new Tray("ABAXCDEFGHIJKLMN".ToCharArray()), "ABA\nABAX");

            var statistics = new StatisticsViewModel(plays, TimeSpan.FromSeconds(1));

            // ABA is found twice, once each way, plus ABAX once: 3 in all, 2 distinct, and their
            // best scores 1 + 1 give 2.
            Assert.Equal(3, statistics.TotalWords);
            Assert.Equal(2, statistics.TotalDistinctWords);
            Assert.Equal(2, statistics.MaximumScore);
        }

        [Fact]
        public void PlayScoresItsWordAndNotifiesOnlyChanges() {
            var play = Plays(QuitTray, "QUITE").Single();
            int notifications = 0;
            play.PropertyChanged += (sender, e) => notifications++;

            play.WasFound = true;
            // Setting the same value again raises no PropertyChanged.
            play.WasFound = true;

            Assert.Equal(2, play.Score);
            Assert.Equal(1, notifications);
        }

        sealed class CountingContext : SynchronizationContext {
            public int Posts;

            public override void Post(SendOrPostCallback callback, object state) {
                Interlocked.Increment(ref Posts);
                // Runs each post in turn, as the dispatcher does: the base context's thread pool
                // would let plays and the completion overlap.
                callback(state);
            }
        }

        [Fact]
        public void SolverHandsOnEveryPlayThroughTheCallersContext() {
            var context = new CountingContext();
            // Set on the test thread, so the solver's SynchronizationContext.Current captures it.
            SynchronizationContext.SetSynchronizationContext(context);

            // The test's App.config names words.txt.
            var plays = new Solver().FindAllWordsIn(QuitTray).ToList().Wait();

            Assert.Equal(new[] { "BAG", "QUIT", "QUITE" }, plays.Select(play => play.Word).OrderBy(word => word));
            // At least one post per play, since each play is handed on through the context.
            Assert.True(context.Posts >= plays.Count);
        }
    }
}
