/*
 * Holds one variable's settings: index, default value as text, access rights, flags, data type,
 * scaling, display format, button and condition. The constructor gives each reference member an
 * empty string or a new object, and sets Gradient to 1 and Offset to 0 so values start unscaled.
 * DeepCopy round-trips the object through System.Text.Json, which copies public properties with
 * getters and setters; every member here is one.
 */
using System.Text.Json;

namespace IODD;

public class Variable
{
    public string Id { get; set; }

    public int Index { get; set; }

    public string DefaultValue { get; set; }

    public string AccessRights { get; set; }

    public bool Dynamic { get; set; }

    public int FixedLengthRestriction { get; set; }

    public bool ExcludedFromDataStrage { get; set; }

    public bool ModifiesOtherVariables { get; set; }

    public Datatype Datatype { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public int Subindex { get; set; }

    public string Unit { get; set; }

    public decimal Gradient { get; set; }

    public decimal Offset { get; set; }

    public string DisplayFormat { get; set; }

    public string AccessRightRestriction { get; set; }

    public Button button { get; set; }

    public Condition Condition { get; set; }

    public Variable()
    {
        Id = string.Empty;
        Index = 0;
        DefaultValue = string.Empty;
        AccessRights = string.Empty;
        Dynamic = false;
        ExcludedFromDataStrage = false;
        FixedLengthRestriction = 0;
        ModifiesOtherVariables = false;
        Datatype = new();
        Name = string.Empty;
        Description = string.Empty;
        Subindex = 0;
        Unit = string.Empty;
        Gradient = 1.0M;
        Offset = 0;
        DisplayFormat = string.Empty;
        AccessRightRestriction = string.Empty;
        button = new();
        Condition = new();
    }

    /// <summary>
    /// The nested Button and Condition come back as new objects, so changing them on the copy
    /// leaves the source unchanged.
    /// </summary>
    public static Variable DeepCopy(Variable variable)
    {
        string json = JsonSerializer.Serialize(variable);
        return JsonSerializer.Deserialize<Variable>(json)!;
    }
}
