/*
 * Read-only rune data: buff type and value, raw and formatted, plus icons and identifiers.
 */
using System.Collections.Generic;

public interface IRuneDO
{
    string BuffType { get; }
    string BuffValueFormatted { get; }
    int BuffValue { get; }
    IEnumerable<string> TopIcons { get; }
    string Icon { get; }
    string BuffTypeIcon { get; }
    string DefinitionId { get; }
    string UUID { get; }    
}
