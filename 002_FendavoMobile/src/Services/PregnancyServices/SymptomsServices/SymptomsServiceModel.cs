/*
 * Declares a class with only an empty public constructor and no members.
 */
namespace Fendavo.Mobile.Services.PregnancyServices.SymptomsServices;

public class SymptomsServiceModel
{
    public SymptomsServiceModel()
    {
    }
}
