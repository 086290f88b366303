/*
 * Code-behind for the game view: each handler forwards to the GameViewModel held in DataContext,
 * the copy handler going through its Tray.
 */
namespace Boggle.Net.Views {
    using System.Windows;
    using System.Windows.Controls;
    using ViewModels;

    public partial class GameView : UserControl {
        public GameView() {
            InitializeComponent();
        }

        /// <summary>
        /// The cast needs DataContext to be a GameViewModel; any other type throws.
        /// </summary>
        GameViewModel Game { get { return (GameViewModel)DataContext; } }

        void OnAddSelection(object sender, RoutedEventArgs e) {
            Game.AddSelection();
        }
        void OnClearSelection(object sender, RoutedEventArgs e) {
            Game.ClearSelection();
        }
        void OnSolve(object sender, RoutedEventArgs e) {
            Game.Solve();
        }
        void OnCopyTray(object sender, RoutedEventArgs e) {
            Game.Tray.CopyToClipboard();
        }
    }
}
