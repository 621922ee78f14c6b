/*
 * Holds a ShortcutName paired with a VSCodeName, both plain settable strings.
 */
namespace Fendavo.Mobile.Views.ProjectPlus;

public class VSCode
{
  public string ShortcutName { get; set; }
  public string VSCodeName { get; set; }
}
