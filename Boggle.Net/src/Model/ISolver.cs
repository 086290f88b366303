namespace Boggle.Net.Model {
    using System;

    public interface ISolver {
        /// <summary>
        /// Every play in the tray, each handed on as it is found, on the UI thread.
        /// </summary>
        IObservable<AcceptablePlay> FindAllWordsIn(Tray tray);
    }
}
