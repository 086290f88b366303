/*
 * Window code-behind whose new-game handler asks the MainViewModel in DataContext to generate a
 * game.
 */
namespace Boggle.Net.Views {
    using System.Windows;
    using ViewModels;

    public partial class MainView : Window {
        public MainView() {
            InitializeComponent();
        }

        void OnNewGame(object sender, RoutedEventArgs e) {
            ((MainViewModel)DataContext).GenerateGame();
        }
    }
}
