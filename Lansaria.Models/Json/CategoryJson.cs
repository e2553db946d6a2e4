using System;
using System.Collections.Generic;

namespace Lansaria.Models.Json;

/// <summary>
/// One category as read from the bundled JSON data, with its sets.
/// </summary>
public class CategoryJson
{
    public Guid Id { get; set; }
    public string Name { get; set; }
    public string Image { get; set; }
    public List<SetJson> Sets { get; set; }
}
