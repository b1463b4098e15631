// Usage statistics stand-in. It stands in for the maker's usage statistics, which cannot be had:
// it only counts the calls in memory and sends nothing anywhere.
using System.Collections.Generic;

namespace AddIns.Templates.Statistic
{
    /// <summary>The add-ins and tools that usage is counted for.</summary>
    public enum Addin
    {
        DataManager,
        DataManagerXL,
        DataManager_ClearFormattingTab,
        ChangeCase,
        ConvertText,
        ClearFormatting,
        AddText,
        Add_Text,
        RemoveCharacters,
        RemoveCharactersAndSubstrings,
        SplitText,
        SplitByCharacter,
        ExtractText,
        xlDataManager
    }

    /// <summary>The kinds of use that are counted.</summary>
    public enum IncreaseType
    {
        Launch,
        Open,
        Case,
        Click,
        ConvertText,
        Run,
        RunsCount,
        Start,
        Usage,
        Use
    }

    /// <summary>Counts uses in memory. Nothing is stored or sent.</summary>
    public class Statistic
    {
        private static readonly Statistic instance = new Statistic();
        private readonly Dictionary<KeyValuePair<Addin, IncreaseType>, int> counts = new Dictionary<KeyValuePair<Addin, IncreaseType>, int>();

        private Statistic()
        {
        }

        public static Statistic GetInstance()
        {
            return instance;
        }

        /// <summary>Adds one to the count of this use of this add-in.</summary>
        public static void Increase(Addin addin, IncreaseType type)
        {
            var key = new KeyValuePair<Addin, IncreaseType>(addin, type);
            lock (instance.counts)
            {
                int count;
                instance.counts.TryGetValue(key, out count);
                instance.counts[key] = count + 1;
            }
        }
    }
}
