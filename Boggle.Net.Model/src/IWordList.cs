/*
 * Two lookups against a word list: by whole word and by prefix.
 */
namespace Boggle.Net.Model
{
    public interface IWordList
    {
        bool ContainsWord(string word);
        bool ContainsWordStartingWith(string prefix);
    }
}
