/*
 * Holds a phase tag's display name and value, both optional.
 */
namespace Fendavo.Mobile.Views.IVF.Medications;

public class PhaseTag
{
    public string? Name { get; set; }
    public string? Value { get; set; }
}
