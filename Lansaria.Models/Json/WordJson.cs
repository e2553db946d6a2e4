using System;

namespace Lansaria.Models.Json;

/// <summary>
/// One word as read from a JSON set file, before it becomes a WordEntity.
/// </summary>
public class WordJson
{ 
    public Guid Id { get; set; }
    public Guid SetId { get; set; }
    public string ValuePL { get; set; }
    public string ValueEN { get; set; }
}
