/*
 * Acts as the exported application shell and owns one game at a time: each GenerateGame draws a
 * random game number, builds a tray from letters selected by that number and replaces the active
 * game with a new one.
 */
namespace Boggle.Net.ViewModels {
    using System;
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    using Caliburn.Micro;
    using Model;
    using Properties;

    [Export(typeof(IShell))]
    public sealed class MainViewModel : Conductor<GameViewModel>, IShell {
        readonly Random _randomSeries = new Random();

        public MainViewModel() {
            GenerateGame();
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope",
            Justification = "Disposed when the next game replaces it")]
        public void GenerateGame() {
            int gameNumber = _randomSeries.Next();
            var tray = Tray.FilledWith(Game.SelectJumbledLetters(gameNumber));
            // Caliburn.Micro's conductor does not dispose the game it replaces; this stops its
            // search and its clock.
            if(ActiveItem != null) {
                ActiveItem.Dispose();
            }
            ActiveItem = new GameViewModel(tray);
            // The window title shows the resource's application name followed by the game number.
            DisplayName = string.Format("{0} #{1}", Resources.ApplicationName, gameNumber);
        }
    }
}
