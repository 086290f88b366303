/*
 * Holds an upper-cased word set plus the set of six-letter heads of longer words, loaded one word
 * per line through an optional filter. ContainsWord is an exact lookup. ContainsWordStartingWith
 * answers from the heads, so it can report true for a prefix that no word has. A search can
 * therefore prune a path only once it spells at least six letters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;

namespace Boggle.Net.Model
{
    public class BasicWordList : IWordList
    {
        private const int PrefixLength = 6;

        readonly HashSet<string> _wordList = new HashSet<string>();
        readonly HashSet<string> _prefixes = new HashSet<string>();

        public BasicWordList() { }
        
        public BasicWordList(string path) : this(path, IsWordWithinBounds) {} 

        public BasicWordList(string path, Predicate<string> filter)
        {
            using (var reader = new StreamReader(path))
                Load(reader, filter);
        }

        public bool ContainsWord(string word)
        {
            Contract.Requires<ArgumentNullException>(word != null);
            return _wordList.Contains(word);
        }

        public bool ContainsWordStartingWith(string prefix)
        {
            Contract.Requires<ArgumentNullException>(prefix != null);

            // A prefix under six letters always passes. A longer one is cut to its first six, so
            // with "ABSTRACT" loaded, both "ABS" and "ABSTRAXX" return true.
            return prefix.Length < PrefixLength || _prefixes.Contains(prefix.Substring(0, PrefixLength));
        }

        public void Load(TextReader reader, Predicate<string> filter)
        {
            for (var line = reader.ReadLine(); line != null; line = reader.ReadLine())
            {
                // Upper-casing matches the tray letters, which Validate requires to be upper case.
                var word = line.ToUpper();
                // A null filter loads every line unchanged apart from case.
                if (filter == null || filter(word))
                    Add(word);
            }
        }

        public static bool IsWordWithinBounds(string word)
        {
            return word.Length >= Game.MinimumWordLength && word.Length <= Tray.Capacity;
        }

        protected virtual void Add(string word)
        {
            _wordList.Add(word);

            // Words shorter than six letters add no head, since such short prefixes pass anyway.
            if (word.Length >= PrefixLength)
                _prefixes.Add(word.Substring(0, PrefixLength));
        }
    }
}
