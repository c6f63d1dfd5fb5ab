namespace SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces
{
    /// <summary>Spell checking that a view model offers to its spellchecking editor.</summary>
    public interface IBoundSpellchecker
    {
        bool HasDictionnaireOrthographiqueHabilitation { get; }
        string Spellcheck(string text);
        void AddWordToDictionary(string word);
    }
}
