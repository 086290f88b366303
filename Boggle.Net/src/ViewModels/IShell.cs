namespace Boggle.Net.ViewModels {
    /// <summary>
    /// The contract under which the main window's view model is exported.
    /// </summary>
    public interface IShell {}
}
