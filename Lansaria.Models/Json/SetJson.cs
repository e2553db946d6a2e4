using System;
using System.Collections.Generic;

namespace Lansaria.Models.Json;

/// <summary>
/// One set as read from the bundled JSON data, before it becomes a SetEntity.
/// </summary>
public class SetJson
{
    public Guid Id { get; set; }
    public Guid CategoryId { get; set; }
    public string Name { get; set; }
    public string Level { get; set; }
    public List<WordJson> Words { get; set; }
}
